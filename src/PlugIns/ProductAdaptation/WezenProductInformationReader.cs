/*
 * Acts as the product information reader for Wezen by returning Wezen's product at each read.
 */
using Nokia.TeltaLor.PlugIns.ProductInformation;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The product that Wezen reads.
    /// </summary>
    public sealed class WezenProductInformationReader : IProductInformationReader
    {
        private readonly IWezen wezen;

        public WezenProductInformationReader(IWezen wezen)
        {
            this.wezen = wezen;
        }

        public ProductDetails ReadProductInformation()
        {
            // Read at each call, so the result is Wezen's product at that moment.
            return this.wezen.Product;
        }
    }
}
