using System;

namespace Nokia.TeltaLor.DataPackages
{
    /// <summary>
    /// The data package selected for the connected product; null when none.
    /// </summary>
    public interface IDataPackage
    {
        event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        DataPackageInfo SelectedDataPackage { get; set; }
    }
}
