/*
 * Runs the main window over the program's services and three phones, then drives its menus,
 * presenter and network mode and checks what the window and the model show. xUnit builds a new
 * instance for each test, so every test gets the phones written afresh, a newly started program
 * and its window, and Dispose releases them after the test. Most checks read private fields of the
 * window by name through StartedProgram.Field.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.TeltaLor.Applications.ProductSupportToolForStore;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.PlugIns.OmsiProductInfo;
using Nokia.TeltaLor.PlugIns.PapiProductInfo;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.PlugIns.WezenProductInfo;
using Xunit;

namespace Nokia.TeltaLor.Tests.Applications
{
    /// <summary>
    /// Tests of one xUnit collection never run in parallel; ProgramTests shares this one, as both
    /// classes rewrite the phones the connectivities read.
    /// </summary>
    [Collection("Phones")]
    public class MainWindowTests : IDisposable
    {
        private readonly StartedProgram program;

        public MainWindowTests()
        {
            // Phone 3 is the only OMSI one; phone 1 is on USB and phone 2 on FBUS, which the
            // feature checks below rely on.
            PhonesFile.WriteElements(
                "<phone id='1' connectivity='Fuse' media='USB' productId='0421 0661' productType='RM-8001' productCode='059W001'/>" +
                "<phone id='2' connectivity='Fuse' media='FBUS' productId='0421 0500' productType='RM-8002'/>" +
                "<phone id='3' connectivity='OMSI' media='USB' productType='RM-8003'/>");
            this.program = new StartedProgram(new FiReManager());
            this.program.ShowMainWindow();
        }

        [Fact]
        public void TheFeatureGetsAMenuItemAndAPanelRowAndTheFeatureManagerItsItem()
        {
            ToolStripItemCollection tools = this.program.Field<ToolStripMenuItem>("toolsToolStripMenuItem").DropDownItems;

            // No connection has been chosen yet in this test, and the feature's menu item is
            // expected to be disabled.
            Assert.False(tools["SampleFeature"].Enabled);
            Assert.Contains(tools.Cast<ToolStripItem>(), item => item.Text == "Feature Manager");
            // The exact height the panel is expected to have with the sample plug-in's single
            // feature row.
            Assert.Equal(60, this.program.Field<Panel>("featuresPanel").Height);
        }

        /// <summary>
        /// The connections come OMSI first; each phone shows its adaptation's information tab, and
        /// the feature needs USB.
        /// </summary>
        [Fact]
        public void AChosenPhoneShowsItsAdaptationsInformation()
        {
            Control.ControlCollection tab = this.program.Field<TabPage>("phoneInfoTab").Controls;
            Type[] views = { typeof(OmsiProductInfoView), typeof(WezenProductInfoView), typeof(PapiProductInfoView) };
            // Only the third connection, phone 2, is on FBUS rather than USB, so the feature is
            // expected to be unsupported there.
            bool[] featureSupported = { true, true, false };
            for (int i = 0; i < views.Length; i++)
            {
                this.program.SelectedConnection.Select(this.program.ConnectionManager.Connections[i]);
                // Exactly one control of the tab may be visible for each chosen connection, and it
                // must be of the expected view type.
                Assert.Equal(new[] { views[i] }, tab.OfType<Control>().Where(view => view.Visible).Select(view => view.GetType()));
                Assert.Equal(featureSupported[i], this.program.Field<ToolStripMenuItem>("toolsToolStripMenuItem").DropDownItems["SampleFeature"].Enabled);
            }
        }

        [Fact]
        public void TheActionReportLogVisibilityIsRemembered()
        {
            // Presenter is a non-public property of the view, read by reflection; the cast fails
            // if the view holds another presenter type.
            ProductSupportToolForStoreMainFormPresenter presenter = (ProductSupportToolForStoreMainFormPresenter)typeof(ProductSupportToolForStoreMainFormView).GetProperty("Presenter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.program.View);

            presenter.HandleActionReportLogToolStripMenuClicked(false);

            Assert.True(this.program.Field<SplitContainer>("rightAreaSplitContainer").Panel2Collapsed);
            // A new Preferences over the same Info is read, so the value must have been written
            // where any Preferences for this program reads it, not only kept in the presenter.
            Assert.False(new Preferences.Preferences(this.program.Info).GetApplicationPreferenceAccessor().Read<bool>("ShowActionReportLog"));
        }

        [Fact]
        public void WorkOfflineAndTheNetworkButtonFollowTheMode()
        {
            // The start sets the online mode from the 'Network mode' preference of the copied
            // Preferences.xml, so this expects that preference to be true.
            Assert.Equal("Network: Online", this.program.Field<ToolStripDropDownButton>("applicationNetworkModeToolStripDropDownButton").Text);

            this.program.NetworkMode.SetOnlineMode(false);

            Assert.Equal("Network: Offline", this.program.Field<ToolStripDropDownButton>("applicationNetworkModeToolStripDropDownButton").Text);
            Assert.True(this.program.Field<ToolStripMenuItem>("workOfflineToolStripMenuItem").Checked);
        }

        /// <summary>
        /// After the Open Product dialog the presenter enables Close Product from the model.
        /// </summary>
        [Fact]
        public void AnOpenedProductIsShownUntilItIsClosed()
        {
            ((ISelectedProductControl)this.program.SelectedProduct).ForceProductType("RM-8003");
            // RM-8003 is the product type of phone 3, the OMSI one.
            Assert.True(this.program.Model.IsProductForced());
            Assert.Equal("OMSI", this.program.Model.GetProductAdaptationName());

            ((IProductSupportToolForStoreMainFormView)this.program.View).SetCloseProductToolStripMenuItemEnabledProperty(this.program.Model.IsProductForced());
            this.program.Field<ToolStripMenuItem>("closeProductToolStripMenuItem").PerformClick();

            Assert.False(this.program.Model.IsProductConnected());
            // Closing must both drop the product and disable the menu item again.
            Assert.False(this.program.Field<ToolStripMenuItem>("closeProductToolStripMenuItem").Enabled);
        }

        public void Dispose()
        {
            this.program.Dispose();
        }
    }
}
