/*
 * What a FiRe package's Kind text parses to; Unknown covers any other text.
 */
namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    public enum DownloadTaskKind
    {
        Unknown,
        VariantPackage,
        ServiceFilePackage
    }
}
