using System;
using Nokia.TeltaLor.DataPackages;

namespace Nokia.TeltaLor.PlugIns.DataPackageSelection
{
    /// <summary>
    /// Picks the newest local data package for the connected product. The events may come on a
    /// worker thread.
    /// </summary>
    public interface IDataPackageSelection
    {
        event EventHandler SelectionStarted;

        event EventHandler<DataPackageSelectionCompletedEventArgs> SelectionCompleted;

        event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        DataPackageInfo SelectedDataPackage { get; }

        void RescanDataPackages();
    }
}
