/*
 * Holds five text details of a connected product, set once by the constructor and read-only after
 * that; AdaptationProduct fills it from a phone's product type, product code, IMEI, software
 * version and hardware version.
 */
namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// What a product adaptation read of the connected product.
    /// </summary>
    public sealed class ProductDetails
    {
        public ProductDetails(string productType, string productCode, string imei, string softwareVersion, string hardwareVersion)
        {
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.Imei = imei;
            this.SoftwareVersion = softwareVersion;
            this.HardwareVersion = hardwareVersion;
        }

        public string ProductType { get; private set; }

        public string ProductCode { get; private set; }

        public string Imei { get; private set; }

        public string SoftwareVersion { get; private set; }

        public string HardwareVersion { get; private set; }
    }
}
