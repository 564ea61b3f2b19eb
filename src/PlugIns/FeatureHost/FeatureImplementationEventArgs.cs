/*
 * Carries the newly active implementation to ActiveFeatureImplementationChanged handlers;
 * FeatureHost passes null when it leaves no feature active.
 */
using System;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    public sealed class FeatureImplementationEventArgs : EventArgs
    {
        public FeatureImplementationEventArgs(FeatureImplementation implementation)
        {
            this.Implementation = implementation;
        }

        public FeatureImplementation Implementation { get; private set; }
    }
}
