using System.Collections.Generic;

namespace Nokia.TeltaLor.PlugIns.FeatureLayout
{
    /// <summary>
    /// Arranges the features in the groups of a layout file beside the program.
    /// </summary>
    public interface IFeatureLayout
    {
        /// <summary>
        /// Features the file does not name go into the root group.
        /// </summary>
        void Initialize(List<Feature> features, string layoutFileName);

        IFeatureGroup GetFeatureGroup();
    }
}
