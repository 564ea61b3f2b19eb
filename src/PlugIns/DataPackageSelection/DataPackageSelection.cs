/*
 * Picks the data package that matches the current product. Each rescan asks product information
 * for the connected product and scans the folder named by the DataPackagePath preference. It keeps
 * the packages whose product type and code equal the product's, and among those it keeps the one
 * with the highest normalized software version. The result is stored in the shared IDataPackage
 * and announced, first as the changed package and then as the completed selection. A rescan runs
 * synchronously on whatever thread raised the event that set it off.
 */
using System;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.DataPackageSelection
{
    /// <summary>
    /// Selects the newest package in the data package folder for the connected product's type and
    /// code when the selected connection changes, a download completes or a rescan is asked for.
    /// </summary>
    public sealed class DataPackageSelection : IDataPackageSelection
    {
        private readonly IProductInformation productInformation;
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IPreferences preferences;
        private readonly IDataPackage dataPackage;

        public DataPackageSelection(ISelectedConnection selectedConnection, IProductInformation productInformation, IDownloadManager downloadManager, ILocalDataPackageAccess localDataPackageAccess, IPreferences preferences, IDataPackage dataPackage, IApplicationNetworkMode applicationNetworkMode)
        {
            this.productInformation = productInformation;
            this.localDataPackageAccess = localDataPackageAccess;
            this.preferences = preferences;
            this.dataPackage = dataPackage;
            // Every change of the selected connection rescans, including when the selection
            // clears, which then leads to no package being selected.
            selectedConnection.ConnectionChanged += (sender, e) => this.RescanDataPackages();
            downloadManager.DownloadCompleted += (sender, e) =>
            {
                // A download that finishes in any other state leaves the selection as it is; only
                // a completed one rescans.
                if (e.Task.State == DownloadTaskState.Completed)
                {
                    this.RescanDataPackages();
                }
            };
        }

        public event EventHandler SelectionStarted;

        public event EventHandler<DataPackageSelectionCompletedEventArgs> SelectionCompleted;

        public event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        public DataPackageInfo SelectedDataPackage
        {
            get
            {
                return this.dataPackage.SelectedDataPackage;
            }
        }

        /// <summary>
        /// An error while scanning completes the selection with that error and no package.
        /// </summary>
        public void RescanDataPackages()
        {
            this.SelectionStarted?.Invoke(this, EventArgs.Empty);
            DataPackageInfo selected = null;
            Exception error = null;
            try
            {
                ProductDetails product = this.productInformation.GetProductInformation();
                // With no connected product, the loop is skipped and the selection becomes null
                // without an error.
                if (product != null)
                {
                    foreach (DataPackageInfo package in this.localDataPackageAccess.FindDataPackages(DataPackageFolder.GetPath(this.preferences)))
                    {
                        // Only a strictly greater comparison replaces the current pick, so among
                        // packages that rank equal, the one found first is kept.
                        if (package.ProductType == product.ProductType && package.ProductCode == product.ProductCode && (selected == null || this.Compare(package, selected) > 0))
                        {
                            selected = package;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                selected = null;
                error = exception;
            }

            // The changed event fires even when the package is the same as before, and it always
            // comes before SelectionCompleted.
            this.dataPackage.SelectedDataPackage = selected;
            this.SelectedDataPackageChanged?.Invoke(this, new DataPackageEventArgs(selected));
            this.SelectionCompleted?.Invoke(this, new DataPackageSelectionCompletedEventArgs(selected, error));
        }

        private int Compare(DataPackageInfo package, DataPackageInfo otherPackage)
        {
            // Both versions are normalized before they are compared, so the ranking follows the
            // product information's rules alone; a positive result means the first package ranks
            // above the other.
            return this.productInformation.CompareSoftwareVersions(this.productInformation.NormalizeSoftwareVersion(package.SoftwareVersion), this.productInformation.NormalizeSoftwareVersion(otherPackage.SoftwareVersion));
        }
    }
}
