using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor
{
    /// <summary>
    /// The preference views of the editor, in the order added.
    /// </summary>
    public interface IPreferencesEditorModel
    {
        ReadOnlyCollection<IPreferencesView> PreferencesTabs { get; }

        void AddPreferencesTab(IPreferencesView view);
    }
}
