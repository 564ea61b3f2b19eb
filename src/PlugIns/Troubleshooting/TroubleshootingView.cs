/*
 * A dialog with fixed troubleshooting advice. Initialize then appends whether the diagnostic log
 * is on, followed by its folder, both read from the application preferences. The constructor only
 * lays out the text and the Close button. Each call to Initialize appends to the text again.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.PlugIns.PreferencesEditor.LogPreferences;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.Troubleshooting
{
    /// <summary>
    /// Dialog: what to check when something fails, and where the diagnostic log is written.
    /// </summary>
    public class TroubleshootingView : Form
    {
        /// <summary>
        /// The text ends with a blank line, so the log sentence that Initialize adds starts as a
        /// paragraph of its own.
        /// </summary>
        private readonly Label label = new Label
        {
            Dock = DockStyle.Fill,
            Text = "If the phone is not in the list of connected phones, check that:\n"
                + "  - the phone is on and its cable firmly plugged in (try another port or cable),\n"
                + "  - connection management sees it (File > Open Connection Management),\n"
                + "  - it is a supported product (Help > Supported Products).\n\n"
                + "If packages can't be downloaded, check that:\n"
                + "  - the program works online,\n"
                + "  - the proxy settings fit your network.\n\n"
                + "If the problem stays, send the diagnostic log to support.\n\n"
        };

        public TroubleshootingView()
        {
            this.Text = "Troubleshooting";
            this.ClientSize = new Size(520, 300);
            this.Padding = new Padding(10);
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(closeButton);
            // The filling label comes first in the collection, so the bottom-docked buttons are
            // laid out before it and the label fills only what remains.
            this.Controls.AddRange(new Control[] { this.label, buttons });
            this.AcceptButton = this.CancelButton = closeButton;
        }

        public void Initialize(IPreferences preferences)
        {
            IPreferencesAccessor accessor = preferences.GetApplicationPreferenceAccessor();
            // The preference names are the ones the log preferences page uses, so this dialog
            // reads the same settings that page writes.
            this.label.Text += accessor.Read<bool>(LogPreferencesView.EnabledName) ? "The log is on; its folder:\n" : "The log is off (File > Settings turns it on); its folder:\n";
            // The folder is shown whether or not the log is on, so the user can find earlier logs
            // either way.
            this.label.Text += DataPackageFolder.Expand(accessor.Read<string>(LogPreferencesView.FolderName));
        }
    }
}
