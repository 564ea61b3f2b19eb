using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// The supported products, from SupportedProducts.xml beside the program.
    /// </summary>
    public interface IProductConfiguration
    {
        ReadOnlyCollection<IProductSupportInfo> SupportedProducts { get; }

        /// <summary>
        /// The product of the given type; a name or adaptation name that is given must match too,
        /// an empty one is not looked at. Null when none matches.
        /// </summary>
        IProductSupportInfo GetProductSupport(string productType, string productName, string productAdaptationName);

        void LoadSupportedProducts();

        void AddFeatureSupportExtensionReader(FeatureSupportExtensionReader reader);
    }
}
