/*
 * Keeps the preference tabs in a list that only AddPreferencesTab grows, and hands readers a
 * read-only wrapper.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor
{
    /// <summary>
    /// The preference views in the order added.
    /// </summary>
    public sealed class PreferencesEditorModel : IPreferencesEditorModel
    {
        private readonly List<IPreferencesView> preferencesTabs = new List<IPreferencesView>();

        public ReadOnlyCollection<IPreferencesView> PreferencesTabs
        {
            get
            {
                // AsReadOnly wraps the live list, so a tab added later also shows through a
                // wrapper obtained earlier.
                return this.preferencesTabs.AsReadOnly();
            }
        }

        public void AddPreferencesTab(IPreferencesView view)
        {
            this.preferencesTabs.Add(view);
        }
    }
}
