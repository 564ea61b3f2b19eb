/*
 * An immutable record of one product entry, which ProductConfiguration fills from the type, name
 * and adaptation attributes and the feature list. Any of the strings can be null when its
 * attribute is absent from the file.
 */
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// A product of SupportedProducts.xml.
    /// </summary>
    public sealed class ProductSupportInfo : IProductSupportInfo
    {
        public ProductSupportInfo(string productType, string productName, string productAdaptationName, ReadOnlyCollection<FeatureSupportInfo> features)
        {
            this.ProductType = productType;
            this.ProductName = productName;
            this.ProductAdaptationName = productAdaptationName;
            this.Features = features;
        }

        public string ProductType { get; private set; }

        public string ProductName { get; private set; }

        public string ProductAdaptationName { get; private set; }

        public ReadOnlyCollection<FeatureSupportInfo> Features { get; private set; }
    }
}
