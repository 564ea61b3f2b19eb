/*
 * Acts as the product information reader for PAPI by returning PAPI's product at each read.
 */
using Nokia.TeltaLor.PlugIns.ProductInformation;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The product that PAPI reads.
    /// </summary>
    public sealed class PapiProductInformationReader : IProductInformationReader
    {
        private readonly IPapi papi;

        public PapiProductInformationReader(IPapi papi)
        {
            this.papi = papi;
        }

        public ProductDetails ReadProductInformation()
        {
            // Read at each call, so the result is PAPI's product at that moment.
            return this.papi.Product;
        }
    }
}
