/*
 * Implements ISystemHelper with direct calls to the registry under HKEY_LOCAL_MACHINE,
 * File.Exists, a new FileStream, Process.Start and explorer.exe. No method catches exceptions. A
 * FileStream opened on a missing file, or a Process.Start of a missing program, throws to the
 * caller.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.Diagnostics;
    using System.IO;
    using Microsoft.Win32;

    /// <summary>
    /// ISystemHelper over the machine's registry, file system and processes.
    /// </summary>
    public class SystemHelper : ISystemHelper
    {
        public string GetRegistryValue(string keyPath, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                // A value of another kind, such as a DWORD, gives null through the as cast, just
                // like a missing value. The using block disposes the opened key.
                return key == null ? null : key.GetValue(valueName) as string;
            }
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }

        public void StartProcess(string path)
        {
            Process.Start(path);
        }

        /// <summary>
        /// explorer.exe is found on the PATH.
        /// </summary>
        public void OpenExplorer(string folder)
        {
            // The quotes keep a folder path with spaces as one argument. With UseShellExecute
            // false, explorer.exe is started directly.
            Process.Start(new ProcessStartInfo("explorer.exe", "\"" + folder + "\"") { UseShellExecute = false });
        }
    }
}
