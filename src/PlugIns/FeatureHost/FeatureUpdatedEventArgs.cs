/*
 * Carries the replacement Feature, with its new support and active flags, to FeatureUpdated
 * handlers.
 */
using System;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    public sealed class FeatureUpdatedEventArgs : EventArgs
    {
        public FeatureUpdatedEventArgs(Feature newFeature)
        {
            this.NewFeature = newFeature;
        }

        public Feature NewFeature { get; private set; }
    }
}
