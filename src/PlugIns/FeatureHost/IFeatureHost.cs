using System;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// The features of the feature plug-ins: which are supported for the selected product and
    /// connection, and which one is active. The events may come on a worker thread.
    /// </summary>
    public interface IFeatureHost
    {
        event EventHandler<FeatureImplementationEventArgs> ActiveFeatureImplementationChanged;

        /// <summary>
        /// Raised for each feature whose support or activity changed.
        /// </summary>
        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        /// <summary>
        /// The active feature's implementation; null when none is active.
        /// </summary>
        FeatureImplementation ActiveFeatureImplementation { get; }

        ReadOnlyCollection<Feature> GetFeatures();

        void SetIsActive(string featureName, bool isActive);

        /// <summary>
        /// The plug-in's control.
        /// </summary>
        object GetInstance(FeatureImplementation implementation);
    }
}
