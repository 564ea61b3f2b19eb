/*
 * Stores the preferences, the selected proxy and the FiRe manager handed to its constructor. The
 * class only keeps these three references; the constructor is its whole body.
 */
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.PreferencesWorkflow
{
    /// <summary>
    /// Applies changed preferences to the proxy and FiRe (constructor only).
    /// </summary>
    public sealed class PreferencesWorkflow
    {
        private readonly IPreferences preferences;
        private readonly Net.SelectedProxy.SelectedProxy selectedProxy;
        private readonly IFiReManager fiReManager;

        public PreferencesWorkflow(IPreferences preferences, Net.SelectedProxy.SelectedProxy selectedProxy, IFiReManager fiReManager)
        {
            this.preferences = preferences;
            this.selectedProxy = selectedProxy;
            this.fiReManager = fiReManager;
        }
    }
}
