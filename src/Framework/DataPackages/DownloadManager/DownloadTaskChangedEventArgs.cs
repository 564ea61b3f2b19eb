/*
 * Carries the task a DownloadStarted or DownloadCompleted event reports; it is the same object the
 * manager keeps updating.
 */
using System;

namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    public sealed class DownloadTaskChangedEventArgs : EventArgs
    {
        public DownloadTaskChangedEventArgs(DownloadTask task)
        {
            this.Task = task;
        }

        public DownloadTask Task { get; private set; }
    }
}
