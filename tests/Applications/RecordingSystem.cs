/*
 * Implements both the status strip view and the system helper for tests: every action appends one
 * text to Calls, so a test compares the whole list in order, while queries are answered from
 * Registry, Answer and a few fixed rules. File streams go to the real file system.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore;

namespace Nokia.TeltaLor.Tests.Applications
{
    /// <summary>
    /// Records what the status strip presenter shows and what the program starts; the registry
    /// holds the install folders of the tests' choice and every file exists.
    /// </summary>
    internal sealed class RecordingSystem : IStatusStripView, ISystemHelper
    {
        /// <summary>
        /// Entries such as 'Start /fuse/fuse.exe' or 'Timer True', in call order.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Keyed by key path and value name joined with a backslash.
        /// </summary>
        public readonly Dictionary<string, string> Registry = new Dictionary<string, string>();

        /// <summary>
        /// Returned by every user interaction dialog; left unset it is DialogResult.None.
        /// </summary>
        public DialogResult Answer { get; set; }

        /// <summary>
        /// A missing entry gives null, which ProgramTests expects the model to read as not
        /// installed.
        /// </summary>
        public string GetRegistryValue(string keyPath, string valueName) => this.Registry.TryGetValue(keyPath + "\\" + valueName, out string value) ? value : null;

        /// <summary>
        /// Every path exists, so no installation check depends on the disk.
        /// </summary>
        public bool FileExists(string path) => true;

        /// <summary>
        /// Opens the real file, so a missing one throws as File.Open does.
        /// </summary>
        public Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share) => File.Open(path, mode, access, share);

        public void StartProcess(string path) => this.Calls.Add("Start " + path);

        public void OpenExplorer(string folder) => this.Calls.Add("Explorer " + folder);

        public void ShowDownloadsWindow() => this.Calls.Add("DownloadsWindow");

        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            this.Calls.Add(title + ": " + message);
            // The title and message are recorded before the preset answer is returned.
            return this.Answer;
        }

        public void ShowDownloadsToolTip(string message) => this.Calls.Add("Downloads balloon: " + message);

        public void HideDownloadsToolTip() => this.Calls.Add("Hide downloads balloon");

        public void ShowDpSelectionToolTip(string message) => this.Calls.Add("Package balloon: " + message);

        public void HideDpSelectionToolTip() => this.Calls.Add("Hide package balloon");

        /// <summary>
        /// Booleans are concatenated as 'True' or 'False'.
        /// </summary>
        public void SetIsDownloadsToolTipTimerEnabled(bool isEnabled) => this.Calls.Add("Timer " + isEnabled);

        public void SetDownloadsStatusLabelText(string text) => this.Calls.Add("Label " + text);

        public void SetDataPackageSelectionBusyAnimation() => this.Calls.Add("Busy image");

        public void SetDataPackageSelectedImage() => this.Calls.Add("Selected image");

        public void SetDataPackageNotAvailableImage() => this.Calls.Add("Not available image");

        public void SetDataPackageSelectionErrorImage() => this.Calls.Add("Error image");

        public void SetOpenDataPackageLocationMenuItemEnabled(bool enabled) => this.Calls.Add("Open location " + enabled);

        public void SetDataPackageInfo(string dataPackageInfo) => this.Calls.Add("Info " + dataPackageInfo);

        public void SetDataPackageSelectionContextMenuEnabled(bool enabled) => this.Calls.Add("Menu " + enabled);

        public void SetWorkOfflineContextMenuItemChecked(bool isChecked) => this.Calls.Add("Offline checked " + isChecked);

        /// <summary>
        /// Read back from the calls: true once SetWorkOfflineContextMenuItemChecked(true) has been
        /// recorded, matching the text it writes.
        /// </summary>
        public bool IsWorkOfflineContextMenuItemChecked() => this.Calls.Contains("Offline checked True");

        /// <summary>
        /// Only the text is recorded; the image is dropped.
        /// </summary>
        public void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image) => this.Calls.Add("Network " + text);
    }
}
