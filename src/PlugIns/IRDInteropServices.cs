using System;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// Runs code against the plug-in manager.
    /// </summary>
    public interface IRDInteropServices
    {
        void Invoke(Action<IPlugInManager> action);
    }
}
