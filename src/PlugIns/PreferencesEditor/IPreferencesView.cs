namespace Nokia.TeltaLor.PlugIns.PreferencesEditor
{
    /// <summary>
    /// A control that edits some preferences: one tab of the preferences editor.
    /// </summary>
    public interface IPreferencesView
    {
        string Title { get; }

        /// <summary>
        /// Shows the stored values, dropping unsaved edits.
        /// </summary>
        void ReadPreferences();

        void SavePreferences();
    }
}
