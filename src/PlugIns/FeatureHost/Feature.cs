/*
 * An immutable record of one feature as the feature host reports it. All five values are set once
 * by the constructor and are only read afterwards.
 */
using System.Drawing;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// A feature as the feature host knows it. Icon may be null.
    /// </summary>
    public sealed class Feature
    {
        /// <summary>
        /// Nothing is checked here: a null icon stays null, and both flags are kept exactly as
        /// given.
        /// </summary>
        public Feature(string name, string displayName, Icon icon, bool isSupported, bool isActive)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.Icon = icon;
            this.IsSupported = isSupported;
            this.IsActive = isActive;
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public Icon Icon { get; private set; }

        public bool IsSupported { get; private set; }

        public bool IsActive { get; private set; }
    }
}
