using System;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// Marks a plug-in class as a feature: a control shown in the main area when the feature is
    /// active.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class FeatureAttribute : PlugInAttribute
    {
        public FeatureAttribute(string name, string displayName)
        {
            this.Name = name;
            this.DisplayName = displayName;
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }
    }
}
