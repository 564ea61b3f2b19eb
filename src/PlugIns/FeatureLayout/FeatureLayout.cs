using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Nokia.TeltaLor.PlugIns.FeatureLayout
{
    /// <summary>
    /// Reads the groups from a layout file beside the program whose root element is the root
    /// group: &lt;featureGroup name="Features"&gt;&lt;feature name="A"/&gt;&lt;featureGroup ...&gt;...
    /// Features it names that are not given are skipped.
    /// </summary>
    public sealed class FeatureLayout : IFeatureLayout
    {
        private IFeatureGroup root;

        public void Initialize(List<Feature> features, string layoutFileName)
        {
            List<Feature> unplaced = new List<Feature>(features);
            List<Feature> rootFeatures = new List<Feature>();
            this.root = Read(XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, layoutFileName)), unplaced, rootFeatures);
            rootFeatures.AddRange(unplaced);
        }

        public IFeatureGroup GetFeatureGroup()
        {
            return this.root;
        }

        /// <summary>
        /// Moves the features the element names from unplaced into features.
        /// </summary>
        private static IFeatureGroup Read(XElement element, List<Feature> unplaced, List<Feature> features)
        {
            List<IFeatureGroup> groups = new List<IFeatureGroup>();
            foreach (XElement child in element.Elements())
            {
                Feature feature = unplaced.Find(f => f.Name == (string)child.Attribute("name"));
                if (child.Name.LocalName == "featureGroup")
                {
                    groups.Add(Read(child, unplaced, new List<Feature>()));
                }
                else if (feature != null)
                {
                    unplaced.Remove(feature);
                    features.Add(feature);
                }
            }

            return new FeatureGroup((string)element.Attribute("name"), groups, features);
        }
    }
}
