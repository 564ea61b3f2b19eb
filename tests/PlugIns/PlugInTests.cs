/*
 * Exercises the plug-ins of a fresh TestProgram for each test: the plug-in manager, feature host,
 * layout, selected product, product information, software status, data package selection and their
 * views. Tests attach and remove phones through PhonesFile and select them with Connect. They then
 * assert on the sequence of events recorded or on control state. The shared "Phones" collection
 * keeps these tests from running in parallel with others that write the same devices file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.PlugIns;
using Nokia.TeltaLor.PlugIns.DataPackageSelection;
using Nokia.TeltaLor.PlugIns.FeatureLayout;
using Nokia.TeltaLor.PlugIns.FeatureSelection;
using Nokia.TeltaLor.PlugIns.FeatureSupport;
using Nokia.TeltaLor.PlugIns.FirmwareDownload;
using Nokia.TeltaLor.PlugIns.OpenProduct;
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.Tests.Framework;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    [Collection("Phones")]
    public class PlugInTests : TestProgram
    {
        [Fact]
        public void PlugInManagerMakesEachFoundPlugInOnce()
        {
            // A scan of a folder that does not exist yields no plug-in types instead of failing.
            var missing = new PlugInManager { PlugInScanPath = "/missing" };
            missing.Scan();
            Assert.Empty(missing.PlugInTypes);

            // OtherFeature comes from the copy of this assembly that TestProgram scans, and its
            // constructor gets the selected product and connection added as plug-ins.
            var plugIn = (OtherFeature)this.PlugInManager.GetPlugIn(typeof(OtherFeature));

            Assert.Equal(new object[] { this.SelectedProduct, this.SelectedConnection }, plugIn.Arguments);
            // A second request returns the same instance, so each plug-in is made once.
            Assert.Same(plugIn, this.PlugInManager.GetPlugIn(typeof(OtherFeature)));
        }

        [Fact]
        public void FeatureHostFollowsProductMediumAndOverrides()
        {
            var host = this.FeatureHost;
            var events = new List<string>();
            // Each update is recorded as the name, "+" or "-" for supported, and "*" when active,
            // e.g. "Usb+*".
            host.FeatureUpdated += (sender, e) => events.Add(e.NewFeature.Name + (e.NewFeature.IsSupported ? "+" : "-") + (e.NewFeature.IsActive ? "*" : ""));
            host.ActiveFeatureImplementationChanged += (sender, e) => events.Add("active " + e.Implementation?.FeatureName);

            this.SelectedProduct.ForceProductType("RM-8001");
            this.Connect("RM-8001");
            host.SetIsActive("Usb", true);
            host.SetIsActive("Any", true);
            host.SetIsFeatureSupportOverridden("Other", true);
            PhonesFile.Write();
            this.SelectedProduct.CloseProduct();

            // Forcing RM-8001 supports Any and Usb, activating Any takes the active role from Usb,
            // and the override adds Other. Removing the phone drops only Usb, whose support needs
            // the USB medium, and closing the product clears the active feature and drops Any.
            Assert.Equal(new[] { "Any+", "Usb+", "active Usb", "Usb+*", "active Any", "Usb+", "Any+*", "Other+", "Usb-", "active ", "Any-" }, events);
        }

        [Fact]
        public void FeatureLayoutPutsUnnamedFeaturesInTheRoot()
        {
            // X names no known feature and C is not in the layout, so C is expected to land in the
            // root after A.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout.xml"), "<featureGroup name='F'><feature name='A'/><feature name='X'/><featureGroup name='G'><feature name='B'/></featureGroup></featureGroup>");
            var layout = new FeatureLayout();

            layout.Initialize(new[] { "A", "B", "C" }.Select(n => new Feature(n, n, null, true, false)).ToList(), "Layout.xml");

            IFeatureGroup root = layout.GetFeatureGroup(), group = Assert.Single(root.FeatureGroups);
            Assert.Equal(new[] { "A", "C" }, root.Features.Select(f => f.Name));
            Assert.Equal(new[] { "F", "G", "B" }, new[] { root.Name, group.Name, Assert.Single(group.Features).Name });
        }

        [Fact]
        public void SelectedProductIsForcedElseConnected()
        {
            var product = this.SelectedProduct;
            var changes = new List<string>();
            product.ProductTypeChanged += (sender, e) => changes.Add(e.ProductType);

            // RM-9 is not in SupportedProducts.xml, so no ProductTypeChanged is recorded for it.
            this.Connect("RM-9");
            this.Connect("RM-8001");
            product.ForceProductType("RM-8002");
            // Removing the phone changes nothing while RM-8002 is forced; only closing the product
            // reports null.
            PhonesFile.Write();
            Assert.True(product.IsProductTypeForced);
            product.CloseProduct();

            Assert.Equal(new[] { "RM-8001", "RM-8002", null }, changes);
        }

        [Fact]
        public void ProductInformationUsesTheProductsAdaptation()
        {
            // RM-8002 uses the PAPI adaptation, which has no reader added, so no information comes
            // back.
            this.Connect("RM-8002");
            Assert.Null(this.ProductInformation.GetProductInformation());

            this.Connect("RM-8001");

            Assert.Equal("1.10", this.ProductInformation.GetProductInformation().SoftwareVersion);
        }

        [Fact]
        public void ProductSoftwareStatusComparesByNumber()
        {
            var dataPackage = new DataPackage();
            var status = new ProductSoftwareStatus(dataPackage, this.ProductInformation, this.SelectedConnection);
            var changes = new List<string>();
            status.StatusChanged += (sender, e) => changes.Add(status.Status.ToString());

            this.Connect("RM-8001");
            // Against the phone's 1.10, "1.10.0" is equal and "1.11" is newer, while "1.9.5" is
            // older because parts compare as numbers (9 < 10), not as text.
            foreach (string version in new[] { "1.10.0", "1.11", "1.9.5" })
            {
                dataPackage.SelectedDataPackage = new DataPackageInfo(null, null, version, null, null);
            }

            // With the phone gone the status becomes NotAvailable.
            PhonesFile.Write();

            Assert.Equal(new[] { "UpToDate", "OutOfDate", "NotUpgradeable", "NotAvailable" }, changes);
        }

        [Fact]
        public void DataPackageSelectionPicksTheNewest()
        {
            var downloads = new DownloadManager(FiReServerFixture.FiReManager, this.Info);
            var selection = new DataPackageSelection(this.SelectedConnection, this.ProductInformation, downloads, new LocalDataPackageAccess(), this.Preferences, new DataPackage(), new ApplicationNetworkMode());
            var selections = new List<string>();
            // Each completion records the package version, or else the error type name, or null
            // when neither is set.
            selection.SelectionCompleted += (sender, e) => selections.Add(e.DataPackage?.SoftwareVersion ?? e.Error?.GetType().Name);
            string folder = this.Info.ApplicationAssemblyDirectoryPath;
            this.Preferences.GetApplicationPreferenceAccessor().Write("DataPackagePath", folder);
            File.WriteAllText(Path.Combine(folder, "a.vpl"), "<p productType='RM-8001' productCode='059W001' softwareVersion='1.0'/>");
            // b.vpl has the higher version but is for RM-8002, so the first selection for RM-8001
            // is "1.0" from a.vpl.
            File.WriteAllText(Path.Combine(folder, "b.vpl"), "<p productType='RM-8002' productCode='059W001' softwareVersion='9'/>");

            this.Connect("RM-8001");
            downloads.StartDownload(FiReServerFixture.FiReManager.GetPackages("RM-8001", "059W001")[0], folder);
            // The downloaded package is expected to give the second selection "1.1.0"; if it does
            // not arrive within 10 seconds the wait just ends and the final assert reports it.
            SpinWait.SpinUntil(() => selections.Count == 2, 10000);
            // A file holding only "<" makes the rescan complete with an XmlException.
            File.WriteAllText(Path.Combine(folder, "c.vpl"), "<");
            selection.RescanDataPackages();
            PhonesFile.Write();

            Assert.Equal(new[] { "1.0", "1.1.0", "XmlException", null }, selections);
        }

        [Fact]
        public void FeatureSelectionViewFollowsFeatures()
        {
            // An empty group puts every feature in the root, and the view's controls are looked up
            // by feature name.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout.xml"), "<featureGroup/>");
            var layout = new FeatureLayout();
            layout.Initialize(this.FeatureHost.GetFeatures().Select(f => new Feature(f.Name, f.DisplayName, null, false, false)).ToList(), "Layout.xml");
            var view = new FeatureSelectionView();
            view.Initialize(this.FeatureHost, layout);
            Control any = view.Controls["Any"], usb = view.Controls["Usb"];

            this.SelectedProduct.ForceProductType("RM-8001");
            this.FeatureHost.SetIsActive("Any", true);
            // With no phone attached Usb is not supported over USB, so only Any is enabled and its
            // active colour differs from Usb's.
            Assert.Equal(new[] { true, false }, new[] { any.Enabled, usb.Enabled });
            Assert.NotEqual(usb.BackColor, any.BackColor);
            this.SelectedProduct.CloseProduct();

            // Closing the product disables Any and gives it the same colour as the inactive Usb.
            Assert.Equal(new object[] { false, usb.BackColor }, new object[] { any.Enabled, any.BackColor });
        }

        [Fact]
        public void FirmwareDownloadViewListsNothingOffline()
        {
            using (var view = new FirmwareDownloadView())
            {
                this.Connect("RM-8001");
                view.Initialize(new DownloadManager(FiReServerFixture.FiReManager, this.Info), FiReServerFixture.FiReManager, new ApplicationNetworkMode(), this.ProductInformation, this.SelectedConnection, this.Preferences, this.Info);

                view.Show();

                Assert.Empty(view.Controls.OfType<ListView>().Single().Items);
            }
        }

        [Fact]
        public void FeatureSupportViewSavesOverrides()
        {
            using (var view = new FeatureSupportView())
            {
                view.Initialize(this.FeatureHost, this.FeatureHost, this.Info);
                view.Show();
                // Item 2 is expected to be Other, the only feature not supported by RM-8001.
                view.Controls.OfType<CheckedListBox>().Single().SetItemChecked(2, true);

                view.AcceptButton.PerformClick();

                Assert.True(this.FeatureHost.GetIsFeatureSupportOverridden("Other"));
                // Accepting saves the overridden names, one per line, to features.cfg in the
                // application data folder.
                Assert.Equal(new[] { "Other" }, File.ReadAllLines(Path.Combine(ApplicationDirectories.GetApplicationDataDirectoryPath(this.Info), "features.cfg")));
            }
        }

        [Fact]
        public void OpenProductViewForcesTheChosen()
        {
            using (var view = new OpenProductView())
            {
                view.Initialize(this.ProductConfiguration, this.SelectedProduct);
                view.Show();
                // Item 1 is expected to be RM-8002, the second product in SupportedProducts.xml.
                view.Controls.OfType<ListView>().Single().Items[1].Selected = true;

                view.AcceptButton.PerformClick();

                Assert.Equal("RM-8002", this.SelectedProduct.ProductType);
            }
        }
    }
}
