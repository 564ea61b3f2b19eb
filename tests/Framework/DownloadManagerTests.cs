/*
 * Runs DownloadManager against the shared FiRe server fixture, downloading into a temporary
 * folder. The Download helper clears that folder, starts the download and waits on
 * DownloadCompleted, so the tests see each task only in its final state. One test checks a
 * successful download's state, progress, kind and file contents. The other checks that a failing
 * download and a cancelled one leave no folder behind.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class DownloadManagerTests
    {
        private readonly DownloadManager manager = new DownloadManager(FiReServerFixture.FiReManager, ApplicationInfo.FromAssembly(typeof(DownloadManagerTests).Assembly));

        private readonly FiRePackage package = FiReServerFixture.FiReManager.GetPackages("RM-8001", "059W001").Single();

        [Fact]
        public void StartDownloadDownloadsThePackageInTheBackground()
        {
            bool inTasks = false;
            // Evaluated when the download starts: the task must already be listed in Tasks then,
            // and the assert below expects the list to be empty again after completion.
            this.manager.DownloadStarted += (sender, e) => inTasks = this.manager.Tasks.Contains(e.Task);

            DownloadTask task = this.Download(this.package);

            Assert.True(inTasks && this.manager.Tasks.Count == 0);
            Assert.Equal(new object[] { DownloadTaskState.Completed, 100, DownloadTaskKind.VariantPackage }, new object[] { task.State, task.Progress, task.Kind });
            Assert.Equal(File.ReadAllText(Path.Combine(FiReServerFixture.PackagesFolderPath, task.Name, "firmware.bin")), File.ReadAllText(Path.Combine(task.FolderPath, "firmware.bin")));
        }

        [Fact]
        public void CancelledOrFailedDownloadsLeaveNoPackage()
        {
            // The missing file makes the server request fail, so the task ends Failed with a
            // WebException; its unrecognised kind "Other" is reported as Unknown.
            FiRePackage broken = new FiRePackage(this.package.Name, "Other", "RM-8001", "059W001", "1.1.0", new[] { "firmware.bin", "missing.bin" }.ToList().AsReadOnly());
            DownloadTask failed = this.Download(broken);
            // Subscribed after the failed download, so only the next download is cancelled, right
            // from its start event.
            this.manager.DownloadStarted += (sender, e) => this.manager.CancelDownload(e.Task);
            DownloadTask cancelled = this.Download(this.package);

            Assert.Equal(new object[] { DownloadTaskState.Failed, DownloadTaskKind.Unknown, DownloadTaskState.Cancelled }, new object[] { failed.State, failed.Kind, cancelled.State });
            Assert.IsType<WebException>(failed.Error);
            Assert.False(Directory.Exists(failed.FolderPath) || Directory.Exists(cancelled.FolderPath));
        }

        private DownloadTask Download(FiRePackage package)
        {
            // Shared by every download; deleting it first makes each download start without
            // earlier package folders.
            string folderPath = Path.Combine(Path.GetTempPath(), "DownloadManagerTests");
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }

            DownloadTask completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Handlers added by earlier calls stay subscribed but only touch their own locals;
            // Assert.Same below checks that the event carries the task StartDownload returned.
            this.manager.DownloadCompleted += (sender, e) => { completed = e.Task; done.Set(); };
            DownloadTask task = this.manager.StartDownload(package, folderPath);
            Assert.True(done.WaitOne(10000));
            Assert.Same(task, completed);
            return task;
        }
    }
}
