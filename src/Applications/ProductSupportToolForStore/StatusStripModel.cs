/*
 * StatusStripModel gathers network mode, download and data package selection services behind one
 * interface for the status strip. Its constructor subscribes to each service's events, and each
 * private handler re-raises the event with this model as sender and the same arguments. Callers
 * can therefore listen to this model alone. Its queries and commands pass straight through to the
 * service that owns the data, except that opening a package location goes through a system helper.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using Nokia.TeltaLor.DataPackages.DownloadManager;
    using Nokia.TeltaLor.DataPackages;
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns.DataPackageSelection;

    internal sealed class StatusStripModel : IStatusStripModel
    {
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDownloadManager downloadManager;
        private readonly IDataPackageSelection dataPackageSelection;
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// The public constructor supplies a default SystemHelper; the internal overload lets
        /// another ISystemHelper be passed in, such as a substitute that records OpenExplorer calls
        /// instead of opening a window.
        /// </summary>
        public StatusStripModel(
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager,
            IDataPackageSelection dataPackageSelection
            )
            : this(applicationNetworkMode, downloadManager, dataPackageSelection, new SystemHelper())
        {
        }

        internal StatusStripModel(
            IApplicationNetworkMode applicationNetworkMode, 
            IDownloadManager downloadManager, 
            IDataPackageSelection dataPackageSelection,
            ISystemHelper systemHelper
            )
        {
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.dataPackageSelection = dataPackageSelection;
            this.systemHelper = systemHelper;

            // Each subscription pairs one service event with one forwarding handler, so the seven
            // events below fire exactly when their service counterparts do. None of them fires for
            // a service event raised before this point.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
            this.applicationNetworkMode.IsOnlineModeChanging += this.HandleIsOnlineModeChanging;

            this.downloadManager.DownloadStarted += this.HandleDownloadManagerDownloadStarted;
            this.downloadManager.DownloadCompleted += this.HandleDownloadManagerDownloadCompleted;

            this.dataPackageSelection.SelectionStarted += this.HandleDataPackageSelectionSelectionStarted;
            this.dataPackageSelection.SelectionCompleted += this.HandleDataPackageSelectionSelectionCompleted;
            this.dataPackageSelection.SelectedDataPackageChanged += this.HandleDataPackageSelectionSelectedDataPackageChanged;
        }

        public event System.EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;
        public event System.EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        public event System.EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;
        public event System.EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        public event System.EventHandler<System.EventArgs> DataPackageSelectionStarted;
        public event System.EventHandler<DataPackageSelectionCompletedEventArgs> DataPackageSelectionCompleted;
        public event System.EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        /// <summary>
        /// The value is the size of the download manager's task list, with no filtering by task
        /// state. Three tasks in the list give 3, and an empty list gives 0.
        /// </summary>
        public int DownloadsInProgress
        {
            get
            {
                return this.downloadManager.Tasks.Count;
            }
        }

        public DataPackageInfo SelectedDataPackage
        {
            get
            {
                return this.dataPackageSelection.SelectedDataPackage;
            }
        }

        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return this.applicationNetworkMode.GetCurrentMode();
        }

        public void SetApplicationNetworkMode(bool isOnlineMode)
        {
            this.applicationNetworkMode.SetOnlineMode(isOnlineMode);
        }

        /// <summary>
        /// CancelDownload is called once for every task enumerated from the manager's list. An
        /// empty list makes no calls.
        /// </summary>
        public void CancelAllDownloads()
        {
            foreach (DownloadTask task in this.downloadManager.Tasks)
            {
                this.downloadManager.CancelDownload(task);
            }
        }

        public void OpenSelectedDataPackageLocation()
        {
            DataPackageInfo info = this.dataPackageSelection.SelectedDataPackage;

            // With no package selected, nothing is opened. Otherwise only the folder part of
            // VplPath is opened. For example, a path of a\b\pkg.vpl opens a\b.
            if (info != null)
            {
                this.systemHelper.OpenExplorer(System.IO.Path.GetDirectoryName(info.VplPath));
            }
        }

        public void RescanDataPackages()
        {
            this.dataPackageSelection.RescanDataPackages();
        }

        private void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.RaiseEvent(this.ApplicationNetworkModeChanged, e);
        }

        private void HandleIsOnlineModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            this.RaiseEvent(this.IsOnlineModeChanging, e);
        }

        private void HandleDownloadManagerDownloadStarted(object sender, DownloadTaskChangedEventArgs e)
        {
            this.RaiseEvent(this.DownloadStarted, e);
        }

        private void HandleDownloadManagerDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            this.RaiseEvent(this.DownloadCompleted, e);
        }

        private void HandleDataPackageSelectionSelectionStarted(object sender, System.EventArgs e)
        {
            this.RaiseEvent(this.DataPackageSelectionStarted, e);
        }

        private void HandleDataPackageSelectionSelectionCompleted(object sender, DataPackageSelectionCompletedEventArgs e)
        {
            this.RaiseEvent(this.DataPackageSelectionCompleted, e);
        }

        private void HandleDataPackageSelectionSelectedDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.RaiseEvent(this.SelectedDataPackageChanged, e);
        }

        /// <summary>
        /// A C# event with no subscribers holds null, so the check prevents a
        /// NullReferenceException. The delegate arrives as a parameter, so the check and the call
        /// use the same snapshot even if handlers are added or removed in between.
        /// </summary>
        private void RaiseEvent<TEventArgs>(System.EventHandler<TEventArgs> eventHandler, TEventArgs eventArgs) where TEventArgs : System.EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(this, eventArgs);
            }
        }      
    }
}
