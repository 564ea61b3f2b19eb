/*
 * Builds the program's services in a fixed order over a program folder of its own, with the
 * shipped data files copied in, and keeps the main window's constructor arguments so
 * ShowMainWindow can build the window later by reflection. Tests read the public fields to drive
 * services directly, and Field to reach the window's private controls. Dispose releases the
 * window, if one was shown, then the connection manager and the application info.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.PlugIns;
using Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.TeltaLor.PlugIns.DataPackageSelection;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.FeatureLayout;
using Nokia.TeltaLor.PlugIns.PreferencesEditor;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.ProductModeManagement;
using Nokia.TeltaLor.Reporting.ActionReporting;
using Nokia.TeltaLor.Tests.Framework;

namespace Nokia.TeltaLor.Tests.Applications
{
    /// <summary>
    /// The services, and on demand the main window, joined as the start joins them, over a
    /// program folder of the test's own (the shipped data files, the sample plug-in in PlugIns,
    /// data packages in a folder of its own) and the phones of the devices file.
    /// </summary>
    internal sealed class StartedProgram : IDisposable
    {
        /// <summary>
        /// Its ApplicationAssemblyDirectoryPath is the program folder everything is copied into and
        /// scanned from; it is disposed last.
        /// </summary>
        public readonly TestApplicationInfo Info = new TestApplicationInfo();

        public readonly ConnectionManager ConnectionManager = new ConnectionManager();

        public readonly ApplicationNetworkMode NetworkMode = new ApplicationNetworkMode();

        public readonly DataPackage DataPackage = new DataPackage();

        /// <summary>
        /// Written to the DataPackagePath preference before any data package service is built.
        /// </summary>
        public readonly string DataPackageFolder;

        public readonly Preferences.Preferences Preferences;

        public readonly SelectedConnection SelectedConnection;

        public readonly SelectedProduct SelectedProduct;

        public readonly FeatureHost FeatureHost;

        public readonly DownloadManager DownloadManager;

        public readonly DataPackageSelection DataPackageSelection;

        /// <summary>
        /// Activator.CreateInstance picks the view constructor whose parameters match these
        /// arguments by position and type, so their order and count must follow that constructor;
        /// FeatureHost fills two of them.
        /// </summary>
        private readonly object[] viewServices;

        public StartedProgram(IFiReManager fiReManager)
        {
            string folder = this.Info.ApplicationAssemblyDirectoryPath;
            // Copied from the test output folder, where all three files lie side by side;
            // GetFileName drops the PlugIns part for the source path.
            foreach (string file in new[] { "Preferences.xml", "SupportedProducts.xml", "PlugIns/SamplePlugIn.dll" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                // File.Copy without overwrite throws if the target exists, so the program folder
                // must not hold these files yet.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(file)), Path.Combine(folder, file));
            }

            this.DataPackageFolder = Path.Combine(folder, "DataPackages");
            this.Preferences = new Preferences.Preferences(this.Info);
            // Preferences read for this Info afterwards are expected to find this folder.
            this.Preferences.GetApplicationPreferenceAccessor().Write("DataPackagePath", this.DataPackageFolder);

            OmsiConnectivity omsiConnectivity = new OmsiConnectivity();
            omsiConnectivity.Initialize();
            FuseConnectivity fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            PlugInManager plugInManager = new PlugInManager();
            // OMSI connectivity is listed before Fuse; MainWindowTests expects the OMSI phone as
            // the first connection.
            this.ConnectionManager.Initialize(new List<IConnectivity> { omsiConnectivity, fuseConnectivity });
            ProductConfiguration productConfiguration = new ProductConfiguration(this.Info);
            this.SelectedConnection = new SelectedConnection(this.ConnectionManager);
            this.SelectedProduct = new SelectedProduct(this.SelectedConnection, productConfiguration);
            // Supported products are loaded after SelectedProduct is built but before it is
            // initialized.
            productConfiguration.LoadSupportedProducts();
            this.SelectedProduct.Initialize();
            FeatureLayout featureLayout = new FeatureLayout();
            productConfiguration.AddFeatureSupportExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);
            this.DownloadManager = new DownloadManager(fiReManager, this.Info);
            AdaptationTypeExaminer adaptationTypeExaminer = new AdaptationTypeExaminer();
            OmsiConnection omsiConnection = new OmsiConnection(this.SelectedConnection);
            PapiConnection papiConnection = new PapiConnection(this.SelectedConnection);
            // The examiner's predicates decide which connections PAPI and Wezen take, as
            // ProgramTests checks phone by phone.
            papiConnection.Initialize(adaptationTypeExaminer.PapiProductConnected);
            WezenConnection wezenConnection = new WezenConnection(this.SelectedConnection, adaptationTypeExaminer.WezenProductConnected);
            Omsi omsi = new Omsi(omsiConnection, new OmsiLoader());
            omsi.SetConnectivity(omsiConnectivity);
            omsi.Initialize();
            Papi papi = new Papi(papiConnection, this.DataPackage);
            // The program folder exists by now, created for the copied files.
            papi.Initialize(folder);
            ProductAdaptation.Wezen wezen = new ProductAdaptation.Wezen(wezenConnection, this.DataPackage);
            wezen.SetConnectivity(fuseConnectivity);
            wezen.Initialize();
            // Online mode follows the 'Network mode' preference of the copied Preferences.xml.
            this.NetworkMode.SetOnlineMode(this.Preferences.GetApplicationPreferenceAccessor().Read<bool>("Network mode"));
            ProductInformation productInformation = new ProductInformation(this.SelectedProduct, productConfiguration);
            // Readers, comparers and normalizers are keyed by the adaptation names 'PAPI' and
            // 'Wezen'; none is added for OMSI.
            productInformation.AddReader("PAPI", new PapiProductInformationReader(papi));
            productInformation.AddReader("Wezen", new WezenProductInformationReader(wezen));
            productInformation.AddComparer("PAPI", new PapiSoftwareVersionComparer(papi));
            productInformation.AddComparer("Wezen", new WezenSoftwareVersionComparer());
            productInformation.AddNormalizer("PAPI", new PapiSoftwareVersionNormalizer(papi));
            productInformation.AddNormalizer("Wezen", new WezenSoftwareVersionNormalizer());
            LocalDataPackageAccess localDataPackageAccess = new LocalDataPackageAccess();
            this.DataPackageSelection = new DataPackageSelection(this.SelectedConnection, productInformation, this.DownloadManager, localDataPackageAccess, this.Preferences, this.DataPackage, this.NetworkMode);
            ProductSoftwareStatus productSoftwareStatus = new ProductSoftwareStatus(this.DataPackage, productInformation, this.SelectedConnection);
            this.FeatureHost = new FeatureHost(plugInManager, productConfiguration, this.SelectedProduct, this.SelectedConnection);
            // Each service is added to the plug-in manager before the plug-in scan and before
            // FeatureHost.Initialize.
            foreach (object service in new object[] { this.Info, this.SelectedConnection, this.SelectedProduct, this.Preferences, this.DataPackage, productConfiguration })
            {
                plugInManager.AddPlugIn(service);
            }

            ((IRDInteropServices)plugInManager).Invoke(manager =>
            {
                // The folder SamplePlugIn.dll was copied into.
                manager.PlugInScanPath = Path.Combine(folder, "PlugIns");
                manager.Scan();
            });
            // Runs after the scan, so the sample plug-in's feature is among those it initializes;
            // the tests expect it to be the only one.
            this.FeatureHost.Initialize();

            // Built without a system helper, unlike the model ProgramTests builds over a
            // RecordingSystem.
            this.Model = new ProductSupportToolForStoreMainFormModel(productConfiguration, featureLayout, this.FeatureHost, this.SelectedProduct, this.NetworkMode, this.Preferences);
            this.viewServices = new object[] { this.Model, plugInManager, this.ConnectionManager, this.SelectedConnection, new ActionReporting(), this.Preferences, localDataPackageAccess, this.DataPackage, productConfiguration, this.SelectedProduct, featureLayout, this.FeatureHost, this.FeatureHost, omsi, papi, wezen, omsiConnection, papiConnection, wezenConnection, productInformation, new PapiProductModeManager(papi), this.NetworkMode, this.DownloadManager, fiReManager, new PreferencesEditorModel(), this.DataPackageSelection, productSoftwareStatus, this.Info };
        }

        public ProductSupportToolForStoreMainFormModel Model { get; private set; }

        public ProductSupportToolForStoreMainFormView View { get; private set; }

        /// <summary>
        /// Builds, initializes and shows the main window over the services, as the start does.
        /// </summary>
        public void ShowMainWindow()
        {
            // The view is built only here, so tests that never call this have no window and View
            // stays null.
            this.View = (ProductSupportToolForStoreMainFormView)Activator.CreateInstance(typeof(ProductSupportToolForStoreMainFormView), this.viewServices);
            this.View.Initialize();
            this.View.Show();
        }

        /// <summary>
        /// A private field of the main window.
        /// </summary>
        public T Field<T>(string name)
        {
            // GetField returns null for an unknown name, giving a NullReferenceException; before
            // ShowMainWindow, View is null and reading the instance field throws.
            return (T)typeof(ProductSupportToolForStoreMainFormView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.View);
        }

        public void Dispose()
        {
            // View is null when ShowMainWindow was never called.
            if (this.View != null)
            {
                this.View.Dispose();
            }

            // Disposed after the view, which was built over it.
            this.ConnectionManager.Dispose();
            this.Info.Dispose();
        }
    }
}
