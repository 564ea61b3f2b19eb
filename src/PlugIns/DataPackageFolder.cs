using System;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// The data package folder preference, which the selection, the downloads and their views
    /// share.
    /// </summary>
    internal static class DataPackageFolder
    {
        public const string PreferenceName = "DataPackagePath";

        /// <summary>
        /// The folder with "$(CommonApplicationData)" expanded to the machine-wide data folder.
        /// </summary>
        public static string GetPath(IPreferences preferences)
        {
            string path = preferences.GetApplicationPreferenceAccessor().Read<string>(PreferenceName);
            return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
