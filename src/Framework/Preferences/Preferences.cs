using System.IO;
using Nokia.TeltaLor.Diagnostics;

namespace Nokia.TeltaLor.Preferences
{
    /// <summary>
    /// The defaults are Preferences.xml beside the program; the user's values are Preferences.xml
    /// in the application data folder.
    /// </summary>
    public sealed class Preferences : IPreferences
    {
        private readonly PreferencesAccessor accessor;

        public Preferences(IApplicationInfo applicationInfo)
        {
            this.accessor = new PreferencesAccessor(
                Path.Combine(applicationInfo.ApplicationAssemblyDirectoryPath, "Preferences.xml"),
                Path.Combine(ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo), "Preferences.xml"));
        }

        public IPreferencesAccessor GetApplicationPreferenceAccessor()
        {
            return this.accessor;
        }
    }
}
