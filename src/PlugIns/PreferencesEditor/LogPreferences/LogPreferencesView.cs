/*
 * A preferences tab with a diagnostic log check box and a folder field. Both are read from and
 * written to the application preferences under the two names below.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor.LogPreferences
{
    /// <summary>
    /// Edits the diagnostic log switch and folder that the program reads at start-up.
    /// </summary>
    public sealed class LogPreferencesView : UserControl, IPreferencesView
    {
        /// <summary>
        /// EnabledName is both the check box text and the preference key, so changing the wording
        /// changes the stored key too.
        /// </summary>
        internal const string EnabledName = "Enable diagnostic log";
        internal const string FolderName = "Folder";

        private readonly IPreferencesAccessor preferencesAccessor;
        private readonly CheckBox enabledCheckBox = new CheckBox { Text = EnabledName, Location = new Point(12, 12), AutoSize = true };
        private readonly TextBox folderTextBox;

        public LogPreferencesView(IPreferences preferences, string title)
        {
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            this.Title = title;
            this.Controls.Add(this.enabledCheckBox);
            // Top 44 places the folder label below the check box at 12.
            this.folderTextBox = FolderField.Add(this, "Log folder:", 44);
        }

        public string Title { get; private set; }

        public void ReadPreferences()
        {
            // The types read here match what SavePreferences writes: a bool for the switch and a
            // string for the folder.
            this.enabledCheckBox.Checked = this.preferencesAccessor.Read<bool>(EnabledName);
            this.folderTextBox.Text = this.preferencesAccessor.Read<string>(FolderName);
        }

        public void SavePreferences()
        {
            this.preferencesAccessor.Write(EnabledName, this.enabledCheckBox.Checked);
            this.preferencesAccessor.Write(FolderName, this.folderTextBox.Text);
        }
    }
}
