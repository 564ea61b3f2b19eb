/*
 * Main window of the store product support tool: it builds its menus, panels and status strip,
 * hosts plug-in views, and acts as the passive view for two presenters. The constructor only
 * stores services. Initialize must run next: it creates the controls, initializes each hosted view
 * with the services it needs, registers the per-adaptation product info and mode selection views,
 * and finally creates the status strip presenter and the main form presenter. Clicks on menu and
 * status strip items are forwarded to one of those presenters, which call back through the view
 * interfaces. Most callbacks that touch controls first check InvokeRequired and re-run themselves
 * on the UI thread, so presenters and models may call them from worker threads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;

    using Nokia.TeltaLor.Configuration;
    using Nokia.TeltaLor.Connectivity;
    using Nokia.TeltaLor.Controls;
    using Nokia.TeltaLor.DataPackages;
    using Nokia.TeltaLor.DataPackages.DownloadManager;
    using Nokia.TeltaLor.FiRe;
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns;
    using Nokia.TeltaLor.PlugIns.ActionReportLog;
    using Nokia.TeltaLor.PlugIns.ConnectionSelection;
    using Nokia.TeltaLor.PlugIns.DataPackageSelection;
    using Nokia.TeltaLor.PlugIns.Downloads;
    using Nokia.TeltaLor.PlugIns.FeatureHost;
    using Nokia.TeltaLor.PlugIns.FeatureLayout;
    using Nokia.TeltaLor.PlugIns.FeatureSelection;
    using Nokia.TeltaLor.PlugIns.FeatureSupport;
    using Nokia.TeltaLor.PlugIns.FirmwareDownload;
    using Nokia.TeltaLor.PlugIns.OmsiProductInfo;
    using Nokia.TeltaLor.PlugIns.OpenProduct;
    using Nokia.TeltaLor.PlugIns.PapiProductInfo;
    using Nokia.TeltaLor.PlugIns.PapiProductModeSelection;
    using Nokia.TeltaLor.PlugIns.PreferencesEditor;
    using Nokia.TeltaLor.PlugIns.ProductInfo;
    using Nokia.TeltaLor.PlugIns.ProductInformation;
    using Nokia.TeltaLor.PlugIns.ProductSelection;
    using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
    using Nokia.TeltaLor.PlugIns.SupportedProducts;
    using Nokia.TeltaLor.PlugIns.Troubleshooting;
    using Nokia.TeltaLor.PlugIns.WelcomeScreen;
    using Nokia.TeltaLor.PlugIns.WezenProductInfo;
    using Nokia.TeltaLor.Preferences;
    using Nokia.TeltaLor.ProductAdaptation;
    using Nokia.TeltaLor.ProductModeManagement;
    using Nokia.TeltaLor.Reporting.ActionReporting;
    using Nokia.TeltaLor.UI.Controls;
    using Nokia.TeltaLor.UI.Controls.WarningDialog;
    using Feature = Nokia.TeltaLor.PlugIns.FeatureLayout.Feature;
    using HostFeature = Nokia.TeltaLor.PlugIns.FeatureHost.Feature;

    /// <summary>
    /// Serves as both the main form view and the status strip view. Many members are implemented
    /// explicitly, so the presenters reach them only through the interface reference.
    /// </summary>
    public class ProductSupportToolForStoreMainFormView : TeltaLorForm, IProductSupportToolForStoreMainFormView, IStatusStripView
    {
        /// <summary>
        /// Passed to the main form presenter when Initialize creates it.
        /// </summary>
        private readonly IProductSupportToolForStoreMainFormModel mainFormModel;

        private readonly IPlugInManager plugInManager;

        private readonly IConnectionManager connectionManager;

        /// <summary>
        /// Shared by the connection selection view and the firmware download view, so both work on
        /// the same selected connection object.
        /// </summary>
        private readonly ISelectedConnection selectedConnection;

        /// <summary>
        /// Shared by the action report log, the product info control and the PAPI, OMSI and Wezen
        /// information views.
        /// </summary>
        private readonly IActionReporting reporting;

        /// <summary>
        /// Shared by several hosted views and by the troubleshooting dialog.
        /// </summary>
        private readonly IPreferences preferences;

        private readonly ILocalDataPackageAccess localDataPackageAccess;

        private readonly IDataPackage dataPackage;

        /// <summary>
        /// Used by the product info control and by the supported products and open product dialogs.
        /// </summary>
        private readonly IProductConfiguration productConfiguration;

        /// <summary>
        /// Given both to the product info control and to the open product dialog.
        /// </summary>
        private readonly ISelectedProduct selectedProduct;

        private readonly IFeatureLayout featureLayout;

        /// <summary>
        /// Source of the feature list that Initialize copies into the layout. It is also given to
        /// the features control and to the feature manager dialog.
        /// </summary>
        private readonly IFeatureHost featureHost;

        private readonly IFeatureSupportOverrides featureSupportOverrides;

        private readonly IOmsi omsi;

        private readonly IPapi papi;

        private readonly IWezen wezen;

        private readonly IPapiProductModeManager productModeManager;

        private readonly IOmsiConnection omsiConnection;

        private readonly IPapiConnection papiConnection;

        private readonly IWezenConnection wezenConnection;

        private readonly IProductInformation productInformation;

        /// <summary>
        /// Shared by the firmware download view and the status strip model.
        /// </summary>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// Shared by the downloads window, the firmware download view and the status strip model.
        /// </summary>
        private readonly IDownloadManager downloadManager;

        private readonly IFiReManager fiReManager;

        /// <summary>
        /// Every view registered through AddSwitchableControl, each tagged with the product
        /// adaptation name it belongs to. UpdateSwitchableControls shows only the views whose name
        /// matches the current adaptation.
        /// </summary>
        private readonly List<SwitchablePlugIn> switchableControls = new List<SwitchablePlugIn>();

        private readonly IPreferencesEditorModel preferencesEditorModel;

        /// <summary>
        /// Created together with the form and reused for every ShowPreferences call, after
        /// Initialize has given it its model.
        /// </summary>
        private readonly PreferencesEditorView preferencesEditor = new PreferencesEditorView();

        /// <summary>
        /// Used only to build the status strip model.
        /// </summary>
        private readonly IDataPackageSelection dataPackageSelection;

        private readonly IProductSoftwareStatus productSoftwareStatus;

        private readonly IApplicationInfo applicationInfo;

        /// <summary>
        /// Created in Initialize and kept for the form's lifetime. It is shown modelessly and
        /// brought forward again on each request.
        /// </summary>
        private DownloadsView downloadsWindow;

        /// <summary>
        /// Null until near the end of Initialize. The status strip handlers and the size-change
        /// handler forward to it.
        /// </summary>
        private StatusStripPresenter statusStripPresenter;

        /// <summary>
        /// Number of items the features control has reported as added. SetFeatureControlSize turns
        /// it into a panel height of 30 pixels per item plus one.
        /// </summary>
        private int featuresCount;

        /// <summary>
        /// Created in Initialize; the same instance is shown modally on each request.
        /// </summary>
        private FirmwareDownloadView firmwareDownload;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The fields from here down are the form's controls. They are created and configured in
        /// InitializeComponent and are null before Initialize runs.
        /// </summary>
        private ConnectionSelectionView connectionSelectionControl;

        private CollapsibleSplitContainer mainSplitContainer;

        private CollapsibleSplitContainer rightAreaSplitContainer;

        private OrderableTabControl phoneInfoTabControl;

        private TabPage phoneInfoTab;

        private OrderableTabControl actionReportLogTabControl;

        private TabPage actionReportLogTab;

        private MenuStrip mainMenuStrip;

        private ToolStripMenuItem fileToolStripMenuItem;

        private ToolStripMenuItem preferencesToolStripMenuItem;

        private ToolStripMenuItem openConnectionManagementToolStripItem;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripMenuItem exitToolStripMenuItem;

        private ToolStripMenuItem viewToolStripMenuItem;

        private ToolStripMenuItem helpToolStripMenuItem;

        private ToolStripMenuItem supportedProductsToolStripMenuItem;

        private ToolStripMenuItem systemInformationToolStripMenuItem;

        private ToolStripMenuItem troubleshootingToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripMenuItem aboutApplicationToolStripMenuItem;

        private ToolStripMenuItem workOfflineToolStripMenuItem;

        private ToolStripMenuItem actionReportLogToolStripMenuItem;

        private ToolStripMenuItem checkApplicationUpdatesToolStripMenuItem;

        private FeatureSelectionView featuresControl;

        private ActionReportLogView actionReportLogControl;

        /// <summary>
        /// Docked left. It holds the connection panel at the top and the features panel at the
        /// bottom, and its height bounds how tall the features panel may grow.
        /// </summary>
        private Panel LeftPanel;

        private Panel connectionSelectionPanel;

        private TopPanelBackgroundPaintProxy connectionPanelPaintProxy;

        private Panel featuresPanel;

        private BottomPanelBackgroundPaintProxy featuresPanelPaintProxy;

        private ToolStripMenuItem openProductToolStripMenuItem;

        private ToolStripMenuItem closeProductToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        private ProductInfoView productInfoControl;

        private StatusStrip statusStrip;

        private ToolStripStatusLabel textToolStripStatusLabel;

        private ToolStripDropDownButton applicationNetworkModeToolStripDropDownButton;

        private ContextMenuStrip applicationNetworkModeContextMenuStrip;

        private ToolStripMenuItem workOfflineContextMenuItem;

        private ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// Balloon that ShowDownloadsToolTip points at the centre of the downloads status label.
        /// </summary>
        private BalloonToolTip downloadsToolTip;

        /// <summary>
        /// Once the status strip presenter enables it, this timer ticks every 5000 ms and each tick
        /// is passed back to that presenter.
        /// </summary>
        private System.Windows.Forms.Timer downloadsToolTipTimer;

        /// <summary>
        /// Holds the PAPI product mode selection view, which is shown or hidden together with the
        /// other switchable controls.
        /// </summary>
        private Panel productModeSelectionPanel;

        private WelcomeScreenView welcomeScreenControl;

        private ToolStripStatusLabel downloadsToolStripStatusLabel;

        private ToolStripDropDownButton dataPackageSelectionToolStripDropDownButton;

        private ContextMenuStrip dataPackageSelectionContextMenuStrip;

        private ToolStripMenuItem openDataPackageLocationToolStripMenuItem;

        private ToolStripMenuItem rescanDataPackagesToolStripMenuItem;

        private ToolStripMenuItem extendedInformationToolStripMenuItem;

        private ToolStripMenuItem toolsToolStripMenuItem;

        private ToolStripMenuItem downloadsToolStripMenuItem;

        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;

        /// <summary>
        /// Balloon that ShowDpSelectionToolTip points at the centre of the data package button.
        /// </summary>
        private BalloonToolTip dpSelectionToolTip;

        /// <summary>
        /// Only stores the services; no control exists yet. Initialize must therefore be called
        /// before the form is shown or any view method is used.
        /// </summary>
        [CLSCompliant(false)]
        public ProductSupportToolForStoreMainFormView(
            IProductSupportToolForStoreMainFormModel mainFormModel,
            IPlugInManager plugInManager,
            IConnectionManager connectionManager,
            ISelectedConnection selectedConnection,
            IActionReporting reporting,
            IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess,
            IDataPackage dataPackage,
            IProductConfiguration productConfiguration,
            ISelectedProduct selectedProduct,
            IFeatureLayout featureLayout,
            IFeatureHost featureHost,
            IFeatureSupportOverrides featureSupportOverrides,
            IOmsi omsi,
            IPapi papi,
            IWezen wezen,
            IOmsiConnection omsiConnection,
            IPapiConnection papiConnection,
            IWezenConnection wezenConnection,
            IProductInformation productInformation,
            IPapiProductModeManager productModeManager,
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager,
            IFiReManager fiReManager,
            IPreferencesEditorModel preferencesEditorModel,
            IDataPackageSelection dataPackageSelection,
            IProductSoftwareStatus productSoftwareStatus,
            IApplicationInfo applicationInfo)
        {
            this.mainFormModel = mainFormModel;
            this.plugInManager = plugInManager;
            this.connectionManager = connectionManager;
            this.selectedConnection = selectedConnection;
            this.reporting = reporting;
            this.preferences = preferences;
            this.localDataPackageAccess = localDataPackageAccess;
            this.dataPackage = dataPackage;
            this.productConfiguration = productConfiguration;
            this.selectedProduct = selectedProduct;
            this.featureLayout = featureLayout;
            this.featureHost = featureHost;
            this.featureSupportOverrides = featureSupportOverrides;
            this.omsi = omsi;
            this.papi = papi;
            this.wezen = wezen;
            this.omsiConnection = omsiConnection;
            this.papiConnection = papiConnection;
            this.wezenConnection = wezenConnection;
            this.productInformation = productInformation;
            this.productModeManager = productModeManager;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.fiReManager = fiReManager;
            this.preferencesEditorModel = preferencesEditorModel;
            this.dataPackageSelection = dataPackageSelection;
            this.productSoftwareStatus = productSoftwareStatus;
            this.applicationInfo = applicationInfo;
        }

        /// <summary>
        /// Delegate types used with Invoke, so that calls made from other threads can be re-run on
        /// the UI thread with their typed arguments and, where there is one, their return value.
        /// </summary>
        private delegate bool IsWorkOfflineToolStripMenuItemCheckedCallback();

        private delegate void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);

        private delegate void SetProductSoftwareStatusCallback(string softwareStatusText, Color foreColor);

        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Set as the last step of Initialize, after the status strip presenter exists. Menu
        /// handlers forward user actions to it.
        /// </summary>
        protected ProductSupportToolForStoreMainFormPresenter Presenter { get; private set; }

        /// <summary>
        /// Shows the registered views that belong to the given product adaptation and hides all
        /// others, comparing names without regard to case. Two passes are used. The first hides
        /// every non-matching view and calls Deactivate on those that were visible and support it.
        /// The second shows the matching views and calls Activate only on those that were hidden
        /// before. For example, switching from PAPI to OMSI deactivates and hides the PAPI info and
        /// mode selection views, then shows and activates the OMSI info view.
        /// </summary>
        public void UpdateSwitchableControls(string productAdaptationName)
        {
            // A call from another thread is re-run synchronously on the UI thread. The return
            // keeps the body from also running on the calling thread; the other view methods
            // follow the same pattern.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(this.UpdateSwitchableControls), new[] { productAdaptationName });
                return;
            }

            foreach (SwitchablePlugIn switchableControl in switchableControls)
            {
                string adaptationName = switchableControl.ProductAdaptationName;
                if (!string.Equals(adaptationName, productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    // Only views that were showing get Deactivate, so a view that is already
                    // hidden is not deactivated again.
                    if (switchableControl.ControlInstance.Visible)
                    {
                        var deactivatable = switchableControl.ControlInstance as IActivatable;
                        if (deactivatable != null)
                        {
                            deactivatable.Deactivate();
                        }
                    }

                    switchableControl.ControlInstance.Visible = false;
                }
            }

            foreach (SwitchablePlugIn switchableControl in switchableControls)
            {
                string adaptationName = switchableControl.ProductAdaptationName;
                if (string.Equals(adaptationName, productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    // Records whether the view was hidden, so that Activate runs only on a real
                    // hide-to-show change and a view already visible for this adaptation gets no
                    // second Activate.
                    bool activate = !switchableControl.ControlInstance.Visible;
                    switchableControl.ControlInstance.Visible = true;

                    if (activate)
                    {
                        var activatable = switchableControl.ControlInstance as IActivatable;
                        if (activatable != null)
                        {
                            activatable.Activate();
                        }
                    }

                    switchableControl.ControlInstance.Visible = true;
                }
            }
        }

        /// <summary>
        /// Order matters here. InitializeComponent creates every control the later steps use. The
        /// ItemAdded handler is hooked before the features control is initialized, so any item
        /// added during that initialization is counted. The two presenters are created last, so
        /// everything they may call back into already exists.
        /// </summary>
        public void Initialize()
        {
            this.InitializeComponent();
            this.InitializeRenderers();
            this.InitializeMainFormSize();
            this.downloadsWindow = new DownloadsView(this.downloadManager)
            {
                Icon = Properties.Resources.ApplicationIcon
            };
            this.firmwareDownload = new FirmwareDownloadView();

            // Keeps featuresCount in step with the features control and grows the features panel
            // as items arrive.
            this.featuresControl.ItemAdded += this.HandleFeaturesControlItemAdded;
            this.actionReportLogControl.Initialize(this.reporting);
            this.connectionSelectionControl.Initialize(this.connectionManager, this.selectedConnection, this.preferences);
            this.productInfoControl.Initialize(this.selectedProduct, this.productConfiguration, this.reporting);

            // The feature layout uses its own Feature type, so each host feature is copied field
            // by field into a layout feature before the layout is loaded.
            ReadOnlyCollection<HostFeature> featuresCollection = this.featureHost.GetFeatures();
            List<Feature> layoutFeatures = new List<Feature>();

            foreach (HostFeature featureItem in featuresCollection)
            {
                layoutFeatures.Add(new Feature(featureItem.Name, featureItem.DisplayName, featureItem.Icon, featureItem.IsSupported, featureItem.IsActive));
            }

            featureLayout.Initialize(layoutFeatures, "FeaturesLayout.xml");
            // The layout must be initialized before the features control, which receives it here.
            featuresControl.Initialize(featureHost, featureLayout);
            this.firmwareDownload.Initialize(this.downloadManager, this.fiReManager, this.applicationNetworkMode, this.productInformation, this.selectedConnection, this.preferences, this.applicationInfo);

            // One product information view is built per adaptation, docked to fill, and registered
            // under the adaptation names PAPI, OMSI and Wezen.
            var papiProductInfoView = new PapiProductInfoView();
            papiProductInfoView.Initialize(this.papi, this.preferences, this.reporting, this.productSoftwareStatus);
            papiProductInfoView.Dock = DockStyle.Fill;

            var omsiProductInfoView = new OmsiProductInfoView();
            omsiProductInfoView.Initialize(this.omsi, this.preferences, this.reporting);
            omsiProductInfoView.Dock = DockStyle.Fill;

            var wezenProductInfoView = new WezenProductInfoView();
            wezenProductInfoView.Initialize(this.wezen, this.preferences, this.reporting, this.productSoftwareStatus);
            wezenProductInfoView.Dock = DockStyle.Fill;

            // AddSwitchableControl hides each view, so none of them is visible until
            // UpdateSwitchableControls picks an adaptation.
            this.AddSwitchableControl(new SwitchablePlugIn("PAPI", papiProductInfoView, "phoneInfoTab"));
            this.AddSwitchableControl(new SwitchablePlugIn("OMSI", omsiProductInfoView, "phoneInfoTab"));
            this.AddSwitchableControl(new SwitchablePlugIn("Wezen", wezenProductInfoView, "phoneInfoTab"));

            // Places each registered view whose target name is the phone information tab into that
            // tab, skipping views already there. This runs before the mode selection view is
            // registered, so it only sees the three information views.
            foreach (var switchableControl in this.switchableControls)
            {
                if (this.phoneInfoTab.Name == switchableControl.TargetPanelName && !this.phoneInfoTab.Controls.Contains(switchableControl.ControlInstance))
                {
                    this.phoneInfoTab.Controls.Add(switchableControl.ControlInstance);
                }
            }

            var papiProductModeSelectionView = new PapiProductModeSelectionView();
            papiProductModeSelectionView.Initialize(this.papi, this.productModeManager);

            // The mode selection view is also registered under PAPI, so it appears together with
            // the PAPI information view. It is added to its panel directly rather than through the
            // target-name loop above.
            this.AddSwitchableControl(new SwitchablePlugIn("PAPI", papiProductModeSelectionView, "productModeSelectionPanel"));

            this.productModeSelectionPanel.Controls.Add(papiProductModeSelectionView);

            this.preferencesEditor.Initialize(this.preferencesEditorModel);

            // The status strip presenter gets this form as its IStatusStripView, plus a model over
            // network mode, downloads and data package selection.
            this.statusStripPresenter = new StatusStripPresenter(this, new StatusStripModel(this.applicationNetworkMode, this.downloadManager, this.dataPackageSelection));

            // Created last; from here on, presenter calls can reach every control and hosted view.
            this.Presenter = new ProductSupportToolForStoreMainFormPresenter(this, this.mainFormModel);
        }

        /// <summary>
        /// Sets the "Tools" menu items for the Main Form from the feature group.
        /// </summary>
        public void SetToolMainMenuItems(IFeatureGroup featureGroup, bool multiImeiInstalled)
        {
            if (InvokeRequired)
            {
                MethodInvoker methodInvokerDelegate = () => this.SetToolMainMenuItems(featureGroup, multiImeiInstalled);
                Invoke(methodInvokerDelegate);
                return;
            }

            ToolStripItemCollection toolsMenuItemCollection = this.toolsToolStripMenuItem.DropDownItems;

            // Each child group becomes its own top-level menu, built by
            // AddFeaturesFromFeatureGroup, which inserts it at index 2, after File and View. Each
            // insert pushes earlier ones to the right, so groups A then B end up as File, View, B,
            // A, Tools, Help.
            foreach (IFeatureGroup childFeatureGroup in featureGroup.FeatureGroups)
            {
                AddFeaturesFromFeatureGroup(childFeatureGroup, this.mainMenuStrip.Items);
            }

            // The separator goes to the top of the Tools menu first. Each feature is then inserted
            // at index 0 above it, so the features appear in reverse order, above the separator
            // and the fixed Downloads and Firmware Download items. Features X then Y give Y, X,
            // separator, Downloads, Firmware Download.
            toolsMenuItemCollection.Insert(0, new ToolStripSeparator());

            foreach (Feature feature in featureGroup.Features)
            {
                // The item Name carries the feature name, and HandleMenuItemClick and
                // FindItemAndUpdate identify the feature by it, while the text shows the display
                // name. Unsupported features appear disabled.
                var featureMenuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };
                featureMenuItem.Click += this.HandleMenuItemClick;
                if (feature.Icon != null)
                {
                    // Menu items take an Image, so the feature icon is converted to a bitmap.
                    featureMenuItem.Image = feature.Icon.ToBitmap();
                }

                toolsMenuItemCollection.Insert(0, featureMenuItem);
            }
        }

        /// <summary>
        /// Refreshes the menu item of one feature anywhere in the main menu, found by feature name.
        /// Nothing changes if no leaf item has that name.
        /// </summary>
        public void UpdateMenuItem(Feature feature)
        {
            if (InvokeRequired)
            {
                MethodInvoker methodInvokerDelegate = () => this.UpdateMenuItem(feature);
                Invoke(methodInvokerDelegate);
                return;
            }

            this.FindItemAndUpdate(this.mainMenuStrip.Items, feature);
        }

        /// <summary>
        /// Modal dialogs like this one are created per call, given the form's icon, and disposed by
        /// the using block once closed. These dialog methods do not check InvokeRequired, so they
        /// must be called on the UI thread.
        /// </summary>
        public void ShowFeatureManagerDialog()
        {
            using (var dialog = new FeatureSupportView())
            {
                dialog.Icon = this.Icon;
                dialog.Initialize(this.featureHost, this.featureSupportOverrides, this.applicationInfo);
                dialog.ShowDialog(this);
            }
        }

        public void ShowSupportedProductsDialog()
        {
            using (var dialog = new SupportedProductsView())
            {
                dialog.Icon = this.Icon;
                dialog.Initialize(this.productConfiguration);
                dialog.ShowDialog(this);
            }
        }

        public void ShowOpenProductDialog()
        {
            using (var dialog = new OpenProductView())
            {
                dialog.Icon = this.Icon;
                dialog.Initialize(this.productConfiguration, this.selectedProduct);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sets the property directly, without the thread check that most other view methods make.
        /// </summary>
        public void SetCloseProductToolStripMenuItemEnabledProperty(bool propertyValue)
        {
            closeProductToolStripMenuItem.Enabled = propertyValue;
        }

        public void ShowTroubleshootingDialog()
        {
            using (var dialog = new TroubleshootingView())
            {
                dialog.Icon = this.Icon;
                dialog.Initialize(this.preferences);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Empties the main content area entirely, including the welcome screen if it is there.
        /// </summary>
        public void HidePlugIn()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(HidePlugIn));
                return;
            }

            this.mainSplitContainer.Panel1.Controls.Clear();
        }

        /// <summary>
        /// Does nothing when the welcome screen is already shown. Otherwise it replaces whatever
        /// plug-in view is in the content area.
        /// </summary>
        public void ShowWelcomeScreen()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(ShowWelcomeScreen));
                return;
            }

            if (this.mainSplitContainer.Panel1.Controls.Contains(this.welcomeScreenControl))
            {
                return;
            }

            this.mainSplitContainer.Panel1.Controls.Clear();
            this.mainSplitContainer.Panel1.Controls.Add(this.welcomeScreenControl);
        }

        /// <summary>
        /// Removes only the welcome screen. Any other content stays, and the area may be left
        /// empty.
        /// </summary>
        public void HideWelcomeScreen()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(HideWelcomeScreen));
                return;
            }

            if (this.mainSplitContainer.Panel1.Controls.Contains(this.welcomeScreenControl))
            {
                this.mainSplitContainer.Panel1.Controls.Remove(this.welcomeScreenControl);
            }
        }

        /// <summary>
        /// Puts a plug-in's view into the main content area in place of whatever was there. The
        /// instance must be a Control, or InvalidOperationException is thrown. Showing the view
        /// that is already present does nothing.
        /// </summary>
        public void ShowPlugIn(object instance)
        {
            if (InvokeRequired)
            {
                // The object is wrapped in an array so that Invoke passes it as the single
                // argument instead of treating it as the argument list.
                this.Invoke(new Action<object>(ShowPlugIn), new[] { instance });
                return;
            }

            var control = instance as Control;
            if (control == null)
            {
                throw new InvalidOperationException("Cannot display feature");
            }

            if (this.mainSplitContainer.Panel1.Controls.Contains(control))
            {
                return;
            }

            control.Dock = DockStyle.Fill;

            this.mainSplitContainer.Panel1.Controls.Clear();
            this.mainSplitContainer.Panel1.Controls.Add(control);
        }

        public bool IsWorkOfflineToolStripMenuItemChecked()
        {
            // The method cannot be invoked until Main Form's handle is created.
            if (InvokeRequired)
            {
                // From another thread the check is re-run on the UI thread, and the boxed result
                // that Invoke returns is unboxed here.
                return
                    (bool)
                    this.Invoke(
                        new IsWorkOfflineToolStripMenuItemCheckedCallback(this.IsWorkOfflineToolStripMenuItemChecked));
            }

            return this.workOfflineToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Only the check mark changes; setting Checked does not raise the item's Click handler.
        /// </summary>
        public void SetWorkOfflineToolStripMenuItemChecked(bool isChecked)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.SetWorkOfflineToolStripMenuItemChecked), isChecked);
                return;
            }

            this.workOfflineToolStripMenuItem.Checked = isChecked;
        }

        /// <summary>
        /// Shows the same editor instance modally each time.
        /// </summary>
        public void ShowPreferences()
        {
            this.preferencesEditor.ShowDialog(this);
        }

        /// <summary>
        /// Hiding the log collapses the lower panel of the right area. The menu check is written
        /// only when it differs, so it stays in step when the change comes from the presenter
        /// rather than from the menu click.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.SetActionReportLogVisibility(bool showActionReportLog)
        {
            if (InvokeRequired)
            {
                // An explicit interface member can only be named through a cast to the interface,
                // hence the cast when building the delegate.
                Invoke(new Action<bool>(((IProductSupportToolForStoreMainFormView)this).SetActionReportLogVisibility), new object[] { showActionReportLog });
                return;
            }

            this.rightAreaSplitContainer.Panel2Collapsed = !showActionReportLog;

            if (this.actionReportLogToolStripMenuItem.Checked != showActionReportLog)
            {
                this.actionReportLogToolStripMenuItem.Checked = showActionReportLog;
            }
        }

        /// <summary>
        /// Reuses the view built in Initialize and shows it modally over this form.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.ShowFirmwareDownload()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    ((IProductSupportToolForStoreMainFormView)this).ShowFirmwareDownload));
                return;
            }

            this.firmwareDownload.Icon = this.Icon;
            this.firmwareDownload.ShowDialog(this);
        }

        /// <summary>
        /// Appends a new item at the end of the Tools menu on every call, so calling it twice gives
        /// two items.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.AddFeatureManagerToolItem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                   ((IProductSupportToolForStoreMainFormView)this).AddFeatureManagerToolItem));
                return;
            }

            var featureManager = new ToolStripMenuItem
            {
                Enabled = true,
                Text = Properties.Resources.ToolStripMenuItem_Text_FeatureManager
            };

            featureManager.Click += this.HandleFeatureManagerToolStripMenuItemClick;

            this.toolsToolStripMenuItem.DropDownItems.Add(featureManager);
        }

        /// <summary>
        /// Same pattern as the feature manager item; clicks go to the presenter's multi-IMEI reader
        /// handler.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.AddMultiImeiReaderToolItem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    ((IProductSupportToolForStoreMainFormView)this).AddMultiImeiReaderToolItem));
                return;
            }

            var multiImei = new ToolStripMenuItem
            {
                Enabled = true,
                Text = Properties.Resources.ToolStripItem_Text_MultiImeiReader
            };

            multiImei.Click += this.HandleMultiImeiReaderToolStripClick;

            this.toolsToolStripMenuItem.DropDownItems.Add(multiImei);
        }

        void IProductSupportToolForStoreMainFormView.ShowAboutDialog()
        {
            using (var aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Goes through the status strip dialog method, which handles the thread switch and shows a
        /// warning dialog with an OK button.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.ShowConnectionManagementNotInstalled()
        {
            ((IStatusStripView)this).ShowUserInteractionDialog(Properties.Resources.ConnectionManagementNotInstalled, Properties.Resources.ApplicationName, MessageBoxButtons.OK);
        }

        /// <summary>
        /// This method and the status strip's ShowDownloadsWindow both end in the private
        /// ShowDownloadsWindow. Inside the class, this.ShowDownloadsWindow() names that private
        /// method, not the explicit interface member.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.ShowDownloads()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IProductSupportToolForStoreMainFormView)this).ShowDownloads));
                return;
            }

            this.ShowDownloadsWindow();
        }

        void IStatusStripView.ShowDownloadsWindow()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).ShowDownloadsWindow));
                return;
            }

            this.ShowDownloadsWindow();
        }

        /// <summary>
        /// Shows a modal warning dialog with the application icon and returns the button that was
        /// pressed. From other threads the result comes back through Invoke as an object and is
        /// cast.
        /// </summary>
        DialogResult IStatusStripView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                return
                    (DialogResult)
                    Invoke(
                        new ShowUserInteractionDialogCallback(((IStatusStripView)this).ShowUserInteractionDialog),
                        new object[] { message, title, buttons });
            }

            using (
                var dialog = new WarningDialog(message, title, buttons, Properties.Resources.ApplicationIcon))
            {
                return dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Points the balloon at the centre of the downloads label, in status strip coordinates.
        /// For bounds X 542, Y 2, width 139 and height 17, the point is (542 + 69, 2 + 8) = (611,
        /// 10), with each half rounded down by integer division.
        /// </summary>
        void IStatusStripView.ShowDownloadsToolTip(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(((IStatusStripView)this).ShowDownloadsToolTip), message);
                return;
            }

            this.downloadsToolTip.Text = message;
            Point position =
                new Point(
                    this.downloadsToolStripStatusLabel.Bounds.X +
                    (this.downloadsToolStripStatusLabel.Bounds.Width / 2),
                    this.downloadsToolStripStatusLabel.Bounds.Y +
                    (this.downloadsToolStripStatusLabel.Bounds.Height / 2));
            this.downloadsToolTip.Show(this.statusStrip, position);
        }

        void IStatusStripView.HideDownloadsToolTip()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).HideDownloadsToolTip));
                return;
            }

            this.downloadsToolTip.Hide();
        }

        /// <summary>
        /// Uses the same centring as the downloads tooltip, based on the data package button's
        /// bounds.
        /// </summary>
        void IStatusStripView.ShowDpSelectionToolTip(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(((IStatusStripView)this).ShowDpSelectionToolTip), message);
                return;
            }

            this.dpSelectionToolTip.Text = message;
            Point position =
                new Point(
                    this.dataPackageSelectionToolStripDropDownButton.Bounds.X +
                    (this.dataPackageSelectionToolStripDropDownButton.Bounds.Width / 2),
                    this.dataPackageSelectionToolStripDropDownButton.Bounds.Y +
                    (this.dataPackageSelectionToolStripDropDownButton.Bounds.Height / 2));
            this.dpSelectionToolTip.Show(this.statusStrip, position);
        }

        void IStatusStripView.HideDpSelectionToolTip()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).HideDpSelectionToolTip));
                return;
            }

            this.dpSelectionToolTip.Hide();
        }

        /// <summary>
        /// While enabled, the timer ticks every 5000 ms, and each tick goes to the status strip
        /// presenter.
        /// </summary>
        void IStatusStripView.SetIsDownloadsToolTipTimerEnabled(bool isEnabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(((IStatusStripView)this).SetIsDownloadsToolTipTimerEnabled), isEnabled);
                return;
            }

            this.downloadsToolTipTimer.Enabled = isEnabled;
        }

        void IStatusStripView.SetDownloadsStatusLabelText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(((IStatusStripView)this).SetDownloadsStatusLabelText), text);
                return;
            }

            this.downloadsToolStripStatusLabel.Text = text;
        }

        /// <summary>
        /// The data package button shows one of four images: busy, selected, not available or
        /// error. Each setter replaces whichever image was set before.
        /// </summary>
        void IStatusStripView.SetDataPackageSelectionBusyAnimation()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionBusyAnimation));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.BusyAnimation;
        }

        void IStatusStripView.SetDataPackageSelectedImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectedImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageSelected;
        }

        void IStatusStripView.SetDataPackageNotAvailableImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageNotAvailableImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageNotAvailable;
        }

        void IStatusStripView.SetDataPackageSelectionErrorImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionErrorImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageSelectionError;
        }

        void IStatusStripView.SetOpenDataPackageLocationMenuItemEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IStatusStripView)this).SetOpenDataPackageLocationMenuItemEnabled), enabled);
                return;
            }

            this.openDataPackageLocationToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// The package information becomes the button's hover text. AutoToolTip is off on this
        /// button, so the text is used exactly as set.
        /// </summary>
        void IStatusStripView.SetDataPackageInfo(string dataPackageInfo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(((IStatusStripView)this).SetDataPackageInfo), dataPackageInfo);
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.ToolTipText = dataPackageInfo;
        }

        /// <summary>
        /// Disabling the drop-down menu blocks all three data package actions at once.
        /// </summary>
        void IStatusStripView.SetDataPackageSelectionContextMenuEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IStatusStripView)this).SetDataPackageSelectionContextMenuEnabled), enabled);
                return;
            }

            this.dataPackageSelectionContextMenuStrip.Enabled = enabled;
        }

        void IStatusStripView.SetWorkOfflineContextMenuItemChecked(bool isChecked)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action<bool>(((IStatusStripView)this).SetWorkOfflineContextMenuItemChecked), isChecked);
                return;
            }

            this.workOfflineContextMenuItem.Checked = isChecked;
        }

        /// <summary>
        /// Reuses the bool-returning callback type declared for the File menu check, since the
        /// signature is the same.
        /// </summary>
        bool IStatusStripView.IsWorkOfflineContextMenuItemChecked()
        {
            // The method cannot be invoked until Main Form's handle is created.
            if (InvokeRequired)
            {
                return
                    (bool)
                    Invoke(
                        new IsWorkOfflineToolStripMenuItemCheckedCallback(
                            ((IStatusStripView)this).IsWorkOfflineContextMenuItemChecked));
            }

            return this.workOfflineContextMenuItem.Checked;
        }

        /// <summary>
        /// Sets the label and the icon of the network mode button together in one UI-thread call.
        /// </summary>
        void IStatusStripView.SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image)
        {
            if (InvokeRequired)
            {
                Invoke(
                    new SetApplicationNetworkModeToolStripDropDownButtonContent(
                        ((IStatusStripView)this).SetApplicationNetworkModeToolStripDropDownButtonContent),
                    new object[] { text, image });
                return;
            }

            this.applicationNetworkModeToolStripDropDownButton.Text = text;
            this.applicationNetworkModeToolStripDropDownButton.Image = image;
        }

        /// <summary>
        /// Adds the features from feature group and its subgroups to the menu items of main menu strip.
        /// </summary>
        /// <param name="featureGroup">Current feature group</param>
        /// <param name="dropDownItems">The drop down items to add the menu items to.</param>
        private void AddFeaturesFromFeatureGroup(IFeatureGroup featureGroup, ToolStripItemCollection dropDownItems)
        {
            // Builds a top-level menu for the group. Nested groups become submenus first, and the
            // group's own features are appended below them. The finished menu is inserted at index
            // 2 of the given collection rather than appended.
            var menuItem = new ToolStripMenuItem(featureGroup.Name);

            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (IFeatureGroup childFeatureGroup in featureGroup.FeatureGroups)
                {
                    this.AddFeaturesFromNestedFeatureGroup(childFeatureGroup, menuItem.DropDownItems);
                }
            }

            foreach (Feature feature in featureGroup.Features)
            {
                var featureMenuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };
                featureMenuItem.Click += this.HandleMenuItemClick;
                if (feature.Icon != null)
                {
                    featureMenuItem.Image = feature.Icon.ToBitmap();
                }

                menuItem.DropDownItems.Add(featureMenuItem);
            }

            dropDownItems.Insert(2, menuItem);
        }

        /// <summary>
        /// Adds the features from feature group and its subgroups recursively to the menu items of main menu strip.
        /// </summary>
        /// <param name="featureGroup">Current feature group</param>
        /// <param name="dropDownItems">The drop down items collection.</param>
        private void AddFeaturesFromNestedFeatureGroup(IFeatureGroup featureGroup, ToolStripItemCollection dropDownItems)
        {
            // Same construction as the top-level version, recursing through every level of
            // nesting. The result is appended to the parent's drop-down, so subgroups keep their
            // order.
            var menuItem = new ToolStripMenuItem(featureGroup.Name);

            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (IFeatureGroup childFeatureGroup in featureGroup.FeatureGroups)
                {
                    this.AddFeaturesFromNestedFeatureGroup(childFeatureGroup, menuItem.DropDownItems);
                }
            }

            foreach (Feature feature in featureGroup.Features)
            {
                var featureMenuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };
                featureMenuItem.Click += this.HandleMenuItemClick;
                if (feature.Icon != null)
                {
                    featureMenuItem.Image = feature.Icon.ToBitmap();
                }

                menuItem.DropDownItems.Add(featureMenuItem);
            }

            dropDownItems.Add(menuItem);
        }

        /// <summary>
        /// Registers a view as switchable. It starts hidden and docked to fill, and stays hidden
        /// until UpdateSwitchableControls selects its adaptation.
        /// </summary>
        private void AddSwitchableControl(SwitchablePlugIn switchablePlugIn)
        {
            switchablePlugIn.ControlInstance.Visible = false;
            switchablePlugIn.ControlInstance.Dock = DockStyle.Fill;
            this.switchableControls.Add(switchablePlugIn);
        }

        // This method is used to adjust the Height and Width of the Main Form based on the resolutions available in the Platform.
        private void InitializeMainFormSize()
        {
            // Only a primary screen of exactly 800 by 600 triggers this. The form is then sized to
            // the whole screen, which is also its minimum size, since the default client size of
            // 1008 by 730 would not fit. Any other resolution keeps the designer size.
            if (Screen.PrimaryScreen.Bounds.Height == 600 && Screen.PrimaryScreen.Bounds.Width == 800)
            {
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Width = Screen.PrimaryScreen.Bounds.Width;
            }
        }

        /// <summary>
        /// Grows the features panel by 30 pixels for each added item while it is still shorter than
        /// the room left below the connection panel, less a 30 pixel margin. The count is kept so
        /// that SetFeatureControlSize can recompute the height later.
        /// </summary>
        private void HandleFeaturesControlItemAdded(object sender, EventArgs e)
        {
            this.featuresCount++;
            if (this.featuresPanel.Height < this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30)
                this.featuresPanel.Height += 30;
        }

        /// <summary>
        /// Feature items carry the feature name in Name. Any sender that is not a menu item is
        /// ignored.
        /// </summary>
        private void HandleMenuItemClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            string menuItemName = menuItem.Name;
            this.Presenter.HandleFeatureItemMenuClick(menuItemName);
        }

        private void HandleFeatureManagerToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleFeatureManagerToolStripMenuItemClicked();
        }

        private void HandleMultiImeiReaderToolStripClick(object sender, EventArgs e)
        {
            this.Presenter.HandleOpenMultiImeiReader();
        }

        /// <summary>
        /// Must run after InitializeComponent, since it sets renderers on the strips created there.
        /// </summary>
        private void InitializeRenderers()
        {
            this.mainMenuStrip.Renderer = new TeltaLorMenuStripRenderer();
            this.statusStrip.Renderer = new TeltaLorStatusStripRenderer();
            this.applicationNetworkModeContextMenuStrip.Renderer = new TeltaLorMenuStripRenderer();
            this.dataPackageSelectionContextMenuStrip.Renderer = new TeltaLorMenuStripRenderer();
        }

        /// <summary>
        /// Depth-first search for the leaf menu item named after the feature. Items with drop-downs
        /// are searched but never matched themselves, and separators and other non-menu items are
        /// skipped. The first match gets Enabled from IsSupported and a highlight back colour when
        /// the feature is active, otherwise the standard control colour. Returning true stops the
        /// search at every level.
        /// </summary>
        private bool FindItemAndUpdate(IEnumerable toolStripItems, Feature feature)
        {
            foreach (ToolStripItem toolStripItem in toolStripItems)
            {
                var toolStripMenuItem = toolStripItem as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    if (toolStripMenuItem.DropDownItems.Count > 0)
                    {
                        bool inChildren = FindItemAndUpdate(toolStripMenuItem.DropDownItems, feature);
                        if (inChildren)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (toolStripMenuItem.Name == feature.Name)
                        {
                            toolStripMenuItem.Enabled = feature.IsSupported;
                            toolStripMenuItem.BackColor = feature.IsActive ? Color.FromArgb(80, 160, 210) : SystemColors.Control;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The menu handlers from here on only forward to a presenter, which decides what happens
        /// and calls back through the view interface.
        /// </summary>
        private void OnOpenConnectionManagementToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleOpenConnectionManagementToolStripItemClicked();
        }

        private void OnExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleExitApplicationToolStripItemClicked();
        }

        private void OnSupportedProductsToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleSupportedProductsToolStripMenuItemClicked();
        }

        private void OnOpenProductToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleOpenProductToolStripMenuItemClicked();
        }

        private void OnTroubleshootingToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleTroubleshootingToolStripMenuItemClicked();
        }

        private void HandleFirmwareDownloadToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleFirmwareDownloadToolStripItemClick();
        }

        /// <summary>
        /// The item is disabled right after the presenter handles the close.
        /// SetCloseProductToolStripMenuItemEnabledProperty turns it back on.
        /// </summary>
        private void OnCloseProductToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleCloseProductToolStripMenuItemClicked();
            this.closeProductToolStripMenuItem.Enabled = false;
        }

        private void HandleWorkOfflineToolStripMenuItemClicked(object sender, EventArgs e)
        {
            this.Presenter.HandleWorkOfflineToolStripMenuItemClicked();
        }

        /// <summary>
        /// The status strip's own Work Offline item goes to the status strip presenter, while the
        /// File menu one goes to the main presenter.
        /// </summary>
        private void HandleWorkOfflineContextMenuItemClicked(object sender, EventArgs e)
        {
            this.statusStripPresenter.OnWorkOfflineContextMenuItemClicked();
        }

        private void HandleDownloadsStatusLabelClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleDownloadsStatusLabelClicked();
        }

        private void HandlePreferencesToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandlePreferencesToolStripMenuItemClick();
        }

        /// <summary>
        /// CheckOnClick toggles the check before Click is raised, so Checked already holds the
        /// newly requested state.
        /// </summary>
        private void HandleActionReportLogToolStripMenuClick(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            this.Presenter.HandleActionReportLogToolStripMenuClicked(menuItem.Checked);
        }

        private void HandleDownloadsToolTipTimerTick(object sender, EventArgs e)
        {
            this.statusStripPresenter.OnDownloadsToolTipTimerTick();
        }

        private void HandleProductSupportToolForStoreMainFormViewLocationChanged(object sender, EventArgs e)
        {
            this.statusStripPresenter.OnTopLevelViewLocationChanged();
        }

        private void HandleProductSupportToolForStoreMainFormViewSizeChanged(object sender, EventArgs e)
        {
            // A size change can change the height of the left panel, so the feature panel is
            // resized to fit again. On an 800x600 screen InitializeMainFormSize resizes the form
            // before the status strip presenter exists.
            this.statusStripPresenter?.OnTopLevelViewSizeChanged();
            this.SetFeatureControlSize();
        }

        private void HandleOpenDataPackageLocationToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleOpenDataPackageLocationMenuItemClick();
        }

        private void HandleOpenDataPackageInformationToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleOpenDataPackageInformationMenuItemClick();
        }

        private void HandleRescanDataPackagesToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleRescanDataPackagesMenuItemClick();
        }

        private void HandleDownloadsToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleDownloadsToolStripMenuItemClick();
        }

        private void HandleAboutDialogToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleAboutDialogToolStripMenuItemClick();
        }

        /// <summary>
        /// Applies the window state the downloads view recorded as previous, then shows it
        /// modelessly and brings it to the front with focus. It depends on downloadsWindow having
        /// been created in Initialize.
        /// </summary>
        private void ShowDownloadsWindow()
        {
            this.downloadsWindow.WindowState = this.downloadsWindow.PreviousWindowState;
            this.downloadsWindow.Show();
            this.downloadsWindow.BringToFront();
            this.downloadsWindow.Activate();
        }

        /// <summary>
        /// Recomputes the features panel height from the item count: 30 pixels per item plus one
        /// more 30. The height is capped at the left panel height minus the connection panel and a
        /// 30 pixel margin. With 5 items the height is 180. With 20 items it would be 630, but a
        /// 705 pixel left panel with a 307 pixel connection panel caps it at 368.
        /// </summary>
        private void SetFeatureControlSize()
        {
            this.featuresPanel.Height = (30 * (this.featuresCount + 1));
            if (this.featuresPanel.Height > this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30)
                this.featuresPanel.Height = this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30;
        }

        /// <summary>
        /// Creates and configures every control, with layout suspended on each container until the
        /// end so docking is computed once with the final values. The form adds the split container
        /// first and the menu last, and WinForms docks the last added first. So the menu takes the
        /// top 25 pixels, the left panel a 200 pixel strip down the left, the status strip the
        /// bottom of what remains (hence location 200, 708 and width 808), and the split container
        /// fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProductSupportToolForStoreMainFormView));
            this.mainSplitContainer = new CollapsibleSplitContainer();
            this.welcomeScreenControl = new WelcomeScreenView();
            this.rightAreaSplitContainer = new CollapsibleSplitContainer();
            this.phoneInfoTabControl = new OrderableTabControl();
            this.phoneInfoTab = new TabPage();
            this.actionReportLogTabControl = new OrderableTabControl();
            this.actionReportLogTab = new TabPage();
            this.actionReportLogControl = new ActionReportLogView();
            this.mainMenuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new ToolStripMenuItem();
            this.openConnectionManagementToolStripItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.openProductToolStripMenuItem = new ToolStripMenuItem();
            this.closeProductToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.workOfflineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.actionReportLogToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.downloadsToolStripMenuItem = new ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.supportedProductsToolStripMenuItem = new ToolStripMenuItem();
            this.systemInformationToolStripMenuItem = new ToolStripMenuItem();
            this.troubleshootingToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.aboutApplicationToolStripMenuItem = new ToolStripMenuItem();
            this.checkApplicationUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.LeftPanel = new Panel();
            this.featuresPanel = new Panel();
            this.featuresControl = new FeatureSelectionView();
            this.connectionSelectionPanel = new Panel();
            this.productInfoControl = new ProductInfoView();
            this.productModeSelectionPanel = new Panel();
            this.connectionSelectionControl = new ConnectionSelectionView();
            this.connectionPanelPaintProxy = new TopPanelBackgroundPaintProxy(this.components);
            this.featuresPanelPaintProxy = new BottomPanelBackgroundPaintProxy(this.components);
            this.statusStrip = new StatusStrip();
            this.textToolStripStatusLabel = new ToolStripStatusLabel();
            this.downloadsToolStripStatusLabel = new ToolStripStatusLabel();
            this.dataPackageSelectionToolStripDropDownButton = new ToolStripDropDownButton();
            this.dataPackageSelectionContextMenuStrip = new ContextMenuStrip(this.components);
            this.openDataPackageLocationToolStripMenuItem = new ToolStripMenuItem();
            this.extendedInformationToolStripMenuItem = new ToolStripMenuItem();
            this.rescanDataPackagesToolStripMenuItem = new ToolStripMenuItem();
            this.applicationNetworkModeToolStripDropDownButton = new ToolStripDropDownButton();
            this.applicationNetworkModeContextMenuStrip = new ContextMenuStrip(this.components);
            this.workOfflineContextMenuItem = new ToolStripMenuItem();
            this.downloadsToolTipTimer = new System.Windows.Forms.Timer(this.components);
            this.downloadsToolTip = new BalloonToolTip();
            this.dpSelectionToolTip = new BalloonToolTip();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.rightAreaSplitContainer.Panel1.SuspendLayout();
            this.rightAreaSplitContainer.Panel2.SuspendLayout();
            this.rightAreaSplitContainer.SuspendLayout();
            this.phoneInfoTabControl.SuspendLayout();
            this.actionReportLogTabControl.SuspendLayout();
            this.actionReportLogTab.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.featuresPanel.SuspendLayout();
            this.connectionSelectionPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.dataPackageSelectionContextMenuStrip.SuspendLayout();
            this.applicationNetworkModeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            // mainSplitContainer
            this.mainSplitContainer.BackColor = Color.White;
            this.mainSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.mainSplitContainer.Cursor = Cursors.Arrow;
            this.mainSplitContainer.Dock = DockStyle.Fill;
            this.mainSplitContainer.Location = new Point(200, 25);
            this.mainSplitContainer.Margin = new Padding(0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.AutoScroll = true;
            this.mainSplitContainer.Panel1.Controls.Add(this.welcomeScreenControl);
            this.mainSplitContainer.Panel1MinSize = 450;
            this.mainSplitContainer.Panel2.Controls.Add(this.rightAreaSplitContainer);
            this.mainSplitContainer.Panel2MinSize = 0;
            this.mainSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            this.mainSplitContainer.Size = new Size(808, 683);
            this.mainSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            this.mainSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            this.mainSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageClicked");
            this.mainSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageNormal");
            this.mainSplitContainer.SplitterCollapserImageOffset = new Point(0, 10);
            this.mainSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageRollover");
            this.mainSplitContainer.SplitterDistance = 543;
            this.mainSplitContainer.SplitterWidth = 7;
            this.mainSplitContainer.TabIndex = 16;

            // welcomeScreenControl
            this.welcomeScreenControl.AutoScroll = true;
            this.welcomeScreenControl.AutoScrollMinSize = new Size(300, 0);
            this.welcomeScreenControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.welcomeScreenControl.BackColor = Color.Transparent;
            this.welcomeScreenControl.Dock = DockStyle.Fill;
            this.welcomeScreenControl.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.welcomeScreenControl.Location = new Point(0, 0);
            this.welcomeScreenControl.Margin = new Padding(0);
            this.welcomeScreenControl.Name = "welcomeScreenControl";
            this.welcomeScreenControl.Size = new Size(543, 683);
            this.welcomeScreenControl.TabIndex = 1;

            // rightAreaSplitContainer
            this.rightAreaSplitContainer.BackColor = Color.Transparent;
            this.rightAreaSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.rightAreaSplitContainer.Cursor = Cursors.Arrow;
            this.rightAreaSplitContainer.Dock = DockStyle.Fill;
            this.rightAreaSplitContainer.Location = new Point(0, 0);
            this.rightAreaSplitContainer.Name = "rightAreaSplitContainer";
            this.rightAreaSplitContainer.Orientation = Orientation.Horizontal;
            this.rightAreaSplitContainer.Panel1.Controls.Add(this.phoneInfoTabControl);
            this.rightAreaSplitContainer.Panel1MinSize = 200;
            this.rightAreaSplitContainer.Panel2.Controls.Add(this.actionReportLogTabControl);
            this.rightAreaSplitContainer.Panel2MinSize = 0;
            this.rightAreaSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            this.rightAreaSplitContainer.Size = new Size(258, 683);
            this.rightAreaSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            this.rightAreaSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            this.rightAreaSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageClicked");
            this.rightAreaSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageNormal");
            this.rightAreaSplitContainer.SplitterCollapserImageOffset = new Point(5, 0);
            this.rightAreaSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageRollover");
            this.rightAreaSplitContainer.SplitterDistance = 501;
            this.rightAreaSplitContainer.SplitterWidth = 7;
            this.rightAreaSplitContainer.TabIndex = 0;

            // phoneInfoTabControl
            this.phoneInfoTabControl.AllowDrop = true;
            this.phoneInfoTabControl.Controls.Add(this.phoneInfoTab);
            this.phoneInfoTabControl.Dock = DockStyle.Fill;
            this.phoneInfoTabControl.Location = new Point(0, 0);
            this.phoneInfoTabControl.Name = "phoneInfoTabControl";
            this.phoneInfoTabControl.Padding = new Point(6, 6);
            this.phoneInfoTabControl.SelectedIndex = 0;
            this.phoneInfoTabControl.Size = new Size(258, 501);
            this.phoneInfoTabControl.TabIndex = 0;

            // phoneInfoTab
            this.phoneInfoTab.BackColor = Color.Transparent;
            this.phoneInfoTab.Location = new Point(4, 31);
            this.phoneInfoTab.Name = "phoneInfoTab";
            this.phoneInfoTab.Padding = new Padding(3);
            this.phoneInfoTab.Size = new Size(250, 466);
            this.phoneInfoTab.TabIndex = 0;
            this.phoneInfoTab.Text = "Phone information";

            // actionReportLogTabControl
            this.actionReportLogTabControl.AllowDrop = true;
            this.actionReportLogTabControl.Controls.Add(this.actionReportLogTab);
            this.actionReportLogTabControl.Dock = DockStyle.Fill;
            this.actionReportLogTabControl.Location = new Point(0, 0);
            this.actionReportLogTabControl.Name = "actionReportLogTabControl";
            this.actionReportLogTabControl.Padding = new Point(6, 6);
            this.actionReportLogTabControl.SelectedIndex = 0;
            this.actionReportLogTabControl.Size = new Size(258, 175);
            this.actionReportLogTabControl.TabIndex = 0;

            // actionReportLogTab
            this.actionReportLogTab.BackColor = Color.Transparent;
            this.actionReportLogTab.Controls.Add(this.actionReportLogControl);
            this.actionReportLogTab.Location = new Point(4, 31);
            this.actionReportLogTab.Name = "actionReportLogTab";
            this.actionReportLogTab.Padding = new Padding(3);
            this.actionReportLogTab.Size = new Size(250, 140);
            this.actionReportLogTab.TabIndex = 0;
            this.actionReportLogTab.Text = "Action report log";

            // actionReportLogControl
            this.actionReportLogControl.Dock = DockStyle.Fill;
            this.actionReportLogControl.Location = new Point(3, 3);
            this.actionReportLogControl.MinimumSize = new Size(0, 20);
            this.actionReportLogControl.Name = "actionReportLogControl";
            this.actionReportLogControl.Size = new Size(244, 134);
            this.actionReportLogControl.TabIndex = 0;

            // mainMenuStrip
            this.mainMenuStrip.BackColor = Color.FromArgb(89, 90, 90);
            this.mainMenuStrip.Font = new Font("Arial", 8.25F);
            this.mainMenuStrip.ImeMode = ImeMode.On;
            this.mainMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.fileToolStripMenuItem,
                this.viewToolStripMenuItem,
                this.toolsToolStripMenuItem,
                this.helpToolStripMenuItem
            });
            this.mainMenuStrip.Location = new Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Padding = new Padding(7, 3, 0, 3);
            this.mainMenuStrip.Size = new Size(1008, 25);
            this.mainMenuStrip.TabIndex = 18;
            this.mainMenuStrip.Text = "menuStrip1";

            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.preferencesToolStripMenuItem,
                this.openConnectionManagementToolStripItem,
                this.toolStripSeparator7,
                this.openProductToolStripMenuItem,
                this.closeProductToolStripMenuItem,
                this.toolStripSeparator1,
                this.workOfflineToolStripMenuItem,
                this.toolStripMenuItem1,
                this.exitToolStripMenuItem
            });
            this.fileToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 19);
            this.fileToolStripMenuItem.Text = "&File";

            // preferencesToolStripMenuItem
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new Size(221, 22);
            this.preferencesToolStripMenuItem.Text = "&Settings";
            this.preferencesToolStripMenuItem.Click += this.HandlePreferencesToolStripMenuItemClick;

            // openConnectionManagementToolStripItem
            this.openConnectionManagementToolStripItem.Name = "openConnectionManagementToolStripItem";
            this.openConnectionManagementToolStripItem.Size = new Size(221, 22);
            this.openConnectionManagementToolStripItem.Text = "&Open Connection Management";
            this.openConnectionManagementToolStripItem.Click += this.OnOpenConnectionManagementToolStripItemClick;

            // toolStripSeparator7
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(218, 6);

            // openProductToolStripMenuItem
            this.openProductToolStripMenuItem.Name = "openProductToolStripMenuItem";
            this.openProductToolStripMenuItem.Size = new Size(221, 22);
            this.openProductToolStripMenuItem.Text = "Open &Product";
            this.openProductToolStripMenuItem.Click += this.OnOpenProductToolStripItemClick;

            // closeProductToolStripMenuItem
            this.closeProductToolStripMenuItem.Enabled = false;
            this.closeProductToolStripMenuItem.Name = "closeProductToolStripMenuItem";
            this.closeProductToolStripMenuItem.Size = new Size(221, 22);
            this.closeProductToolStripMenuItem.Text = "&Close Product";
            this.closeProductToolStripMenuItem.Click += this.OnCloseProductToolStripItemClick;

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(218, 6);

            // workOfflineToolStripMenuItem
            this.workOfflineToolStripMenuItem.Enabled = false;
            this.workOfflineToolStripMenuItem.Name = "workOfflineToolStripMenuItem";
            this.workOfflineToolStripMenuItem.Size = new Size(221, 22);
            this.workOfflineToolStripMenuItem.Text = "Wor&k Offline";
            this.workOfflineToolStripMenuItem.Click += this.HandleWorkOfflineToolStripMenuItemClicked;

            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(218, 6);

            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(221, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += this.OnExitToolStripMenuItemClick;

            // viewToolStripMenuItem
            this.viewToolStripMenuItem.Checked = true;
            this.viewToolStripMenuItem.CheckState = CheckState.Indeterminate;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.actionReportLogToolStripMenuItem
            });
            this.viewToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(45, 19);
            this.viewToolStripMenuItem.Text = "&View";

            // actionReportLogToolStripMenuItem
            this.actionReportLogToolStripMenuItem.CheckOnClick = true;
            this.actionReportLogToolStripMenuItem.Name = "actionReportLogToolStripMenuItem";
            this.actionReportLogToolStripMenuItem.Size = new Size(161, 22);
            this.actionReportLogToolStripMenuItem.Text = "&Action Report Log";
            this.actionReportLogToolStripMenuItem.Click += this.HandleActionReportLogToolStripMenuClick;

            // toolsToolStripMenuItem
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.downloadsToolStripMenuItem,
                this.firmwareDownloadToolStripMenuItem
            });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new Size(44, 19);
            this.toolsToolStripMenuItem.Text = "&Tools";

            // downloadsToolStripMenuItem
            this.downloadsToolStripMenuItem.Name = "downloadsToolStripMenuItem";
            this.downloadsToolStripMenuItem.Size = new Size(172, 22);
            this.downloadsToolStripMenuItem.Text = "&Downloads";
            this.downloadsToolStripMenuItem.Click += this.HandleDownloadsToolStripMenuItemClick;

            // firmwareDownloadToolStripMenuItem
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Size = new Size(172, 22);
            this.firmwareDownloadToolStripMenuItem.Text = "&Firmware Download";
            this.firmwareDownloadToolStripMenuItem.Click += this.HandleFirmwareDownloadToolStripItemClick;

            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.supportedProductsToolStripMenuItem,
                this.systemInformationToolStripMenuItem,
                this.troubleshootingToolStripMenuItem,
                this.toolStripSeparator6,
                this.aboutApplicationToolStripMenuItem,
                this.checkApplicationUpdatesToolStripMenuItem
            });
            this.helpToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(40, 19);
            this.helpToolStripMenuItem.Text = "&Help";

            // supportedProductsToolStripMenuItem
            this.supportedProductsToolStripMenuItem.Name = "supportedProductsToolStripMenuItem";
            this.supportedProductsToolStripMenuItem.Size = new Size(209, 22);
            this.supportedProductsToolStripMenuItem.Text = "&Supported Products...";
            this.supportedProductsToolStripMenuItem.Click += this.OnSupportedProductsToolStripMenuItemClick;

            // systemInformationToolStripMenuItem
            this.systemInformationToolStripMenuItem.Enabled = false;
            this.systemInformationToolStripMenuItem.Name = "systemInformationToolStripMenuItem";
            this.systemInformationToolStripMenuItem.Size = new Size(209, 22);
            this.systemInformationToolStripMenuItem.Text = "System &Information...";

            // troubleshootingToolStripMenuItem
            this.troubleshootingToolStripMenuItem.Name = "troubleshootingToolStripMenuItem";
            this.troubleshootingToolStripMenuItem.Size = new Size(209, 22);
            this.troubleshootingToolStripMenuItem.Text = "&Troubleshooting...";
            this.troubleshootingToolStripMenuItem.Click += this.OnTroubleshootingToolStripItemClick;

            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(206, 6);

            // aboutApplicationToolStripMenuItem
            this.aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
            this.aboutApplicationToolStripMenuItem.Size = new Size(209, 22);
            this.aboutApplicationToolStripMenuItem.Text = "&About Nokia TeltaLor...";
            this.aboutApplicationToolStripMenuItem.Click += this.HandleAboutDialogToolStripMenuItemClick;

            // checkApplicationUpdatesToolStripMenuItem
            this.checkApplicationUpdatesToolStripMenuItem.Enabled = false;
            this.checkApplicationUpdatesToolStripMenuItem.Name = "checkApplicationUpdatesToolStripMenuItem";
            this.checkApplicationUpdatesToolStripMenuItem.Size = new Size(209, 22);
            this.checkApplicationUpdatesToolStripMenuItem.Text = "&Check application updates...";

            // LeftPanel
            this.LeftPanel.BackColor = Color.FromArgb(59, 60, 60);
            this.LeftPanel.Controls.Add(this.featuresPanel);
            this.LeftPanel.Controls.Add(this.connectionSelectionPanel);
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Location = new Point(0, 25);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new Size(200, 705);
            this.LeftPanel.TabIndex = 19;

            // featuresPanel
            this.featuresPanel.BackColor = Color.FromArgb(83, 84, 84);
            this.featuresPanel.Controls.Add(this.featuresControl);
            this.featuresPanel.Dock = DockStyle.Bottom;
            this.featuresPanel.Location = new Point(0, 675);
            this.featuresPanel.Name = "featuresPanel";
            this.featuresPanel.Padding = new Padding(0, 20, 0, 0);
            this.featuresPanel.Size = new Size(200, 30);
            this.featuresPanel.TabIndex = 1;

            // featuresControl
            this.featuresControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.featuresControl.BackColor = Color.Transparent;
            this.featuresControl.Dock = DockStyle.Fill;
            this.featuresControl.Location = new Point(0, 20);
            this.featuresControl.Name = "featuresControl";
            this.featuresControl.Padding = new Padding(5);
            this.featuresControl.Size = new Size(200, 10);
            this.featuresControl.TabIndex = 0;

            // connectionSelectionPanel
            this.connectionSelectionPanel.BackColor = Color.FromArgb(89, 90, 90);
            this.connectionSelectionPanel.Controls.Add(this.productInfoControl);
            this.connectionSelectionPanel.Controls.Add(this.productModeSelectionPanel);
            this.connectionSelectionPanel.Controls.Add(this.connectionSelectionControl);
            this.connectionSelectionPanel.Dock = DockStyle.Top;
            this.connectionSelectionPanel.Location = new Point(0, 0);
            this.connectionSelectionPanel.Margin = new Padding(3, 3, 3, 10);
            this.connectionSelectionPanel.Name = "connectionSelectionPanel";
            this.connectionSelectionPanel.Padding = new Padding(0, 0, 0, 20);
            this.connectionSelectionPanel.Size = new Size(200, 307);
            this.connectionSelectionPanel.TabIndex = 0;

            // productInfoControl
            this.productInfoControl.BackColor = Color.FromArgb(89, 90, 90);
            this.productInfoControl.Dock = DockStyle.Fill;
            this.productInfoControl.Location = new Point(0, 66);
            this.productInfoControl.Name = "productInfoControl";
            this.productInfoControl.Size = new Size(200, 179);
            this.productInfoControl.TabIndex = 1;

            // productModeSelectionPanel
            this.productModeSelectionPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.productModeSelectionPanel.Dock = DockStyle.Bottom;
            this.productModeSelectionPanel.Location = new Point(0, 245);
            this.productModeSelectionPanel.Name = "productModeSelectionPanel";
            this.productModeSelectionPanel.Size = new Size(200, 42);
            this.productModeSelectionPanel.TabIndex = 0;

            // connectionSelectionControl
            this.connectionSelectionControl.BackColor = Color.FromArgb(89, 90, 90);
            this.connectionSelectionControl.Dock = DockStyle.Top;
            this.connectionSelectionControl.Location = new Point(0, 0);
            this.connectionSelectionControl.Margin = new Padding(0);
            this.connectionSelectionControl.Name = "connectionSelectionControl";
            this.connectionSelectionControl.Size = new Size(200, 66);
            this.connectionSelectionControl.TabIndex = 0;

            // connectionPanelPaintProxy
            this.connectionPanelPaintProxy.Control = this.connectionSelectionPanel;
            this.connectionPanelPaintProxy.DoubleBuffered = false;
            this.connectionPanelPaintProxy.SuppressPaint = false;
            this.connectionPanelPaintProxy.SuppressPaintBackground = true;

            // featuresPanelPaintProxy
            this.featuresPanelPaintProxy.Control = this.featuresPanel;
            this.featuresPanelPaintProxy.DoubleBuffered = false;
            this.featuresPanelPaintProxy.SuppressPaint = false;
            this.featuresPanelPaintProxy.SuppressPaintBackground = true;

            // statusStrip
            this.statusStrip.Items.AddRange(new ToolStripItem[]
            {
                this.textToolStripStatusLabel,
                this.downloadsToolStripStatusLabel,
                this.dataPackageSelectionToolStripDropDownButton,
                this.applicationNetworkModeToolStripDropDownButton
            });
            this.statusStrip.Location = new Point(200, 708);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new Size(808, 22);
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "statusStrip1";

            // textToolStripStatusLabel
            this.textToolStripStatusLabel.BackColor = Color.Transparent;
            this.textToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.textToolStripStatusLabel.Name = "textToolStripStatusLabel";
            this.textToolStripStatusLabel.Size = new Size(542, 17);
            this.textToolStripStatusLabel.Spring = true;

            // downloadsToolStripStatusLabel
            this.downloadsToolStripStatusLabel.BackColor = Color.Transparent;
            this.downloadsToolStripStatusLabel.IsLink = true;
            this.downloadsToolStripStatusLabel.Name = "downloadsToolStripStatusLabel";
            this.downloadsToolStripStatusLabel.Size = new Size(139, 17);
            this.downloadsToolStripStatusLabel.Text = "Downloads in progress: 0";
            this.downloadsToolStripStatusLabel.ToolTipText = "Open downloads window";
            this.downloadsToolStripStatusLabel.Click += this.HandleDownloadsStatusLabelClick;

            // dataPackageSelectionToolStripDropDownButton
            this.dataPackageSelectionToolStripDropDownButton.AutoToolTip = false;
            this.dataPackageSelectionToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.dataPackageSelectionToolStripDropDownButton.DropDown = this.dataPackageSelectionContextMenuStrip;
            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageNotAvailable;
            this.dataPackageSelectionToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.dataPackageSelectionToolStripDropDownButton.Name = "dataPackageSelectionToolStripDropDownButton";
            this.dataPackageSelectionToolStripDropDownButton.Size = new Size(29, 20);

            // dataPackageSelectionContextMenuStrip
            this.dataPackageSelectionContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.openDataPackageLocationToolStripMenuItem,
                this.extendedInformationToolStripMenuItem,
                this.rescanDataPackagesToolStripMenuItem
            });
            this.dataPackageSelectionContextMenuStrip.Name = "dataPackageSelectionContextMenuStrip";
            this.dataPackageSelectionContextMenuStrip.OwnerItem = this.dataPackageSelectionToolStripDropDownButton;
            this.dataPackageSelectionContextMenuStrip.Size = new Size(220, 70);

            // openDataPackageLocationToolStripMenuItem
            this.openDataPackageLocationToolStripMenuItem.Enabled = false;
            this.openDataPackageLocationToolStripMenuItem.Image = Properties.Resources.FolderIcon;
            this.openDataPackageLocationToolStripMenuItem.Name = "openDataPackageLocationToolStripMenuItem";
            this.openDataPackageLocationToolStripMenuItem.Size = new Size(222, 22);
            this.openDataPackageLocationToolStripMenuItem.Text = "&Open data package location";
            this.openDataPackageLocationToolStripMenuItem.Click += this.HandleOpenDataPackageLocationToolStripMenuItemClick;

            // extendedInformationToolStripMenuItem
            this.extendedInformationToolStripMenuItem.Image = Properties.Resources.DataPackageNotAvailable;
            this.extendedInformationToolStripMenuItem.Name = "extendedInformationToolStripMenuItem";
            this.extendedInformationToolStripMenuItem.Size = new Size(219, 22);
            this.extendedInformationToolStripMenuItem.Text = "Extended information";
            this.extendedInformationToolStripMenuItem.Click += this.HandleOpenDataPackageInformationToolStripMenuItemClick;

            // rescanDataPackagesToolStripMenuItem
            this.rescanDataPackagesToolStripMenuItem.Image = Properties.Resources.RefreshButton;
            this.rescanDataPackagesToolStripMenuItem.Name = "rescanDataPackagesToolStripMenuItem";
            this.rescanDataPackagesToolStripMenuItem.Size = new Size(219, 22);
            this.rescanDataPackagesToolStripMenuItem.Text = "&Rescan data packages";
            this.rescanDataPackagesToolStripMenuItem.Click += this.HandleRescanDataPackagesToolStripMenuItemClick;

            // applicationNetworkModeToolStripDropDownButton
            this.applicationNetworkModeToolStripDropDownButton.DropDown = this.applicationNetworkModeContextMenuStrip;
            this.applicationNetworkModeToolStripDropDownButton.Image = Properties.Resources.ToolStripDropDownButton_Image_Online;
            this.applicationNetworkModeToolStripDropDownButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.applicationNetworkModeToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.applicationNetworkModeToolStripDropDownButton.Margin = new Padding(0, 0, 12, 0);
            this.applicationNetworkModeToolStripDropDownButton.Name = "applicationNetworkModeToolStripDropDownButton";
            this.applicationNetworkModeToolStripDropDownButton.Size = new Size(71, 22);
            this.applicationNetworkModeToolStripDropDownButton.Text = "Online";
            this.applicationNetworkModeToolStripDropDownButton.TextAlign = ContentAlignment.MiddleLeft;

            // applicationNetworkModeContextMenuStrip
            this.applicationNetworkModeContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.workOfflineContextMenuItem
            });
            this.applicationNetworkModeContextMenuStrip.Name = "applicationNetworkModeContextMenuStrip";
            this.applicationNetworkModeContextMenuStrip.Size = new Size(142, 26);

            // workOfflineContextMenuItem
            this.workOfflineContextMenuItem.Enabled = false;
            this.workOfflineContextMenuItem.Name = "workOfflineContextMenuItem";
            this.workOfflineContextMenuItem.Size = new Size(141, 22);
            this.workOfflineContextMenuItem.Text = "Wor&k Offline";
            this.workOfflineContextMenuItem.Click += this.HandleWorkOfflineContextMenuItemClicked;

            // downloadsToolTipTimer
            this.downloadsToolTipTimer.Interval = 5000;
            this.downloadsToolTipTimer.Tick += this.HandleDownloadsToolTipTimerTick;

            // ProductSupportToolForStoreMainFormView
            this.ClientSize = new Size(1008, 730);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.mainMenuStrip);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(800, 600);
            this.Name = "ProductSupportToolForStoreMainFormView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product Support Tool For Store - Nokia TeltaLor";
            this.LocationChanged += this.HandleProductSupportToolForStoreMainFormViewLocationChanged;
            this.SizeChanged += this.HandleProductSupportToolForStoreMainFormViewSizeChanged;
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.rightAreaSplitContainer.Panel1.ResumeLayout(false);
            this.rightAreaSplitContainer.Panel2.ResumeLayout(false);
            this.rightAreaSplitContainer.ResumeLayout(false);
            this.phoneInfoTabControl.ResumeLayout(false);
            this.actionReportLogTabControl.ResumeLayout(false);
            this.actionReportLogTab.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.LeftPanel.ResumeLayout(false);
            this.featuresPanel.ResumeLayout(false);
            this.connectionSelectionPanel.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.dataPackageSelectionContextMenuStrip.ResumeLayout(false);
            this.applicationNetworkModeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
