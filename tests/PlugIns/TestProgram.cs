/*
 * Sets up a program the way the application joins its parts. A temporary application folder holds
 * SupportedProducts.xml and a copy of this test assembly, and the plug-in scan finds the three
 * feature classes below in that copy. The configuration must load before
 * SelectedProduct.Initialize. The selected connection and product are added as plug-ins before the
 * scan, so feature constructors can receive them. FeatureHost is initialized last, once the
 * features are known. Dispose closes the connection manager and then deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.PlugIns;
using Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.Tests.Framework;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    /// <summary>
    /// Each test in a new program joined as the start joins it: RM-8001 (Wezen, taking every phone)
    /// supports the features Usb over USB and Any, RM-8002 (PAPI, not added) none.
    /// </summary>
    public abstract class TestProgram : IDisposable
    {
        protected readonly IApplicationInfo Info = new TestApplicationInfo();
        protected readonly PlugInManager PlugInManager = new PlugInManager();
        protected readonly ConnectionManager ConnectionManager = new ConnectionManager();
        protected readonly SelectedConnection SelectedConnection;
        protected readonly ProductConfiguration ProductConfiguration;
        protected readonly SelectedProduct SelectedProduct;
        protected readonly Preferences.Preferences Preferences;
        protected readonly ProductInformation ProductInformation;
        protected readonly FeatureHost FeatureHost;

        protected TestProgram()
        {
            string folder = this.Info.ApplicationAssemblyDirectoryPath;
            // RM-8001 lists Usb, limited to the USB medium, and Any; RM-8002 uses PAPI and lists
            // no features.
            File.WriteAllText(Path.Combine(folder, "SupportedProducts.xml"), "<products><product type='RM-8001' adaptation='Wezen'><feature name='Usb'><connectivityMedia>USB</connectivityMedia></feature><feature name='Any'/></product><product type='RM-8002' adaptation='PAPI'/></products>");
            // The scan below finds the feature classes in this copy of the test assembly.
            File.Copy(typeof(TestProgram).Assembly.Location, Path.Combine(folder, "TestPlugIns.dll"));
            var fuse = new FuseConnectivity();
            fuse.LoadFuse();
            this.ConnectionManager.Initialize(new List<IConnectivity> { fuse });
            this.SelectedConnection = new SelectedConnection(this.ConnectionManager);
            this.ProductConfiguration = new ProductConfiguration(this.Info);
            this.SelectedProduct = new SelectedProduct(this.SelectedConnection, this.ProductConfiguration);
            this.ProductConfiguration.LoadSupportedProducts();
            this.SelectedProduct.Initialize();
            this.ProductConfiguration.AddFeatureSupportExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);
            this.Preferences = new Preferences.Preferences(this.Info);
            // This Wezen accepts every phone, so it reads whichever phone Connect attaches.
            var wezen = new ProductAdaptation.Wezen(new WezenConnection(this.SelectedConnection, connection => true), null);
            wezen.Initialize();
            this.ProductInformation = new ProductInformation(this.SelectedProduct, this.ProductConfiguration);
            // The reader, comparer and normalizer are keyed by "Wezen", the adaptation named for
            // RM-8001, so RM-8002 gets none.
            this.ProductInformation.AddReader("Wezen", new WezenProductInformationReader(wezen));
            this.ProductInformation.AddComparer("Wezen", new WezenSoftwareVersionComparer());
            this.ProductInformation.AddNormalizer("Wezen", new WezenSoftwareVersionNormalizer());
            this.FeatureHost = new FeatureHost(this.PlugInManager, this.ProductConfiguration, this.SelectedProduct, this.SelectedConnection);
            this.PlugInManager.AddPlugIn(this.SelectedConnection);
            this.PlugInManager.AddPlugIn(this.SelectedProduct);
            this.PlugInManager.PlugInScanPath = folder;
            this.PlugInManager.Scan();
            this.FeatureHost.Initialize();
        }

        /// <summary>
        /// Attaches a phone (code 059W001, software 1.10) and selects it.
        /// </summary>
        protected void Connect(string productType)
        {
            // The file holds one phone, so Connections[0] below is that phone.
            PhonesFile.WriteElements("<phone id='1' connectivity='Fuse' media='USB' productType='" + productType + "' productCode='059W001' softwareVersion='1.10' mode='Normal'/>");
            this.SelectedConnection.Select(this.ConnectionManager.Connections[0]);
        }

        public void Dispose()
        {
            // The connection manager is disposed before the temporary folder is deleted.
            this.ConnectionManager.Dispose();
            ((IDisposable)this.Info).Dispose();
        }

        /// <summary>
        /// Found by the scan of the copied assembly.
        /// </summary>
        [Feature("Usb", "Usb")]
        public sealed class UsbFeature
        {
        }

        [Feature("Any", "Any")]
        public sealed class AnyFeature
        {
        }

        [Feature("Other", "Other")]
        public sealed class OtherFeature
        {
            /// <summary>
            /// Keeps the constructor arguments so a test can check what the plug-in manager passed
            /// in.
            /// </summary>
            public readonly object[] Arguments;

            public OtherFeature(ISelectedProduct selectedProduct, ISelectedConnection selectedConnection)
            {
                this.Arguments = new object[] { selectedProduct, selectedConnection };
            }
        }
    }
}
