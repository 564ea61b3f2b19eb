/*
 * Pairs a feature name with the plug-in class that implements it; both values are fixed by the
 * constructor.
 */
using System;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// The plug-in class that implements a feature.
    /// </summary>
    public sealed class FeatureImplementation
    {
        public FeatureImplementation(string featureName, Type plugInType)
        {
            this.FeatureName = featureName;
            this.PlugInType = plugInType;
        }

        public string FeatureName { get; private set; }

        /// <summary>
        /// Holds only the class; the feature host's GetInstance gives its control.
        /// </summary>
        public Type PlugInType { get; private set; }
    }
}
