// Stand-in for a phone attached to this machine, as its connectivity libraries (Fuse, OMSI, PAPI,
// Wezen) report it. The phones come from the devices file (see AttachedPhones).
namespace StandIns.Phones
{
    /// <summary>
    /// One phone of the devices file. Mode is the phone's own and can be changed through PAPI.
    /// </summary>
    public sealed class Phone
    {
        public Phone(string id, string connectivity, string media, string productId, string productType, string productCode, string imei, string softwareVersion, string hardwareVersion, string mode)
        {
            this.Id = id;
            this.Connectivity = connectivity;
            this.Media = media;
            this.ProductId = productId;
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.Imei = imei;
            this.SoftwareVersion = softwareVersion;
            this.HardwareVersion = hardwareVersion;
            this.Mode = mode;
        }

        public string Id { get; private set; }

        /// <summary>
        /// "Fuse" or "OMSI": the connectivity library that sees the phone.
        /// </summary>
        public string Connectivity { get; private set; }

        /// <summary>
        /// The medium the phone is attached through, such as "USB".
        /// </summary>
        public string Media { get; private set; }

        /// <summary>
        /// USB vendor and product id as "vvvv pppp".
        /// </summary>
        public string ProductId { get; private set; }

        public string ProductType { get; private set; }

        public string ProductCode { get; private set; }

        public string Imei { get; private set; }

        public string SoftwareVersion { get; private set; }

        public string HardwareVersion { get; private set; }

        public string Mode { get; internal set; }
    }
}
