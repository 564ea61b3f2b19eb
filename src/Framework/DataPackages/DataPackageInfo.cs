namespace Nokia.TeltaLor.DataPackages
{
    /// <summary>
    /// A data package on this machine: its product and software version, and the .vpl file that
    /// describes it.
    /// </summary>
    public sealed class DataPackageInfo
    {
        public DataPackageInfo(string productType, string productCode, string softwareVersion, string name, string vplPath)
        {
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.SoftwareVersion = softwareVersion;
            this.Name = name;
            this.VplPath = vplPath;
        }

        public string ProductType { get; private set; }

        public string ProductCode { get; private set; }

        public string SoftwareVersion { get; private set; }

        public string Name { get; private set; }

        public string VplPath { get; private set; }
    }
}
