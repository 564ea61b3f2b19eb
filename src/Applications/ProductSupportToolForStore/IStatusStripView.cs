/*
 * Holds everything the status strip presenter shows. That covers the network mode button's text
 * and image, the downloads label and balloon with the timer that hides it, and the data package
 * image, information text, balloon and menu items. It also has a modal question whose result the
 * presenter acts on, and a check mark the presenter reads back.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The main window's status strip: downloads, data package selection and network mode.
    /// </summary>
    public interface IStatusStripView
    {
        void ShowDownloadsWindow();

        /// <summary>
        /// The presenter vetoes the offline switch unless this returns OK.
        /// </summary>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void ShowDownloadsToolTip(string message);

        void HideDownloadsToolTip();

        void ShowDpSelectionToolTip(string message);

        void HideDpSelectionToolTip();

        void SetIsDownloadsToolTipTimerEnabled(bool isEnabled);

        void SetDownloadsStatusLabelText(string text);

        void SetDataPackageSelectionBusyAnimation();

        void SetDataPackageSelectedImage();

        void SetDataPackageNotAvailableImage();

        void SetDataPackageSelectionErrorImage();

        void SetOpenDataPackageLocationMenuItemEnabled(bool enabled);

        void SetDataPackageInfo(string dataPackageInfo);

        void SetDataPackageSelectionContextMenuEnabled(bool enabled);

        void SetWorkOfflineContextMenuItemChecked(bool isChecked);

        bool IsWorkOfflineContextMenuItemChecked();

        void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);
    }
}
