using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    /// <summary>
    /// Stands in for the framework's SelectedConnection (with its connection), ProductConfiguration
    /// (one product "RM-1" of adaptation "Wezen"), DataPackage and a product reader.
    /// </summary>
    public sealed class FakeFramework : ISelectedConnection, IConnection, IProductConfiguration, IProductSupportInfo, IDataPackage, IProductInformationReader
    {
        public event EventHandler ConnectionChanged;

        public event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        public IConnection Connection { get; private set; }

        public string Name { get; set; }

        public string MediaType { get; private set; }

        public string ProductType { get; private set; }

        public ReadOnlyCollection<IProductSupportInfo> SupportedProducts { get; set; }

        public string ProductName { get; set; }

        public string ProductAdaptationName { get; } = "Wezen";

        public ReadOnlyCollection<FeatureSupportInfo> Features { get; set; } = new List<FeatureSupportInfo>().AsReadOnly();

        public DataPackageInfo SelectedDataPackage { get; set; }

        public ProductDetails Product { get; set; } = new ProductDetails("RM-1", "059", "1", "2.0", "1");

        string IProductSupportInfo.ProductType
        {
            get
            {
                return "RM-1";
            }
        }

        public void Connect(string productType, string mediaType)
        {
            this.ProductType = productType;
            this.MediaType = mediaType;
            this.Select(productType == null ? null : this);
        }

        public void Select(IConnection connection)
        {
            this.Connection = connection;
            this.ConnectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SelectPackage(string softwareVersion)
        {
            this.SelectedDataPackage = new DataPackageInfo("RM-1", "059", softwareVersion, "Package", "p.vpl");
            this.SelectedDataPackageChanged?.Invoke(this, new DataPackageEventArgs(this.SelectedDataPackage));
        }

        public IProductSupportInfo GetProductSupport(string productType, string productName, string productAdaptationName)
        {
            return productType == "RM-1" ? this : null;
        }

        public void LoadSupportedProducts()
        {
        }

        public void AddFeatureSupportExtensionReader(FeatureSupportExtensionReader reader)
        {
        }

        public ProductDetails ReadProductInformation()
        {
            return this.Connection == null ? null : this.Product;
        }
    }
}
