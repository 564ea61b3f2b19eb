/*
 * StartDownload records a task, raises DownloadStarted on the caller's thread and starts a
 * background thread running Download. The worker fetches the package's files in order through a
 * client from the FiRe manager, updating Progress, and checks State before each file and each
 * block so CancelDownload takes effect. At the end it settles the final state under the list's
 * lock, removes the task, deletes the folder unless completed, and raises DownloadCompleted on the
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Threading;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;

namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    /// <summary>
    /// Downloads each package on a worker thread of its own. A download that fails or is
    /// cancelled removes its folder, so no half package stays behind.
    /// </summary>
    public sealed class DownloadManager : IDownloadManager
    {
        private readonly IFiReManager fiReManager;

        private readonly IApplicationInfo applicationInfo;

        /// <summary>
        /// Holds only running tasks; every access takes its lock, and Tasks returns a copy.
        /// </summary>
        private readonly List<DownloadTask> tasks = new List<DownloadTask>();

        public DownloadManager(IFiReManager fiReManager, IApplicationInfo applicationInfo)
        {
            this.fiReManager = fiReManager;
            this.applicationInfo = applicationInfo;
        }

        public event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        public event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        public ReadOnlyCollection<DownloadTask> Tasks
        {
            get
            {
                lock (this.tasks)
                {
                    return new List<DownloadTask>(this.tasks).AsReadOnly();
                }
            }
        }

        public DownloadTask StartDownload(FiRePackage package, string folderPath)
        {
            DownloadTaskKind kind;
            // Parsing is case-sensitive and any unmatched text, null included, becomes Unknown;
            // numeric text such as "2" parses to ServiceFilePackage.
            if (!Enum.TryParse(package.Kind, out kind))
            {
                kind = DownloadTaskKind.Unknown;
            }

            // For folderPath "D:\Packages" and package "pkg1" the folder is "D:\Packages\pkg1";
            // State starts at InProgress, the enum's default.
            DownloadTask task = new DownloadTask(package.Name, kind, package.ProductType, Path.Combine(folderPath, package.Name));
            lock (this.tasks)
            {
                this.tasks.Add(task);
            }

            Tracer<DownloadManager>.WriteInformation("Download of '{0}' into '{1}' started.", task.Name, task.FolderPath);
            this.Raise(this.DownloadStarted, task);
            new Thread(() => this.Download(task, package)) { IsBackground = true }.Start();
            return task;
        }

        /// <summary>
        /// Marks the task cancelled; its worker stops at the next block it reads.
        /// </summary>
        public void CancelDownload(DownloadTask task)
        {
            lock (this.tasks)
            {
                // A task no longer in the list has already ended, so its final state is left
                // untouched.
                if (this.tasks.Contains(task))
                {
                    task.State = DownloadTaskState.Cancelled;
                }
            }
        }

        private void Download(DownloadTask task, FiRePackage package)
        {
            try
            {
                Directory.CreateDirectory(task.FolderPath);
                using (WebClient client = this.fiReManager.CreateWebClient())
                {
                    byte[] buffer = new byte[65536];
                    for (int i = 0; i < package.Files.Count && task.State == DownloadTaskState.InProgress; i++)
                    {
                        client.Headers[HttpRequestHeader.UserAgent] = this.applicationInfo.ApplicationName + "/" + this.applicationInfo.ApplicationVersion;
                        using (Stream source = client.OpenRead(this.fiReManager.GetFileAddress(package, package.Files[i])))
                        using (Stream target = File.Create(Path.Combine(task.FolderPath, package.Files[i])))
                        {
                            // A response without Content-Length gives 0, which keeps this file's
                            // share of Progress at zero while it downloads.
                            long length = long.Parse(client.ResponseHeaders[HttpResponseHeader.ContentLength] ?? "0");
                            long done = 0;
                            int count;
                            while (task.State == DownloadTaskState.InProgress && (count = source.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                target.Write(buffer, 0, count);
                                done += count;
                                // With 4 files, halfway through the third (i = 2) Progress is (2 +
                                // 0.5) * 100 / 4 = 62.5, truncated to 62.
                                task.Progress = (int)((i + (length > 0 ? (double)done / length : 0)) * 100 / package.Files.Count);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures from creating the folder, the request, parsing the length or writing
                // are kept on the task rather than thrown from the worker thread.
                task.Error = exception;
                Tracer<DownloadManager>.WriteError(exception, "Download of '{0}' failed.", task.Name);
            }

            lock (this.tasks)
            {
                // A task cancelled meanwhile stays Cancelled even with an error recorded;
                // otherwise the error decides between Completed and Failed.
                if (task.State == DownloadTaskState.InProgress)
                {
                    task.State = task.Error == null ? DownloadTaskState.Completed : DownloadTaskState.Failed;
                }

                this.tasks.Remove(task);
            }

            // Completed always ends at 100 even if a length was unknown; Failed or Cancelled
            // deletes the folder with whatever was written.
            if (task.State == DownloadTaskState.Completed)
            {
                task.Progress = 100;
            }
            else if (Directory.Exists(task.FolderPath))
            {
                Directory.Delete(task.FolderPath, true);
            }

            Tracer<DownloadManager>.WriteInformation("Download of '{0}' ended: {1}.", task.Name, task.State);
            this.Raise(this.DownloadCompleted, task);
        }

        /// <summary>
        /// The event's delegate is copied when passed in, so the null check and the call see the
        /// same handlers.
        /// </summary>
        private void Raise(EventHandler<DownloadTaskChangedEventArgs> handler, DownloadTask task)
        {
            if (handler != null)
            {
                handler(this, new DownloadTaskChangedEventArgs(task));
            }
        }
    }
}
