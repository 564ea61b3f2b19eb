using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns.FeatureLayout
{
    /// <summary>
    /// A group of features with its nested groups.
    /// </summary>
    public interface IFeatureGroup
    {
        string Name { get; }

        ReadOnlyCollection<IFeatureGroup> FeatureGroups { get; }

        ReadOnlyCollection<Feature> Features { get; }
    }
}
