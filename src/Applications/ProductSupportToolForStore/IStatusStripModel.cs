/*
 * Gives the status strip presenter the network mode, the running downloads and the data package
 * selection through one seam. A handler of IsOnlineModeChanging can veto a mode change by setting
 * Cancel. DownloadStarted and DownloadCompleted carry the task. The two selection events bracket
 * one selection, and the completed args carry the package or an error.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System;
    using Nokia.TeltaLor.DataPackages;
    using Nokia.TeltaLor.DataPackages.DownloadManager;
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns.DataPackageSelection;

    /// <summary>
    /// The network mode, downloads and data package selection as the status strip needs them.
    /// </summary>
    public interface IStatusStripModel
    {
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        event EventHandler<EventArgs> DataPackageSelectionStarted;

        event EventHandler<DataPackageSelectionCompletedEventArgs> DataPackageSelectionCompleted;

        event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        /// <summary>
        /// The presenter reads this after each download event to refresh the count label.
        /// </summary>
        int DownloadsInProgress { get; }

        DataPackageInfo SelectedDataPackage { get; }

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        void SetApplicationNetworkMode(bool isOnlineMode);

        void CancelAllDownloads();

        void OpenSelectedDataPackageLocation();

        void RescanDataPackages();
    }
}
