/*
 * Checks the program end to end and piece by piece: the built executable started under mono on a
 * virtual X screen, Wezen traces reaching a diagnostic log, the model starting external programs
 * through a RecordingSystem, the about and exception dialogs, which adaptation takes which phone,
 * and feature overrides read from features.cfg. The first test sees the program only through its
 * log file and process state; the others build services in process, some through StartedProgram.
 * The Wezen TraceManager is one per process, so a writer registered and logs enabled in one test
 * stay so for later ones.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.UI.Controls.ExceptionDialog;
using StandIns.Phones;
using Xunit;

namespace Nokia.TeltaLor.Tests.Applications
{
    /// <summary>
    /// Shares the collection with MainWindowTests so the phones are never rewritten while a test of
    /// the other class runs.
    /// </summary>
    [Collection("Phones")]
    public class ProgramTests
    {
        /// <summary>
        /// The built program, run with a home of its own whose preferences turn the diagnostic
        /// log on, starts up to its main window and logs every step. Its screen is an 800x600 one
        /// of its own, on which the window is resized to fill it.
        /// </summary>
        [Fact]
        public void TheProgramStartsAndLogsWhenTheDiagnosticLogIsOn()
        {
            // A fresh folder under the temp path, named by a new GUID, serves as HOME, so each run
            // starts with preferences and logs of its own.
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Mono puts the per-user application data folder at $XDG_CONFIG_HOME, or at
            // $HOME/.config when that is unset, which is why XDG_CONFIG_HOME is removed from the
            // program's environment below.
            string userFolder = Directory.CreateDirectory(Path.Combine(home, ".config", "Nokia", "Product Support Tool For Store")).FullName;
            // The log folder named here must be the one the log path below is built from.
            File.WriteAllText(Path.Combine(userFolder, "Preferences.xml"), "<preferences><preference name='Enable diagnostic log' value='true'/><preference name='Folder' value='" + home + "/logs'/></preferences>");
            // UseShellExecute must be false for the environment variables set below to reach the
            // process.
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductSupportToolForStore.exe")) { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            string log = Path.Combine(home, "logs", "Product Support Tool.log");
            // -displayfd 1 makes Xvfb choose a free display and write its number as a line to its
            // standard output, which is redirected so it can be read.
            using (Process screen = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 800x600x24") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                start.EnvironmentVariables["DISPLAY"] = ":" + screen.StandardOutput.ReadLine();
                try
                {
                    using (Process program = Process.Start(start))
                    {
                        // Polls every 100 ms, at most 600 times, about a minute, until the log
                        // shows the window is up; on timeout the loop ends quietly and the checks
                        // after it fail.
                        for (int wait = 0; wait < 600 && !(File.Exists(log) && File.ReadAllText(log).Contains("Displaying application UI.")); wait++)
                        {
                            Thread.Sleep(100);
                        }

                        // A further second lets a crash right after the window appears show up as
                        // an exited process.
                        Thread.Sleep(1000);
                        Assert.False(program.HasExited);
                        // The program never exits by itself, so it is killed; the finally kills
                        // Xvfb even when the assertion fails.
                        program.Kill();
                    }
                }
                finally
                {
                    screen.Kill();
                }
            }

            // Read once both processes are gone; if the log never appeared this throws
            // FileNotFoundException.
            string text = File.ReadAllText(log);
            Assert.Contains("Application service started.", text);
            Assert.Contains("Displaying application UI.", text);
            Directory.Delete(home, true);
        }

        [Fact]
        public void WezenTracesGoToTheDiagnosticLog()
        {
            DiagnosticLogTextWriter writer = new DiagnosticLogTextWriter(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "Wezen");
            // Writers are never removed from the shared TraceManager and enabling is never undone,
            // so both outlast this test; without EnableDiagnosticLogs, Trace returns before
            // reaching any writer.
            Wezen.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(new TraceWriterAdapter(writer));
            Wezen.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();

            // No phone has the id 'none', so Find returns null and the 'No product' message is
            // traced.
            WezenLibrary.ReadPhone("none");

            Assert.Contains("No product with id 'none' is attached.", File.ReadAllText(writer.LogFilePath));
        }

        [Fact]
        public void ConnectionManagementAndTheMultiImeiReaderStartFromTheirFolders()
        {
            // Starts with an empty registry and reports every file as existing, so installation is
            // settled only by the registry entries set below.
            RecordingSystem system = new RecordingSystem();
            using (StartedProgram program = new StartedProgram(new FiReManager()))
            {
                // Built with the recording system as its system helper and with no product
                // configuration or feature layout, unlike the model StartedProgram builds.
                ProductSupportToolForStoreMainFormModel model = new ProductSupportToolForStoreMainFormModel(null, null, program.FeatureHost, program.SelectedProduct, program.NetworkMode, program.Preferences, system);
                Assert.False(model.IsMultiImeiReaderInstalled());
                Assert.False(model.IsFuseInstalled());
                // Keys are the key path and value name joined by a backslash, as
                // RecordingSystem.GetRegistryValue looks them up; InstPath is the value name.
                system.Registry[@"SOFTWARE\Nokia\Fuse\InstPath"] = "/fuse";
                system.Registry[@"SOFTWARE\Nokia\NokiaTeltaLor\Multi IMEI Reader\InstPath"] = "/reader";

                model.OpenFuse();
                model.OpenMultiImeiReader();

                Assert.True(model.IsMultiImeiReaderInstalled());
                Assert.True(model.IsFuseInstalled());
                // Each executable is started from its install folder joined with '/', in the order
                // the methods were called.
                Assert.Equal(new[] { "Start /fuse/fuse.exe", "Start /reader/MultiImeiReaderApplication.exe" }, system.Calls);
            }
        }

        [Fact]
        public void TheAboutDialogShowsTheVersion()
        {
            using (AboutDialog dialog = new AboutDialog())
            {
                // The label is looked up by name among the dialog's top-level controls; an unknown
                // name gives null and so a NullReferenceException.
                Assert.Equal("1.0.0 (1.0.0)", dialog.Controls["lblVersionInfo"].Text);
            }
        }

        /// <summary>
        /// The handler shows the dialog modally; a timer of its thread closes it.
        /// </summary>
        [Fact]
        public void AnUnhandledExceptionShowsTheExceptionDialog()
        {
            string shown = null;
            // The dialog runs on a thread of its own in the single-threaded apartment Windows
            // Forms needs, so the test thread can wait on it with a timeout.
            Thread thread = new Thread(() =>
            {
                // A Windows Forms timer ticks through the message loop of the thread that created
                // it, here the loop the modal dialog runs, so the tick fires only while the dialog
                // is open.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500, Enabled = true };
                timer.Tick += (sender, e) =>
                {
                    // Single throws unless exactly one exception dialog is open; the texts of its
                    // top-level controls are joined so the message can be searched.
                    Form dialog = Application.OpenForms.OfType<ExceptionDialog>().Single();
                    shown = string.Join(" ", dialog.Controls.Cast<Control>().Select(control => control.Text));
                    // Closing ends the modal loop, so the handler returns and the thread finishes.
                    dialog.Close();
                };
                // The handler is private and static; it is called by reflection with no sender and
                // an exception marked as terminating.
                typeof(ProductSupportToolForStore).GetMethod("HandleCurrentDomainUnhandledException", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(new InvalidOperationException("Phone lost"), true) });
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // False if the dialog did not close within ten seconds.
            Assert.True(thread.Join(10000));
            Assert.Contains("Phone lost", shown);
        }

        /// <summary>
        /// PAPI takes identified phones off USB, and USB ones in flash mode; Wezen the USB ones in
        /// the normal and diagnostic modes; neither takes OMSI phones or unknown USB ids.
        /// </summary>
        [Fact]
        public void PapiAndWezenTakeTheirPhones()
        {
            // Traced: phone 1 has a product type off USB, PAPI; phone 2's lowercase id 0421 066e
            // matches the flash entry of the case-insensitive converter, PAPI; phone 3's 05c6 9001
            // is a diagnostic mode, Wezen; phone 4's 0421 0001 is in no table, neither; phone 5
            // has no product type, neither; phone 6 is OMSI, neither.
            PhonesFile.WriteElements(
                "<phone id='1' connectivity='Fuse' media='FBUS' productType='RM-8002'/><phone id='2' connectivity='Fuse' media='usb' productId='0421 066e' productType='RM-8002'/>" +
                "<phone id='3' connectivity='Fuse' media='USB' productId='05c6 9001' productType='RM-8001'/><phone id='4' connectivity='Fuse' media='USB' productId='0421 0001' productType='RM-8001'/>" +
                "<phone id='5' connectivity='Fuse' media='FBUS'/><phone id='6' connectivity='OMSI' media='USB' productType='RM-8003'/>");
            FuseConnectivity fuse = new FuseConnectivity();
            fuse.LoadFuse();
            OmsiConnectivity omsi = new OmsiConnectivity();
            omsi.Initialize();
            AdaptationTypeExaminer examiner = new AdaptationTypeExaminer();

            // Fuse connections come first and the OMSI one last, so the positions of the expected
            // arrays follow the ids 1 to 6.
            IConnection[] connections = fuse.Connections.Concat(omsi.Connections).ToArray();

            Assert.Equal(new[] { true, true, false, false, false, false }, connections.Select(examiner.PapiProductConnected));
            Assert.Equal(new[] { false, false, true, false, false, false }, connections.Select(examiner.WezenProductConnected));
        }

        /// <summary>
        /// Each line of features.cfg is a feature marked overridden; without the file nothing is.
        /// </summary>
        [Fact]
        public void FeatureSupportOverridesComeFromFeaturesCfg()
        {
            ApplicationInfo info = ApplicationInfo.FromAssembly(typeof(ProgramTests).Assembly);
            // features.cfg lies in the application data folder for the test assembly's info.
            string features = Path.Combine(ApplicationDirectories.GetApplicationDataDirectoryPath(info), "features.cfg");
            using (StartedProgram program = new StartedProgram(new FiReManager()))
            {
                // Removed first so the first read finds no file; File.Delete raises no error for a
                // missing file.
                File.Delete(features);
                new FeatureSupportOverridesReader(new SystemHelper(), info).Read(program.FeatureHost);
                Assert.False(program.FeatureHost.GetIsFeatureSupportOverridden("SampleFeature"));

                // Spaces around a name are expected to be ignored; 'Other' names no loaded
                // feature.
                File.WriteAllText(features, " SampleFeature \nOther\n");
                new FeatureSupportOverridesReader(new SystemHelper(), info).Read(program.FeatureHost);
                // Removed as soon as it has been read, so later tests and runs start without it.
                File.Delete(features);

                Assert.True(program.FeatureHost.GetIsFeatureSupportOverridden("SampleFeature"));
                // Single requires the sample plug-in's feature to be the only one; the override is
                // expected to make it supported with no phone chosen.
                Assert.True(program.FeatureHost.GetFeatures().Single().IsSupported);
            }
        }
    }
}
