/*
 * Carries the package a SelectedDataPackageChanged event reports, which is null when the selection
 * is cleared.
 */
using System;

namespace Nokia.TeltaLor.DataPackages
{
    public sealed class DataPackageEventArgs : EventArgs
    {
        public DataPackageEventArgs(DataPackageInfo dataPackage)
        {
            this.DataPackage = dataPackage;
        }

        public DataPackageInfo DataPackage { get; private set; }
    }
}
