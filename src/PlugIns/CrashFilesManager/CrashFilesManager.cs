/*
 * Stores the PAPI product, the preferences, the application info and the selected proxy it is
 * given. No member reads them, so constructing it has no other effect.
 */
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.CrashFilesManager
{
    /// <summary>
    /// The crash files of PAPI phones (constructor only).
    /// </summary>
    public sealed class CrashFilesManager
    {
        private readonly IPapi papi;
        private readonly IPreferences preferences;
        private readonly IApplicationInfo applicationInfo;
        /// <summary>
        /// The selected proxy is a shared holder, so a later change to its Proxy is visible through
        /// this reference.
        /// </summary>
        private readonly Net.SelectedProxy.SelectedProxy selectedProxy;

        public CrashFilesManager(IPapi papi, IPreferences preferences, IApplicationInfo applicationInfo, Net.SelectedProxy.SelectedProxy selectedProxy)
        {
            this.papi = papi;
            this.preferences = preferences;
            this.applicationInfo = applicationInfo;
            this.selectedProxy = selectedProxy;
        }
    }
}
