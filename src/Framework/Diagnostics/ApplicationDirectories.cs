using System;
using System.IO;

namespace Nokia.TeltaLor.Diagnostics
{
    public static class ApplicationDirectories
    {
        /// <summary>
        /// The user's data folder of the application (application data, company, application),
        /// created when missing.
        /// </summary>
        public static string GetApplicationDataDirectoryPath(IApplicationInfo applicationInfo)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), applicationInfo.CompanyName, applicationInfo.ApplicationName);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
