using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// A feature a product supports, with the extensions the registered readers made of its
    /// elements.
    /// </summary>
    public sealed class FeatureSupportInfo
    {
        public FeatureSupportInfo(string featureName, ReadOnlyCollection<object> extensions)
        {
            this.FeatureName = featureName;
            this.Extensions = extensions;
        }

        public string FeatureName { get; private set; }

        public ReadOnlyCollection<object> Extensions { get; private set; }
    }
}
