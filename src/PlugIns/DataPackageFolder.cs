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

        public static string GetPath(IPreferences preferences)
        {
            return Expand(preferences.GetApplicationPreferenceAccessor().Read<string>(PreferenceName));
        }

        /// <summary>
        /// The path with "$(CommonApplicationData)" expanded to the machine-wide data folder, as the
        /// start expands the diagnostic log folder.
        /// </summary>
        public static string Expand(string path)
        {
            return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
