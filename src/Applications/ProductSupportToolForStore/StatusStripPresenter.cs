/*
 * Turns the status strip model's events and the view's clicks into view calls. The constructor
 * subscribes to the model first and then paints the current network mode, download count and data
 * package text. After that, download and selection events update the label, image and balloon.
 * Every balloon shown restarts the single downloads timer, and its tick hides both balloons. The
 * dataPackageInfo field keeps the last composed package text so the information menu item can show
 * it again.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System;
    using System.Windows.Forms;
    using Nokia.TeltaLor.Applications.ProductSupportToolForStore.Properties;
    using Nokia.TeltaLor.DataPackages;
    using Nokia.TeltaLor.DataPackages.DownloadManager;
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns.DataPackageSelection;

    /// <summary>
    /// Drives the status strip: the network mode button, the downloads label and its balloon, and
    /// the data package button with its information and balloon. The model's events may come on
    /// worker threads; the view marshals each call itself.
    /// </summary>
    public class StatusStripPresenter
    {
        private readonly IStatusStripView view;

        private readonly IStatusStripModel model;

        /// <summary>
        /// Written only through SetDataPackageInfo, title prefix included, and read back by the
        /// information menu item.
        /// </summary>
        private string dataPackageInfo;

        public StatusStripPresenter(IStatusStripView view, IStatusStripModel model)
        {
            this.view = view;
            this.model = model;

            // The handlers are attached before the initial state is painted below.
            this.model.ApplicationNetworkModeChanged += (sender, e) => this.ShowNetworkMode(e.NewMode);
            this.model.IsOnlineModeChanging += this.HandleIsOnlineModeChanging;
            this.model.DownloadStarted += (sender, e) => this.ShowDownload(e.Task, "Started");
            // Any end state other than Completed picks the Failed message.
            this.model.DownloadCompleted += (sender, e) => this.ShowDownload(e.Task, e.Task.State == DownloadTaskState.Completed ? "Completed" : "Failed");
            this.model.DataPackageSelectionStarted += this.HandleDataPackageSelectionStarted;
            this.model.DataPackageSelectionCompleted += this.HandleDataPackageSelectionCompleted;

            this.ShowNetworkMode(this.model.GetApplicationNetworkMode());
            // Paints the running count once at start; ShowDownload refreshes it on each start and
            // end.
            this.view.SetDownloadsStatusLabelText(string.Format(Resources.DownloadsStatusLabel_FormatString, this.model.DownloadsInProgress));
            // With no package selected yet, the not-available text is stored. Otherwise the name
            // goes through the same format that the completed handler uses.
            this.SetDataPackageInfo(this.model.SelectedDataPackage == null ? Resources.SelectedDataPackageInfo_DataPackageNotAvailable : string.Format(Resources.SelectedDataPackageInfo_FormatString, this.model.SelectedDataPackage.Name));
        }

        /// <summary>
        /// The item is checked while offline, so a click asks for the other mode.
        /// </summary>
        public void OnWorkOfflineContextMenuItemClicked()
        {
            // Checked passes true, asking for online, and unchecked passes false. Within this
            // presenter the check mark is set only by ShowNetworkMode, when the model reports a
            // new mode.
            this.model.SetApplicationNetworkMode(this.view.IsWorkOfflineContextMenuItemChecked());
        }

        public void HandleDownloadsStatusLabelClicked()
        {
            this.view.ShowDownloadsWindow();
        }

        public void OnDownloadsToolTipTimerTick()
        {
            // Disabling the timer on its first tick makes it one-shot. Both balloons are then
            // hidden, whichever one started the timer.
            this.view.SetIsDownloadsToolTipTimerEnabled(false);
            this.HideToolTips();
        }

        public void OnTopLevelViewLocationChanged()
        {
            // The timer keeps running after this, and its tick just hides them again.
            this.HideToolTips();
        }

        public void OnTopLevelViewSizeChanged()
        {
            this.HideToolTips();
        }

        public void HandleOpenDataPackageLocationMenuItemClick()
        {
            this.model.OpenSelectedDataPackageLocation();
        }

        public void HandleOpenDataPackageInformationMenuItemClick()
        {
            // Shows the stored text with its title, and restarts the shared timer like any other
            // balloon.
            this.ShowDpSelectionToolTip(this.dataPackageInfo);
        }

        public void HandleRescanDataPackagesMenuItemClick()
        {
            this.model.RescanDataPackages();
        }

        private void ShowNetworkMode(ApplicationNetworkModeInfo mode)
        {
            this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                mode.IsOnlineMode ? Resources.ToolStripDropDownButton_Text_Online : Resources.ToolStripDropDownButton_Text_Offline,
                mode.IsOnlineMode ? Resources.ToolStripDropDownButton_Image_Online : Resources.ToolStripDropDownButton_Image_Offline);
            // The check mark is the inverse of online, which OnWorkOfflineContextMenuItemClicked
            // depends on when it passes the checked state as the requested mode.
            this.view.SetWorkOfflineContextMenuItemChecked(!mode.IsOnlineMode);
        }

        /// <summary>
        /// Going offline while downloads run asks first: OK cancels the downloads, anything else
        /// keeps the mode.
        /// </summary>
        private void HandleIsOnlineModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            // e.IsOnlineMode is the mode being asked for. Going online, or going offline with
            // nothing downloading, passes without a dialog.
            if (e.IsOnlineMode || this.model.DownloadsInProgress == 0)
            {
                return;
            }

            if (this.view.ShowUserInteractionDialog(Resources.StatusStripPresenter_WarningSomeDownloadsAreInProgress, Resources.StatusStripPresenter_WarningHeader, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // e.Cancel stays false here, so the switch to offline is not blocked.
                this.model.CancelAllDownloads();
            }
            else
            {
                // Keeps the current mode and leaves the downloads running.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The message is the resource of the task's kind and the outcome; a package of unknown
        /// kind is named by its name alone.
        /// </summary>
        private void ShowDownload(DownloadTask task, string outcome)
        {
            this.view.SetDownloadsStatusLabelText(string.Format(Resources.DownloadsStatusLabel_FormatString, this.model.DownloadsInProgress));
            // The key joins the enum member name and the outcome. For example, kind Unknown with
            // Started reads DownloadsToolTip_MessageFormatString_UnknownDownloadStarted. Every
            // kind and outcome pair needs such a resource, because a missing one gives a null
            // format and string.Format then throws.
            string format = Resources.ResourceManager.GetString("DownloadsToolTip_MessageFormatString_" + task.Kind + "Download" + outcome, Resources.Culture);
            // Unknown-kind formats take the name as {0}; the others take the product type as {0}
            // and the name as {1}.
            this.view.ShowDownloadsToolTip(task.Kind == DownloadTaskKind.Unknown ? string.Format(format, task.Name) : string.Format(format, task.ProductType, task.Name));
            this.RestartToolTipTimer();
        }

        private void HandleDataPackageSelectionStarted(object sender, EventArgs e)
        {
            // The menu stays disabled until the completed handler re-enables it, which it does in
            // every branch.
            this.view.SetDataPackageSelectionContextMenuEnabled(false);
            this.view.SetDataPackageSelectionBusyAnimation();
        }

        private void HandleDataPackageSelectionCompleted(object sender, DataPackageSelectionCompletedEventArgs e)
        {
            // An error discards any package the args carry, so the error branch wins and the
            // location item ends up disabled.
            DataPackageInfo dataPackage = e.Error == null ? e.DataPackage : null;
            if (e.Error != null)
            {
                this.view.SetDataPackageSelectionErrorImage();
                this.SetDataPackageInfo(string.Format(Resources.SelectedDataPackageInfo_SelectionFailedFormatString, e.Error.Message));
                this.ShowDpSelectionToolTip(Resources.SelectedDataPackageInfo_DataPackageSelectionErrorToolTip);
            }
            else if (dataPackage != null)
            {
                this.view.SetDataPackageSelectedImage();
                this.SetDataPackageInfo(string.Format(Resources.SelectedDataPackageInfo_FormatString, dataPackage.Name));
                this.ShowDpSelectionToolTip(Resources.SelectedDataPackageInfo_DataPackageSelectedToolTip);
            }
            else
            {
                this.view.SetDataPackageNotAvailableImage();
                this.SetDataPackageInfo(Resources.SelectedDataPackageInfo_DataPackageNotSelected);
                this.ShowDpSelectionToolTip(Resources.SelectedDataPackageInfo_DataPackageNotSelectedToolTip);
            }

            // Open location is enabled only for a package selected without error.
            this.view.SetOpenDataPackageLocationMenuItemEnabled(dataPackage != null);
            this.view.SetDataPackageSelectionContextMenuEnabled(true);
        }

        private void SetDataPackageInfo(string info)
        {
            // Stored with its title so that the information menu item shows exactly what the view
            // displays.
            this.dataPackageInfo = Resources.SelectedDataPackageInfo_DataPackageInfoTitle + " " + info;
            this.view.SetDataPackageInfo(this.dataPackageInfo);
        }

        /// <summary>
        /// The downloads timer hides this balloon too.
        /// </summary>
        private void ShowDpSelectionToolTip(string message)
        {
            this.view.ShowDpSelectionToolTip(message);
            this.RestartToolTipTimer();
        }

        /// <summary>
        /// Each balloon is shown for the timer's whole interval: enabling a running timer again
        /// does not restart it.
        /// </summary>
        private void RestartToolTipTimer()
        {
            this.view.SetIsDownloadsToolTipTimerEnabled(false);
            this.view.SetIsDownloadsToolTipTimerEnabled(true);
        }

        private void HideToolTips()
        {
            this.view.HideDownloadsToolTip();
            this.view.HideDpSelectionToolTip();
        }
    }
}
