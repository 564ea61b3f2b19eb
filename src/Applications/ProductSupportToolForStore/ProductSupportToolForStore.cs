/*
 * Serves as the program's entry point: Main builds one instance, Run hooks domain-wide handlers
 * for unhandled exceptions and assembly loads, and RunInternal then performs the whole startup in
 * a fixed order. That order reads preferences and may enable a diagnostic log, then shows a splash
 * screen and starts the application service and the Omsi and Fuse connectivity layers. It then
 * wires the product adaptations and framework objects together, registers them with the plug-in
 * manager, scans for more plug-ins and initializes features before running the main form. Objects
 * that need releasing are held in locals declared outside the try, so the finally block disposes
 * whichever were created, even when startup stops partway. The class also derives from
 * TraceListener so it can be handed to the application service, and it forwards that service's
 * text into the tracing system.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Nokia.ApplicationService.Services;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore.Properties;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.Net.SelectedProxy;
using Nokia.TeltaLor.PlugIns;
using Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.TeltaLor.PlugIns.CrashFilesManager;
using Nokia.TeltaLor.PlugIns.CrashFilesWorkflow;
using Nokia.TeltaLor.PlugIns.DataPackageDownload;
using Nokia.TeltaLor.PlugIns.DataPackageSelection;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.FeatureLayout;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.PlugIns.RefurbishLoggerWrapper;
using Nokia.TeltaLor.PlugIns.SplashScreen;
using Nokia.TeltaLor.PlugIns.PreferencesEditor;
using Nokia.TeltaLor.PlugIns.PreferencesEditor.DataPackagePreferences;
using Nokia.TeltaLor.PlugIns.PreferencesEditor.LogPreferences;
using Nokia.TeltaLor.PlugIns.PreferencesWorkflow;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.ProductModeManagement;
using Nokia.TeltaLor.Reporting.ActionReporting;
using Nokia.TeltaLor.UI.Controls.ExceptionDialog;
using DiagnosticsDiagnosticLogTextWriter = Nokia.TeltaLor.Diagnostics.DiagnosticLogTextWriter;
using DiagnosticsTraceManager = Nokia.TeltaLor.Diagnostics.TraceManager;
using WezenDiagnosticsTraceManager = Nokia.Wezen.Diagnostics.TraceManager;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Overrides only Write and WriteLine of TraceListener. RunInternal passes this instance to
    /// ApplicationServiceMain.Start, so whatever the service writes to it ends up as information
    /// traces under the ApplicationServiceMain category.
    /// </summary>
    internal sealed class ProductSupportToolForStore : TraceListener
    {
        private const string ApplicationRunPerformanceTraceName = "Application run";
        private const string ApplicationInitializationPerformanceTraceName = "Application initialization";
        private const string ApplicationServiceStartupPerformanceTraceName = "Application service startup";
        private const string OmsiConnectivityInitializationPerformanceTraceName = "OMSI connectivity initialization";
        private const string FuseConnectivityInitializationPerformanceTraceName = "Fuse connectivity initialization";
        private const string FrameworkPlugInsInitializationPerformanceTraceName = "Framework plug-ins initialization";
        private const string FeatureHostInitializationPerformanceTraceName = "Feature host initialization";
        private const string FeaturesInitializationPerformanceTraceName = "FeatureManager initialization";
        private const string PlugInManagerInitializationPerformanceTraceName = "Plug-in manager initialization";
        private const string PlugInDiscoveryPerformanceTraceName = "Plug-in discovery";
        private const string ProductConfigurationLoadPerformanceTraceName = "Product configuration load";
        private const string ApplicationUiInitializationPerformanceTraceName = "Application UI initialization";
        private const string ApplicationDisposalPerformanceTraceName = "Application disposal";

        /// <summary>
        /// Assigns the default system helper before any static member is used. SystemHelper has a
        /// public setter, so a different ISystemHelper can replace it before Run. RunInternal reads
        /// it for the Papi path registry lookup and hands it to FeatureSupportOverridesReader.
        /// </summary>
        static ProductSupportToolForStore()
        {
            SystemHelper = new SystemHelper();
        }

        public ProductSupportToolForStore()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
                                                   {
                                                   };
        }

        public static ISystemHelper SystemHelper { get; set; }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, and the attribute only
        /// takes effect on the entry point.
        /// </summary>
        [STAThread]
        public static int Main()
        {
            ProductSupportToolForStore instance = new ProductSupportToolForStore();
            // The result is 0 when RunInternal returns normally. Any exception thrown during
            // startup or by the message loop leaves Main instead, after RunInternal's finally
            // block has run.
            int exitCode = instance.Run();

            return exitCode;
        }

        /// <summary>
        /// Both overloads go to the same information trace. Text written without a line ending
        /// therefore still becomes its own trace entry and is not joined with the text that
        /// follows.
        /// </summary>
        public override void Write(string message)
        {
            Tracer<ApplicationServiceMain>.WriteInformation(message);
        }

        public override void WriteLine(string message)
        {
            Tracer<ApplicationServiceMain>.WriteInformation(message);
        }

        /// <summary>
        /// The runtime calls this for exceptions that no handler caught. Because ThrowException
        /// mode is set below, exceptions on the UI thread also end up here. The dialog is modal, so
        /// the error trace is only written after the user closes it.
        /// </summary>
        private static void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            using (ExceptionDialog exceptionDialog = new ExceptionDialog((Exception)args.ExceptionObject))
            {
                exceptionDialog.ShowDialog();
            }

            Tracer<ProductSupportToolForStore>.WriteError((Exception)args.ExceptionObject, "Application is being terminated due to unhandled exception.");
        }

        /// <summary>
        /// Writes the full name of each assembly the domain loads, from the moment Run subscribes
        /// this handler.
        /// </summary>
        private static void HandleCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Tracer<ProductSupportToolForStore>.WriteInformation("Assembly '{0}' has been loaded.", args.LoadedAssembly.FullName);
        }

        private int Run()
        {
            Tracer<ProductSupportToolForStore>.WriteInformation("Initializing application.");

            // Subscribed before RunInternal is called, so failures anywhere in startup, including
            // the diagnostic log setup, reach the exception dialog.
            AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;
            AppDomain.CurrentDomain.AssemblyLoad += HandleCurrentDomainAssemblyLoad;

            return RunInternal();
        }

        /// <summary>
        /// Keeping this body in its own non-inlined method means the JIT compiles it only when Run
        /// calls it, after the handlers are attached. Assemblies needed by the types used here are
        /// therefore loaded after that point, so they appear in the load log, and a failure to load
        /// one reaches the unhandled-exception handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int RunInternal()
        {
            Tracer<ProductSupportToolForStore>.WriteInformation("Retrieving application information.");

            // Describes the entry assembly. The same object later feeds preferences, OmsiLoader,
            // product configuration, the download manager, crash file handling and the plug-in
            // manager.
            ApplicationInfo applicationInfo = ApplicationInfo.FromAssembly(Assembly.GetEntryAssembly());

            Tracer<ProductSupportToolForStore>.WriteInformation("Application information have been retrieved.");
            Tracer<ProductSupportToolForStore>.WriteInformation("Application is '{0}', version {1}, startup path '{2}'.", applicationInfo.ApplicationDisplayName, applicationInfo.ApplicationVersion, applicationInfo.ApplicationAssemblyFilePath);

            // Both calls must run before any window is created, which is why they come ahead of
            // the splash screen.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ThrowException makes exceptions raised on the UI thread propagate out of
            // Application.Run rather than having Windows Forms show its own error dialog. They
            // then pass through the finally block below and reach
            // HandleCurrentDomainUnhandledException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            // Mono raises ThreadException whatever the mode; rethrowing with the stack kept sends the
            // exception on to HandleCurrentDomainUnhandledException. On Windows it is never raised here.
            Application.ThreadException += (sender, e) => ExceptionDispatchInfo.Capture(e.Exception).Throw();

            // Declared outside the try so the finally block can release whatever was built. Each
            // local stays null until its constructor succeeds, and the null checks there skip the
            // ones never created.
            ApplicationServiceMain applicationService = null;
            OmsiLoader omsiLoader = null;
            ConnectionManager connectionManager = null;
            AdaptationTypeExaminer adaptationTypeExaminer = null;
            IRefurbishLoggerWrapper refurbishLoggerWrapper = null;

            try
            {
                // Preferences are read first because the diagnostic log, proxy choice and network
                // mode below all depend on them.
                IPreferences preferences = new Preferences.Preferences(applicationInfo);
                IPreferencesAccessor preferencesAccessor = preferences.GetApplicationPreferenceAccessor();

                // When the preference is false, no diagnostic writer is registered with either
                // trace manager and the Wezen diagnostic logs are never enabled.
                bool diagnosticLogEnabled = preferencesAccessor.Read<bool>(Resources.Preferences_DiagnosticLogEnabled);
                if (diagnosticLogEnabled)
                {
                    string diagnosticLogPath = preferencesAccessor.Read<string>(Resources.Preferences_DiagnosticLogPath);
                    // Only the literal token $(CommonApplicationData) is expanded. For example,
                    // $(CommonApplicationData)\Logs becomes C:\ProgramData\Logs on a typical
                    // Windows install, while any other text is kept as written.
                    diagnosticLogPath = diagnosticLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    DiagnosticsDiagnosticLogTextWriter diagnosticLogTextWriter = new DiagnosticsDiagnosticLogTextWriter(diagnosticLogPath, Resources.ApplicationName);
                    // A single writer instance serves both trace managers, the second one through
                    // TraceWriterAdapter, so both tracing systems write to the same log at the
                    // same path.
                    DiagnosticsTraceManager.Instance.RegisterDiagnosticTraceWriter(diagnosticLogTextWriter);
                    WezenDiagnosticsTraceManager.Instance.RegisterDiagnosticTraceWriter(new TraceWriterAdapter(diagnosticLogTextWriter));
                    // The Wezen trace manager only writes diagnostic logs after this explicit
                    // call; registering the writer alone is not enough.
                    WezenDiagnosticsTraceManager.Instance.EnableDiagnosticLogs();
                }

                // Started before the slow phases so the user sees progress. Each later SetMessage
                // names the current phase, and the main form's Load handler closes the splash
                // screen.
                SplashScreenHelper splashScreen = new SplashScreenHelper();
                splashScreen.Start();
                splashScreen.SetMessage(Resources.SplashScreenNasMessage);

                Tracer<ProductSupportToolForStore>.WriteInformation("Starting application service.");

#pragma warning disable 612
                applicationService = new ApplicationServiceMain();
#pragma warning restore 612
                // Passes this instance as the service's TraceListener, so the service's output
                // flows into Write and WriteLine above.
                applicationService.Start(this);

                // The loader receives the running service and the application's name, version and
                // company before OmsiConnectivity is given the loader and initialized.
                omsiLoader = new OmsiLoader();
                omsiLoader.SetApplicationService(applicationService);
                omsiLoader.SetApplicationInfo(applicationInfo.ApplicationName, applicationInfo.ApplicationVersion, applicationInfo.CompanyName);

                Tracer<ProductSupportToolForStore>.WriteInformation("Application service has started.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing OMSI connectivity.");
                splashScreen.SetMessage(Resources.SplashScreenOmsiMessage);

                OmsiConnectivity omsiConnectivity = new OmsiConnectivity();
                omsiConnectivity.SetOmsiLoader(omsiLoader);
                // Must follow SetOmsiLoader, because the connectivity is initialized with the
                // loader that was just configured.
                omsiConnectivity.Initialize();

                Tracer<ProductSupportToolForStore>.WriteInformation("OMSI connectivity has finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing Fuse connectivity.");
                splashScreen.SetMessage(Resources.SplashScreenFuseMessage);

                FuseConnectivity fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();

                Tracer<ProductSupportToolForStore>.WriteInformation("Fuse connectivity has finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing framework plug-ins.");
                splashScreen.SetMessage(Resources.SplashScreenFrameworkMessage);

                PlugInManager plugInManager = new PlugInManager();

                connectionManager = new ConnectionManager();
                // Both connectivity layers are handed to the manager only after each has finished
                // its own initialization.
                connectionManager.Initialize(new List<IConnectivity>
                                                 {
                                                     omsiConnectivity,
                                                     fuseConnectivity
                                                 });

                // The FiRe channel is fixed in code. Only the proxy used with it comes from
                // preferences.
                FiReAccessChannel fiReAccessChannel = new FiReAccessChannel(
                    "TeltaLor External",
                    "https://www.fire-service.example/teltalor/get_params.do?application_id=2",
                    string.Empty,
                    "https://www.fire-service.example/teltalor/TeltaLor",
                    string.Empty,
                    string.Empty,
                    false);

                SelectedProxy selectedProxy = new SelectedProxy();

                // A ProxyType value outside these three cases leaves selectedProxy.Proxy as
                // SelectedProxy's constructor set it.
                ProxyType proxyType = preferencesAccessor.Read<ProxyType>(Resources.Preferences_ProxyType);
                switch (proxyType)
                {
                    case ProxyType.Manual:
                        {
                            string proxyAddress = preferencesAccessor.Read<string>(Resources.Preferences_ProxyAddress);
                            int proxyPort = preferencesAccessor.Read<int>(Resources.Preferences_ProxyPort);
                            string proxyUserName = preferencesAccessor.Read<string>(Resources.Preferences_ProxyUserName);
                            string proxyPassword = preferencesAccessor.Read<string>(Resources.Preferences_ProxyPassword);
                            // Address, port, user name and password are passed on exactly as
                            // stored in preferences.
                            selectedProxy.Proxy = new ManualProxy(proxyAddress, proxyPort, proxyUserName, proxyPassword);
                            break;
                        }
                    case ProxyType.NoProxy:
                        {
                            selectedProxy.Proxy = Proxies.None;
                            break;
                        }
                    case ProxyType.SystemProxy:
                        {
                            selectedProxy.Proxy = Proxies.System;
                            break;
                        }
                }

                // The configuration takes the proxy chosen above, together with an empty
                // credential. SelectedProxy and FireManager are later also given to
                // PreferencesWorkflow and registered as plug-ins.
                FiReManagerConfiguration fiReManagerConfiguration = new FiReManagerConfiguration(fiReAccessChannel, Credential.Empty, selectedProxy.Proxy);
                FiReManager fireManager = new FiReManager();
                fireManager.SetConfiguration(fiReManagerConfiguration);

                // ProductConfiguration, SelectedConnection and SelectedProduct form a chain.
                // SelectedConnection wraps the connection manager, and SelectedProduct depends on
                // both the connection and the configuration.
                ProductConfiguration productConfiguration = new ProductConfiguration(applicationInfo);

                SelectedConnection selectedConnection = new SelectedConnection(connectionManager);

                SelectedProduct selectedProduct = new SelectedProduct(selectedConnection, productConfiguration);

                ActionReporting actionReporting = new ActionReporting();

                FakeFireReporting fakeFireReporting = new FakeFireReporting();

                Tracer<ProductSupportToolForStore>.WriteInformation("Loading product configuration.");

                splashScreen.SetMessage(Resources.SplashScreenProductConfigurationMessage);

                // Supported products are loaded before SelectedProduct.Initialize, so the selected
                // product starts against a filled configuration.
                productConfiguration.LoadSupportedProducts();

                selectedProduct.Initialize();

                Tracer<ProductSupportToolForStore>.WriteInformation("Product configuration has finished loading.");

                LocalDataPackageAccess localDataPackageAccess = new LocalDataPackageAccess();
                DataPackage dataPackage = new DataPackage();

                FeatureLayout featureLayout = new FeatureLayout();

                // Registers ConnectivityMediaConstraintReader's TryRead as a feature support
                // extension reader of the product configuration.
                productConfiguration.AddFeatureSupportExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);

                DownloadManager downloadManager = new DownloadManager(fireManager, applicationInfo);

                // Both are kept in outer locals because the finally block disposes them.
                adaptationTypeExaminer = new AdaptationTypeExaminer();
                refurbishLoggerWrapper = new RefurbishLoggerWrapper();

                OmsiConnection omsiConnection = new OmsiConnection(selectedConnection);
                PapiConnection papiConnection = new PapiConnection(selectedConnection);
                // The Papi connection and, just below, the Wezen connection each receive a
                // callback from AdaptationTypeExaminer. Through these callbacks the examiner takes
                // part in both connections.
                papiConnection.Initialize(adaptationTypeExaminer.PapiProductConnected);

                WezenConnection wezenConnection = new WezenConnection(selectedConnection, adaptationTypeExaminer.WezenProductConnected);

                Omsi omsi = new Omsi(omsiConnection, omsiLoader);
                omsi.SetConnectivity(omsiConnectivity);
                omsi.Initialize();

                Papi papi = new Papi(papiConnection, dataPackage);
                // The Papi location is read from the registry through SystemHelper, so replacing
                // SystemHelper also changes where this value comes from.
                papi.Initialize(SystemHelper.GetRegistryValue("Software\\Nokia\\NokiaTeltaLor\\Product Support Tool For Store", "PapiPath"));

                ProductAdaptation.Wezen wezen = new ProductAdaptation.Wezen(wezenConnection, dataPackage);
                wezen.SetConnectivity(fuseConnectivity);
                wezen.Initialize();

                PapiProductModeManager productModeManager = new PapiProductModeManager(papi);

                ApplicationNetworkMode applicationNetworkMode = new ApplicationNetworkMode();
                bool networkMode = preferencesAccessor.Read<bool>(Resources.Preferences_NetworkMode);
                // Online mode is only switched on when the preference is true; otherwise
                // ApplicationNetworkMode keeps its initial state.
                if (networkMode)
                {
                    applicationNetworkMode.SetOnlineMode(true);
                }

                IProductInformationReader papiProductInformationReader = new PapiProductInformationReader(papi);
                IProductInformationReader wezenProductInformationReader = new WezenProductInformationReader(wezen);

                ISoftwareVersionComparer papiSoftwareVersionComparer = new PapiSoftwareVersionComparer(papi);
                ISoftwareVersionComparer wezenSoftwareVersionComparer = new WezenSoftwareVersionComparer();

                ISoftwareVersionNormalizer papiSoftwareVersionNormalizer = new PapiSoftwareVersionNormalizer(papi);
                ISoftwareVersionNormalizer wezenSoftwareVersionNormalizer = new WezenSoftwareVersionNormalizer();

                // Each reader, comparer and normalizer is registered under the same key, "PAPI" or
                // "Wezen". A lookup by adaptation name therefore finds a matching set of three, so
                // a new adaptation needs all three added under one key.
                ProductInformation productInformation = new ProductInformation(selectedProduct, productConfiguration);
                productInformation.AddReader("PAPI", papiProductInformationReader);
                productInformation.AddReader("Wezen", wezenProductInformationReader);
                productInformation.AddComparer("PAPI", papiSoftwareVersionComparer);
                productInformation.AddComparer("Wezen", wezenSoftwareVersionComparer);
                productInformation.AddNormalizer("PAPI", papiSoftwareVersionNormalizer);
                productInformation.AddNormalizer("Wezen", wezenSoftwareVersionNormalizer);

                // Data package selection, software status and download all share the same
                // DataPackage, ApplicationNetworkMode and product information objects built above.
                DataPackageSelection dataPackageSelection = new DataPackageSelection(selectedConnection, productInformation, downloadManager, localDataPackageAccess, preferences, dataPackage, applicationNetworkMode);
                ProductSoftwareStatus productSoftwareStatus = new ProductSoftwareStatus(dataPackage, productInformation, selectedConnection);
                DataPackageDownload dataPackageDownload = new DataPackageDownload(downloadManager, applicationNetworkMode, preferences, fireManager, applicationInfo);

                // Crash file handling gets the SelectedProxy holder itself rather than a copy of
                // its current Proxy value.
                CrashFilesManager crashFilesManager = new CrashFilesManager(papi, preferences, applicationInfo, selectedProxy);

                Tracer<ProductSupportToolForStore>.WriteInformation("Framework plug-ins have finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing feature host.");
                splashScreen.SetMessage(Resources.SplashScreenDiscoverPluginMessage);

                FeatureHost featureHost = new FeatureHost(plugInManager, productConfiguration, selectedProduct, selectedConnection);

                Tracer<ProductSupportToolForStore>.WriteInformation("Feature host have finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing plug-in manager.");
                
                // Crash file workflow and preferences workflow are built from objects created
                // above, the crash files manager and the proxy holder among them.
                CrashFilesWorkflow crashFilesWorkflow = new CrashFilesWorkflow(papiConnection, applicationNetworkMode, crashFilesManager);
                PreferencesWorkflow preferencesWorkflow = new PreferencesWorkflow(preferences, selectedProxy, fireManager);

                // Every framework object is registered before the scan below. The manager also
                // registers itself alongside the others.
                plugInManager.AddPlugIn(applicationInfo);
                plugInManager.AddPlugIn(dataPackageSelection);
                plugInManager.AddPlugIn(productSoftwareStatus);
                plugInManager.AddPlugIn(dataPackageDownload);
                plugInManager.AddPlugIn(crashFilesWorkflow);
                plugInManager.AddPlugIn(crashFilesManager);
                plugInManager.AddPlugIn(featureHost);
                plugInManager.AddPlugIn(plugInManager);
                plugInManager.AddPlugIn(connectionManager);
                plugInManager.AddPlugIn(selectedConnection);
                plugInManager.AddPlugIn(selectedProduct);
                plugInManager.AddPlugIn(actionReporting);
                plugInManager.AddPlugIn(fakeFireReporting);
                plugInManager.AddPlugIn(preferences);
                plugInManager.AddPlugIn(localDataPackageAccess);
                plugInManager.AddPlugIn(dataPackage);
                plugInManager.AddPlugIn(productConfiguration);
                plugInManager.AddPlugIn(omsiConnection);
                plugInManager.AddPlugIn(papiConnection);
                plugInManager.AddPlugIn(wezenConnection);
                plugInManager.AddPlugIn(wezen);
                plugInManager.AddPlugIn(productModeManager);
                plugInManager.AddPlugIn(applicationNetworkMode);
                plugInManager.AddPlugIn(fireManager);
                plugInManager.AddPlugIn(downloadManager);
                plugInManager.AddPlugIn(omsiLoader);
                plugInManager.AddPlugIn(omsi);
                plugInManager.AddPlugIn(papi);
                plugInManager.AddPlugIn(selectedProxy);
                plugInManager.AddPlugIn(preferencesWorkflow);
                plugInManager.AddPlugIn(refurbishLoggerWrapper);
                plugInManager.AddPlugIn(featureLayout);

                splashScreen.SetMessage(Resources.SplashScreenDiscoverPluginMessage);

                Tracer<ProductSupportToolForStore>.WriteInformation("Discovering plug-ins.");

                ((IRDInteropServices)plugInManager).Invoke(manager =>
                                        {
                                            // The scan path is set before Scan runs. It is the
                                            // PlugIns folder next to the executable, so an
                                            // application in C:\App scans C:\App\PlugIns. Both
                                            // steps run through the manager's
                                            // IRDInteropServices.Invoke.
                                            manager.PlugInScanPath = Path.Combine(applicationInfo.ApplicationAssemblyDirectoryPath, "PlugIns");
                                            manager.Scan();
                                        });

                Tracer<ProductSupportToolForStore>.WriteInformation("Plug-ins have finished being discovered.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Plug-in manager has finished initializing.");

                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing features.");

                // Runs only after the plug-in scan has finished.
                featureHost.Initialize();

                // Overrides are applied to the feature host after it has been initialized. The
                // reader uses SystemHelper and the application information.
                FeatureSupportOverridesReader featureSupportOverridesReader = new FeatureSupportOverridesReader(SystemHelper, applicationInfo);
                featureSupportOverridesReader.Read(featureHost);

                Tracer<ProductSupportToolForStore>.WriteInformation("Features have finished initializing.");
                splashScreen.SetMessage(Resources.SplashScreenSharedPluginMessage);

                Tracer<ProductSupportToolForStore>.WriteInformation("Initializing application UI.");

                // The data package tab is added before the log tab, and the editor model keeps
                // them in that order.
                DataPackagePreferencesView dataPackagePreferencesView = new DataPackagePreferencesView(preferences, Resources.DataPackagePreferences);
                LogPreferencesView logPreferencesView = new LogPreferencesView(preferences, Resources.LogPreferences);

                IPreferencesEditorModel preferencesEditorModel = new PreferencesEditorModel();
                preferencesEditorModel.AddPreferencesTab(dataPackagePreferencesView);
                preferencesEditorModel.AddPreferencesTab(logPreferencesView);

                splashScreen.SetMessage(Resources.SplashScreenUiMessage);

                ProductSupportToolForStoreMainFormModel productSupportToolForStoreMainFormModel = new ProductSupportToolForStoreMainFormModel(productConfiguration, featureLayout, featureHost, selectedProduct, applicationNetworkMode, preferences);
                // The view receives nearly every object built above. FeatureHost is passed twice,
                // filling two separate parameters.
                ProductSupportToolForStoreMainFormView productSupportToolForStoreMainFormView = new ProductSupportToolForStoreMainFormView(productSupportToolForStoreMainFormModel,
                                                                                                                                            plugInManager,
                                                                                                                                            connectionManager,
                                                                                                                                            selectedConnection,
                                                                                                                                            actionReporting,
                                                                                                                                            preferences,
                                                                                                                                            localDataPackageAccess,
                                                                                                                                            dataPackage,
                                                                                                                                            productConfiguration,
                                                                                                                                            selectedProduct,
                                                                                                                                            featureLayout,
                                                                                                                                            featureHost,
                                                                                                                                            featureHost,
                                                                                                                                            omsi,
                                                                                                                                            papi,
                                                                                                                                            wezen,
                                                                                                                                            omsiConnection,
                                                                                                                                            papiConnection,
                                                                                                                                            wezenConnection,
                                                                                                                                            productInformation,
                                                                                                                                            productModeManager,
                                                                                                                                            applicationNetworkMode,
                                                                                                                                            downloadManager,
                                                                                                                                            fireManager,
                                                                                                                                            preferencesEditorModel,
                                                                                                                                            dataPackageSelection,
                                                                                                                                            productSoftwareStatus,
                                                                                                                                            applicationInfo);
                // The view is initialized before Application.Run shows it.
                productSupportToolForStoreMainFormView.Initialize();

                Tracer<ProductSupportToolForStore>.WriteInformation("Application UI has finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished initializing.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Displaying application UI.");

                // Attached before Application.Run, so it fires on the main form's first load. The
                // splash screen stays up until then, and the form is activated so it comes to the
                // front when the splash closes.
                productSupportToolForStoreMainFormView.Load += (sender, args) =>
                {
                    Form form = (Form)sender;
                    form.Activate();
                    splashScreen.Close();
                };

                // Blocks on the message loop until the main form closes.
                Application.Run(productSupportToolForStoreMainFormView);

                Tracer<ProductSupportToolForStore>.WriteInformation("Application UI has finished displaying.");
                Tracer<ProductSupportToolForStore>.WriteInformation("Disposing the application.");
            }
            finally
            {
                // The connection manager, OmsiLoader and application service are released in the
                // reverse of the order they were created. The refurbish logger wrapper and the
                // adaptation type examiner are released after them.
                if (connectionManager != null)
                {
                    connectionManager.Dispose();
                }

                if (omsiLoader != null)
                {
                    omsiLoader.Dispose();
                }

                if (applicationService != null)
                {
                    // The service is stopped before it is disposed.
                    applicationService.Stop();
                    applicationService.Dispose();
                }

                if (refurbishLoggerWrapper != null)
                {
                    refurbishLoggerWrapper.Dispose();
                }

                if (adaptationTypeExaminer != null)
                {
                    adaptationTypeExaminer.Dispose();
                }
            }

            // These traces and the zero return are reached only when startup and the message loop
            // finish without an exception.
            Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished disposing.");
            Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished running.");

            return 0;
        }
    }
}
