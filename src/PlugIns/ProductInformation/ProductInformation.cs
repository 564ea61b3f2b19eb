/*
 * Picks the per-adaptation services for whichever product is selected at the time of the call.
 * Readers, comparers and normalizers are added into one list, each with an adaptation name. Each
 * call looks up the selected type in the configuration, takes its adaptation name and uses the
 * first added service of the wanted interface under that name.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.ProductInformation
{
    /// <summary>
    /// Works through the reader, comparer and normalizer added under the selected product's
    /// adaptation name.
    /// </summary>
    public sealed class ProductInformation : IProductInformation
    {
        private readonly ISelectedProduct selectedProduct;
        private readonly IProductConfiguration productConfiguration;
        /// <summary>
        /// One list holds all three kinds. Keys need not be unique, because Find also filters by
        /// interface type, so a reader and a comparer can share a name. When two services of the
        /// same kind share a name, the first one added wins.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> services = new List<KeyValuePair<string, object>>();

        public ProductInformation(ISelectedProduct selectedProduct, IProductConfiguration productConfiguration)
        {
            this.selectedProduct = selectedProduct;
            this.productConfiguration = productConfiguration;
        }

        public void AddReader(string adaptationName, IProductInformationReader reader)
        {
            this.services.Add(new KeyValuePair<string, object>(adaptationName, reader));
        }

        public void AddComparer(string adaptationName, ISoftwareVersionComparer comparer)
        {
            this.services.Add(new KeyValuePair<string, object>(adaptationName, comparer));
        }

        public void AddNormalizer(string adaptationName, ISoftwareVersionNormalizer normalizer)
        {
            this.services.Add(new KeyValuePair<string, object>(adaptationName, normalizer));
        }

        public ProductDetails GetProductInformation()
        {
            // The null-conditional makes a missing reader give null instead of throwing.
            return this.Find<IProductInformationReader>()?.ReadProductInformation();
        }

        public int CompareSoftwareVersions(string version, string otherVersion)
        {
            // With no selected product, or no comparer under its adaptation, Find gives null and
            // this call throws NullReferenceException; the same holds for the normalizer below.
            return this.Find<ISoftwareVersionComparer>().Compare(version, otherVersion);
        }

        public string NormalizeSoftwareVersion(string version)
        {
            return this.Find<ISoftwareVersionNormalizer>().Normalize(version);
        }

        private T Find<T>()
        {
            string productType = this.selectedProduct.ProductType;
            IProductSupportInfo product = productType == null ? null : this.productConfiguration.GetProductSupport(productType, string.Empty, string.Empty);
            // With no product, product?.ProductAdaptationName is null, so only services added
            // under a null name match.
            return this.services.Where(s => s.Key == product?.ProductAdaptationName).Select(s => s.Value).OfType<T>().FirstOrDefault();
        }
    }
}
