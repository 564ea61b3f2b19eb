using System;
using System.Collections.ObjectModel;
using Nokia.TeltaLor.FiRe;

namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    /// <summary>
    /// Downloads FiRe packages in the background. The events come on worker threads.
    /// </summary>
    public interface IDownloadManager
    {
        event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        /// <summary>
        /// The downloads in progress, copied at the call.
        /// </summary>
        ReadOnlyCollection<DownloadTask> Tasks { get; }

        /// <summary>
        /// Starts downloading the package's files into a folder of the package's name under
        /// folderPath.
        /// </summary>
        DownloadTask StartDownload(FiRePackage package, string folderPath);

        void CancelDownload(DownloadTask task);
    }
}
