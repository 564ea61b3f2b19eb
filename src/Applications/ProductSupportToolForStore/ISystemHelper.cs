namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.IO;

    /// <summary>
    /// The registry, files and processes, behind one seam.
    /// </summary>
    public interface ISystemHelper
    {
        /// <summary>
        /// A value under HKEY_LOCAL_MACHINE; null when the key or value is missing.
        /// </summary>
        string GetRegistryValue(string keyPath, string valueName);

        bool FileExists(string path);

        Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share);

        void StartProcess(string path);

        /// <summary>
        /// Opens the folder in the file explorer.
        /// </summary>
        void OpenExplorer(string folder);
    }
}
