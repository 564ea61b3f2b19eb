/*
 * Drives the status strip presenter and model against a started program and checks the text the
 * recording view receives. Each test builds a StatusStripPresenter over a StatusStripModel fed by
 * the program's network mode, download manager and data package selection. It then triggers
 * downloads, mode changes or selection changes and compares the recorded calls, filtered by
 * prefix, with the expected sequence. The Download helper blocks until the manager reports
 * completion, so the recorded calls are settled before the asserts run.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.Tests.Framework;
using Xunit;

namespace Nokia.TeltaLor.Tests.Applications
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so this class and the other "Phones"
    /// classes never rewrite the phones file at the same time.
    /// </summary>
    [Collection("Phones")]
    public class StatusStripTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test records into its own view; the
        /// model is handed the same object, whose Answer decides the warning dialogs in the offline
        /// test.
        /// </summary>
        private readonly RecordingSystem view = new RecordingSystem();

        [Fact]
        public void DownloadsShowTheirKindAndOutcome()
        {
            using (StartedProgram program = new StartedProgram(FiReServerFixture.FiReManager))
            {
                // The presenter is never referenced again, yet the asserts expect its balloon and
                // label calls, so constructing it is all this test needs from it.
                new StatusStripPresenter(this.view, new StatusStripModel(program.NetworkMode, program.DownloadManager, program.DataPackageSelection, this.view));
                FiRePackage package = FiReServerFixture.FiReManager.GetPackages("RM-8001", "059W001").Single();
                Download(program, package);
                // Same name as the real package but a service file kind and a file the server
                // lacks, so this download fails; it still raises DownloadCompleted, which lets the
                // helper return.
                Download(program, new FiRePackage(package.Name, "ServiceFilePackage", "RM-8001", "059W001", "1.1.0", new[] { "missing.bin" }.ToList().AsReadOnly()));
                // An unrecognised kind with the real files: it completes, and its balloons use the
                // other wording, "Downloading of <name> package", without the product type.
                Download(program, new FiRePackage(package.Name, "Other", "RM-8001", "059W001", "1.1.0", package.Files));

                // Substring(19) drops the "Downloads balloon: " prefix, which is exactly 19
                // characters long.
                Assert.Equal(
                    new[]
                    {
                        "Downloading RM-8001 package RM-8001_059W001_1.1.0 is starting now.",
                        "Downloading of RM-8001 package RM-8001_059W001_1.1.0 is completed.",
                        "Downloading RM-8001 package RM-8001_059W001_1.1.0 is starting now.",
                        "Downloading of RM-8001 package RM-8001_059W001_1.1.0 failed.",
                        "Downloading of RM-8001_059W001_1.1.0 package is starting now.",
                        "Downloading of RM-8001_059W001_1.1.0 package is completed."
                    },
                    this.view.Calls.Where(call => call.StartsWith("Downloads balloon: ")).Select(call => call.Substring(19)));
                // The label counts active downloads: it reaches 1 while a download runs, and its
                // last value is 0 once all three have finished.
                Assert.Contains("Label 1 downloads in progress", this.view.Calls);
                Assert.Equal("Label 0 downloads in progress", this.view.Calls.Last(call => call.StartsWith("Label")));
            }
        }

        /// <summary>
        /// The FiRe server here accepts connections and never answers, so a download runs until it
        /// is cancelled.
        /// </summary>
        [Fact]
        public void GoingOfflineWhileDownloadingCancelsTheDownloadsOrTheChange()
        {
            // Port 0 lets the system choose the port, which is read back below to point the
            // program's FiRe manager at this listener.
            TcpListener silentServer = new TcpListener(IPAddress.Loopback, 0);
            silentServer.Start();
            using (StartedProgram program = new StartedProgram(FiReServerFixture.CreateFiReManager(((IPEndPoint)silentServer.LocalEndpoint).Port, Proxies.None)))
            {
                StatusStripPresenter presenter = new StatusStripPresenter(this.view, new StatusStripModel(program.NetworkMode, program.DownloadManager, program.DataPackageSelection, this.view));
                // Started directly on the download manager, so the model sees an active download
                // when the mode change is requested.
                DownloadTask task = program.DownloadManager.StartDownload(new FiRePackage("Slow", "VariantPackage", "RM-8001", "059W001", "1.0", new[] { "slow.bin" }.ToList().AsReadOnly()), program.DataPackageFolder);

                // With Cancel as the answer to the active-downloads warning, going offline is
                // refused: the mode stays online and the download keeps running.
                this.view.Answer = DialogResult.Cancel;
                program.NetworkMode.SetOnlineMode(false);
                Assert.True(program.NetworkMode.GetCurrentMode().IsOnlineMode);
                Assert.Equal(DownloadTaskState.InProgress, task.State);

                // This time the warning is confirmed through the presenter's Work Offline menu
                // handler, which both switches offline and cancels the running task.
                this.view.Answer = DialogResult.OK;
                presenter.OnWorkOfflineContextMenuItemClicked();
                Assert.False(program.NetworkMode.GetCurrentMode().IsOnlineMode);
                Assert.Equal(DownloadTaskState.Cancelled, task.State);
                // One warning for each attempt, the refused one and the confirmed one.
                Assert.Equal(2, this.view.Calls.Count(call => call.StartsWith("Warning: Some downloads are active.")));
                Assert.Equal("Network Network: Offline", this.view.Calls.Last(call => call.StartsWith("Network")));
            }

            silentServer.Stop();
        }

        [Fact]
        public void ThePackageButtonFollowsTheSelection()
        {
            // An unconfigured FiReManager is enough here, as this test downloads nothing.
            using (StartedProgram program = new StartedProgram(new FiReManager()))
            {
                // The phone's product type and code are the same as those in the .vpl written
                // below.
                PhonesFile.WriteElements("<phone id='1' connectivity='Fuse' media='USB' productId='0421 0661' productType='RM-8001' productCode='059W001' softwareVersion='1.0.2'/>");
                StatusStripPresenter presenter = new StatusStripPresenter(this.view, new StatusStripModel(program.NetworkMode, program.DownloadManager, program.DataPackageSelection, this.view));
                // Creates <data package folder>/P and the path of P.vpl inside it; that folder is
                // what the Explorer call is expected to show.
                string vpl = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(program.DataPackageFolder, "P")).FullName, "P.vpl");

                program.SelectedConnection.Select(program.ConnectionManager.Connections.Single());
                System.IO.File.WriteAllText(vpl, "<dataPackage name='P' productType='RM-8001' productCode='059W001' softwareVersion='1.1.0'/>");
                program.DataPackageSelection.RescanDataPackages();
                presenter.HandleOpenDataPackageLocationMenuItemClick();
                // A truncated element makes the next rescan fail to read the package, which the
                // view shows as the error state.
                System.IO.File.WriteAllText(vpl, "<dataPackage");
                program.DataPackageSelection.RescanDataPackages();

                // Keeps only the image, info, package balloon and explorer calls, since the view
                // also records label, network and other calls.
                string[] shown = this.view.Calls.Where(call => call.Contains("image") || call.StartsWith("Info") || call.StartsWith("Package balloon") || call.StartsWith("Explorer")).ToArray();
                // Thirteen entries: the initial info, then four calls each for selecting the phone
                // and for the rescan with a matching package (busy image, result image, info,
                // balloon), the explorer call, and three for the failed rescan. The balloon of
                // that failure comes after them and is checked only by its prefix.
                Assert.Equal(
                    new[]
                    {
                        "Info Active Data Package: Not available",
                        "Busy image", "Not available image", "Info Active Data Package: Not selected", "Package balloon: No data package downloaded from Nokia Software Server is selected.",
                        "Busy image", "Selected image", "Info Active Data Package: P", "Package balloon: A data package downloaded from Nokia Software Server is selected.",
                        "Explorer " + System.IO.Path.GetDirectoryName(vpl),
                        "Busy image", "Error image", "Info Active Data Package: Selection failed"
                    },
                    shown.Take(13));
                Assert.StartsWith("Package balloon: An error prevented", shown.Last());
            }
        }

        /// <summary>
        /// Each call adds a handler that is never removed; earlier handlers only set their own
        /// already signalled events. The event is also raised for failed downloads, and the test
        /// fails if none arrives within ten seconds.
        /// </summary>
        private static void Download(StartedProgram program, FiRePackage package)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            program.DownloadManager.DownloadCompleted += (sender, e) => done.Set();
            program.DownloadManager.StartDownload(package, program.DataPackageFolder);
            Assert.True(done.WaitOne(10000));
        }
    }
}
