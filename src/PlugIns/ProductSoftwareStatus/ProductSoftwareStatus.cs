/*
 * Tracks how the connected product's software compares with the selected data package. Both a
 * change of package selection and a change of connection run the same recomputation. It normalizes
 * both version strings, compares them, and raises StatusChanged only when the result differs from
 * the last one. Until the first such event, Status keeps its default, NotAvailable.
 */
using System;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.ProductSoftwareStatus
{
    /// <summary>
    /// Compares the normalized software versions of the connected product and the selected data
    /// package when either changes.
    /// </summary>
    public sealed class ProductSoftwareStatus : IProductSoftwareStatus
    {
        private readonly IDataPackage dataPackage;
        private readonly IProductInformation productInformation;

        public ProductSoftwareStatus(IDataPackage dataPackage, IProductInformation productInformation, ISelectedConnection selectedConnection)
        {
            this.dataPackage = dataPackage;
            this.productInformation = productInformation;
            // One handler serves both events, because a change on either side can change the
            // outcome.
            dataPackage.SelectedDataPackageChanged += this.HandleChanged;
            selectedConnection.ConnectionChanged += this.HandleChanged;
        }

        public event EventHandler StatusChanged;

        public ProductSoftwareState Status { get; private set; }

        private void HandleChanged(object sender, EventArgs e)
        {
            ProductDetails product = this.productInformation.GetProductInformation();
            DataPackageInfo package = this.dataPackage.SelectedDataPackage;
            ProductSoftwareState status = ProductSoftwareState.NotAvailable;
            // With no product or no selected package there is nothing to compare, so the status
            // stays NotAvailable.
            if (product != null && package != null)
            {
                int comparison = this.productInformation.CompareSoftwareVersions(
                    this.productInformation.NormalizeSoftwareVersion(product.SoftwareVersion),
                    this.productInformation.NormalizeSoftwareVersion(package.SoftwareVersion));
                // The product's version is passed first and the package's second. Below zero gives
                // OutOfDate, above zero gives NotUpgradeable.
                status = comparison == 0 ? ProductSoftwareState.UpToDate : (comparison < 0 ? ProductSoftwareState.OutOfDate : ProductSoftwareState.NotUpgradeable);
            }

            // Repeated events with an unchanged outcome raise nothing.
            if (status != this.Status)
            {
                this.Status = status;
                this.StatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
