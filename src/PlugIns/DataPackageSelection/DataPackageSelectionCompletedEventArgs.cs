using System;
using Nokia.TeltaLor.DataPackages;

namespace Nokia.TeltaLor.PlugIns.DataPackageSelection
{
    /// <summary>
    /// The package selected (null when none fits), or the error that stopped the selection.
    /// </summary>
    public sealed class DataPackageSelectionCompletedEventArgs : EventArgs
    {
        public DataPackageSelectionCompletedEventArgs(DataPackageInfo dataPackage, Exception error)
        {
            this.DataPackage = dataPackage;
            this.Error = error;
        }

        public DataPackageInfo DataPackage { get; private set; }

        public Exception Error { get; private set; }
    }
}
