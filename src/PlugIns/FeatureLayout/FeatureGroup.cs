/*
 * One node of the feature layout tree: a name, its nested groups and the features placed directly
 * in it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns.FeatureLayout
{
    /// <summary>
    /// A named group of features and nested groups.
    /// </summary>
    public sealed class FeatureGroup : IFeatureGroup
    {
        public FeatureGroup(string name, List<IFeatureGroup> featureGroups, List<Feature> features)
        {
            this.Name = name;
            this.FeatureGroups = featureGroups.AsReadOnly();
            // AsReadOnly wraps without copying, so features added to the list afterwards still
            // appear here.
            this.Features = features.AsReadOnly();
        }

        public string Name { get; private set; }

        public ReadOnlyCollection<IFeatureGroup> FeatureGroups { get; private set; }

        public ReadOnlyCollection<Feature> Features { get; private set; }
    }
}
