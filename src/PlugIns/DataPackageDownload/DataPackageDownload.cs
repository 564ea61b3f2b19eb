/*
 * Receives the download manager, the network mode, the preferences, the FiRe manager and the
 * application info, and keeps them in fields. The constructor starts no download and subscribes to
 * no event, and the class has no other member.
 */
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.DataPackageDownload
{
    /// <summary>
    /// Downloads data packages into their folder (constructor only).
    /// </summary>
    public sealed class DataPackageDownload
    {
        private readonly IDownloadManager downloadManager;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IPreferences preferences;
        private readonly IFiReManager fiReManager;
        private readonly IApplicationInfo applicationInfo;

        public DataPackageDownload(IDownloadManager downloadManager, IApplicationNetworkMode applicationNetworkMode, IPreferences preferences, IFiReManager fiReManager, IApplicationInfo applicationInfo)
        {
            this.downloadManager = downloadManager;
            this.applicationNetworkMode = applicationNetworkMode;
            this.preferences = preferences;
            this.fiReManager = fiReManager;
            this.applicationInfo = applicationInfo;
        }
    }
}
