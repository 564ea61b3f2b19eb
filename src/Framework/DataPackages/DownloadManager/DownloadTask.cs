using System;

namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    /// <summary>
    /// One download of a FiRe package. DownloadManager updates State, Progress (0 to 100) and
    /// Error while it runs.
    /// </summary>
    public sealed class DownloadTask
    {
        public DownloadTask(string name, DownloadTaskKind kind, string productType, string folderPath)
        {
            this.Name = name;
            this.Kind = kind;
            this.ProductType = productType;
            this.FolderPath = folderPath;
        }

        public string Name { get; private set; }

        public DownloadTaskKind Kind { get; private set; }

        public string ProductType { get; private set; }

        /// <summary>
        /// The folder the package's files are written to.
        /// </summary>
        public string FolderPath { get; private set; }

        public DownloadTaskState State { get; internal set; }

        public int Progress { get; internal set; }

        public Exception Error { get; internal set; }
    }
}
