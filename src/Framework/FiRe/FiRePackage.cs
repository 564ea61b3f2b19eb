/*
 * One package entry from the FiRe listing, kept as it was read. Kind stays raw text that
 * DownloadManager parses into DownloadTaskKind. Each name in Files goes into GetFileAddress and
 * also names the file written into the task's folder.
 */
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.FiRe
{
    /// <summary>
    /// A package the FiRe server holds: Kind is "VariantPackage" or "ServiceFilePackage".
    /// </summary>
    public sealed class FiRePackage
    {
        public FiRePackage(string name, string kind, string productType, string productCode, string softwareVersion, ReadOnlyCollection<string> files)
        {
            this.Name = name;
            this.Kind = kind;
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.SoftwareVersion = softwareVersion;
            this.Files = files;
        }

        public string Name { get; private set; }

        public string Kind { get; private set; }

        public string ProductType { get; private set; }

        public string ProductCode { get; private set; }

        public string SoftwareVersion { get; private set; }

        public ReadOnlyCollection<string> Files { get; private set; }
    }
}
