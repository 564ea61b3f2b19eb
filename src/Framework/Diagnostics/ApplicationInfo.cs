/*
 * Gathers the application's description from an assembly's file version resource and its file
 * location. The private constructor makes FromAssembly the only way to get an instance, and the
 * properties can't change afterwards.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Nokia.TeltaLor.Diagnostics
{
    /// <summary>
    /// Read from the assembly's product, title, company and informational version attributes and
    /// its location.
    /// </summary>
    public sealed class ApplicationInfo : IApplicationInfo
    {
        private ApplicationInfo()
        {
        }

        public string ApplicationName { get; private set; }

        public string ApplicationDisplayName { get; private set; }

        public string ApplicationVersion { get; private set; }

        public string CompanyName { get; private set; }

        public string ApplicationAssemblyFilePath { get; private set; }

        public string ApplicationAssemblyDirectoryPath { get; private set; }

        public static ApplicationInfo FromAssembly(Assembly assembly)
        {
            // ApplicationName is the resource's product name, ApplicationDisplayName its file
            // description, and ApplicationVersion its product version string rather than the
            // assembly's Version.
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
            return new ApplicationInfo
            {
                ApplicationName = version.ProductName,
                ApplicationDisplayName = version.FileDescription,
                ApplicationVersion = version.ProductVersion,
                CompanyName = version.CompanyName,
                ApplicationAssemblyFilePath = assembly.Location,
                ApplicationAssemblyDirectoryPath = Path.GetDirectoryName(assembly.Location)
            };
        }
    }
}
