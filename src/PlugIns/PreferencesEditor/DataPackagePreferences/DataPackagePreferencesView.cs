/*
 * A preferences tab with one folder field that reads and writes the data package folder preference
 * through the application preference accessor.
 */
using System.Windows.Forms;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor.DataPackagePreferences
{
    /// <summary>
    /// Edits the data package folder.
    /// </summary>
    public sealed class DataPackagePreferencesView : UserControl, IPreferencesView
    {
        private readonly IPreferencesAccessor preferencesAccessor;
        private readonly TextBox folderTextBox;

        public DataPackagePreferencesView(IPreferences preferences, string title)
        {
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            this.Title = title;
            // FolderField sizes this control and adds the label, text box and browse button
            // starting at top 12.
            this.folderTextBox = FolderField.Add(this, "Data package folder:", 12);
        }

        public string Title { get; private set; }

        public void ReadPreferences()
        {
            // Reads and writes use the same preference name, so OK stores exactly what the box
            // shows.
            this.folderTextBox.Text = this.preferencesAccessor.Read<string>(DataPackageFolder.PreferenceName);
        }

        public void SavePreferences()
        {
            this.preferencesAccessor.Write(DataPackageFolder.PreferenceName, this.folderTextBox.Text);
        }
    }
}
