/*
 * Holds the selected data package and raises SelectedDataPackageChanged on every set, even when
 * the same package or null is set again.
 */
using System;

namespace Nokia.TeltaLor.DataPackages
{
    /// <summary>
    /// Keeps the selected data package and tells when it is set.
    /// </summary>
    public sealed class DataPackage : IDataPackage
    {
        private DataPackageInfo selectedDataPackage;

        public event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        public DataPackageInfo SelectedDataPackage
        {
            get
            {
                return this.selectedDataPackage;
            }

            set
            {
                this.selectedDataPackage = value;
                // Copying the delegate first means a handler removed on another thread between the
                // check and the call can't leave a null to invoke.
                EventHandler<DataPackageEventArgs> handler = this.SelectedDataPackageChanged;
                if (handler != null)
                {
                    handler(this, new DataPackageEventArgs(value));
                }
            }
        }
    }
}
