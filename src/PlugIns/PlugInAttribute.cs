using System;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// Marks a class that the plug-in manager finds and creates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PlugInAttribute : Attribute
    {
    }
}
