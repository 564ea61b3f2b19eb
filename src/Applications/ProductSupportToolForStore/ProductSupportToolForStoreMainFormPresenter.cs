namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns.FeatureHost;
    using Nokia.TeltaLor.PlugIns.FeatureLayout;

    /// <summary>
    /// Product Support Tool For Store main form presenter.
    /// </summary>
    public class ProductSupportToolForStoreMainFormPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductSupportToolForStoreMainFormPresenter" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        public ProductSupportToolForStoreMainFormPresenter(
            IProductSupportToolForStoreMainFormView view, 
            IProductSupportToolForStoreMainFormModel model)
        {
            this.View = view;
            this.Model = model;
            // These handlers are attached before the first view fill, so model events raised
            // during InitializeViewFromModel already reach the view. Nothing here detaches them,
            // so the model holds this presenter for as long as the model lives.
            this.Model.FeatureUpdated += this.HandleFeatureUpdated;
            this.Model.ActivePlugInChanged += this.HandleActivePlugInChanged;
            this.Model.ProductAdaptationChanged += this.HandleProductAdaptationChanged;
            this.Model.ApplicationNetworkModeChanged += this.HandleApplicationNetworkModeChanged;

            this.InitializeViewFromModel();
        }
        
        private IProductSupportToolForStoreMainFormView View
        {
            get;
            set;
        }

        private IProductSupportToolForStoreMainFormModel Model
        {
            get;
            set;
        }

        /// <summary>
        /// Handles the open connection management tool strip item clicked.
        /// </summary>
        public void HandleOpenConnectionManagementToolStripItemClicked()
        {
            if (this.Model.IsFuseInstalled())
            {
                this.Model.OpenFuse();
            }
            else
            {
                this.View.ShowConnectionManagementNotInstalled();
            }
        }

        /// <summary>
        /// Handles the open MultiImeiReader tool strip item clicked.
        /// </summary>
        public void HandleOpenMultiImeiReader()
        {
            this.Model.OpenMultiImeiReader(); 
        }

        /// <summary>
        /// Handles the exit application tool strip item clicked.
        /// </summary>
        public void HandleExitApplicationToolStripItemClicked()
        {
            this.Model.CloseApplication();
        }

        /// <summary>
        /// Handles the supported products tool strip menu item clicked.
        /// </summary>       
        public void HandleSupportedProductsToolStripMenuItemClicked()
        {
            this.View.ShowSupportedProductsDialog();
        }

        /// <summary>
        /// Handles the work offline tool strip menu item clicked.
        /// </summary>
        public void HandleWorkOfflineToolStripMenuItemClicked()
        {
            bool isChecked = this.View.IsWorkOfflineToolStripMenuItemChecked();
            this.Model.SetApplicationNetworkMode(isChecked);
        }

        /// <summary>
        /// Handles the open product tool strip menu item clicked.
        /// </summary>
        public void HandleOpenProductToolStripMenuItemClicked()
        {
            // The enabled state is read only after ShowOpenProductDialog returns, so it follows
            // the model's forced-product state at that moment.
            this.View.ShowOpenProductDialog();
            this.View.SetCloseProductToolStripMenuItemEnabledProperty(this.Model.IsProductForced());
        }

        /// <summary>
        /// Handles the troubleshooting tool strip menu item clicked.
        /// </summary>
        public void HandleTroubleshootingToolStripMenuItemClicked()
        {
            this.View.ShowTroubleshootingDialog();
        }

        /// <summary>
        /// Handles the close product tool strip menu item clicked.
        /// </summary>
        public void HandleCloseProductToolStripMenuItemClicked()
        {
            this.Model.CloseProduct();
        }

        /// <summary>
        /// Handles the feature manager tool strip menu item clicked.
        /// </summary>
        public void HandleFeatureManagerToolStripMenuItemClicked()
        {
            this.View.ShowFeatureManagerDialog();
        }

        /// <summary>
        /// Handles the feature item tool strip menu item clicked.
        /// </summary>
        /// <param name="featureName">Name of the feature that the menu item stands for.</param>
        public void HandleFeatureItemMenuClick(string featureName)
        {
            this.Model.ActivateFeature(featureName);
        }

        /// <summary>
        /// Handles the preferences tool strip menu item click.
        /// </summary>
        public void HandlePreferencesToolStripMenuItemClick()
        {
            this.View.ShowPreferences();
        }

        /// <summary>
        /// Handles the firmware download tool strip item click.
        /// </summary>
        public void HandleFirmwareDownloadToolStripItemClick()
        {
            this.View.ShowFirmwareDownload();
        }

        /// <summary>
        /// Handles the downloads tool strip menu item click.
        /// </summary>
        public void HandleDownloadsToolStripMenuItemClick()
        {
            this.View.ShowDownloads();
        }

        /// <summary>
        /// Handles the about dialog tool strip menu item click.
        /// </summary>
        public void HandleAboutDialogToolStripMenuItemClick()
        {
            this.View.ShowAboutDialog();
        }

        internal void HandleActionReportLogToolStripMenuClicked(bool showActionReportLog)
        {
            // The model and the view get the same value, so the stored visibility and the shown
            // panel stay equal; at start-up the view is set from this stored value.
            this.Model.SetActionReportLogVisibility(showActionReportLog);
            this.View.SetActionReportLogVisibility(showActionReportLog);
        }

        private void HandleActivePlugInChanged(object sender, ActivePlugInChangedEventArgs e)
        {
            this.RefreshActivePlugIn(e.PlugInInstance);
        }
        
        /// <summary>
        /// There are three outcomes: a non-null instance is shown, null with a connected product
        /// hides the plug-in area, and null with no product connected shows the welcome screen.
        /// </summary>
        private void RefreshActivePlugIn(object instance)
        {
            if (instance != null)
            {
                this.View.ShowPlugIn(instance);
            }
            else
            {
                if (this.Model.IsProductConnected())
                {
                    this.View.HidePlugIn();
                }
                else
                {
                    this.View.ShowWelcomeScreen();
                }
            }
        }
        
        private void HandleProductAdaptationChanged(object sender, ProductAdaptationChangedEventArgs e)
        {
            this.View.UpdateSwitchableControls(e.ProductAdaptationName);
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            Nokia.TeltaLor.PlugIns.FeatureHost.Feature feature = e.NewFeature;

            // Both imported namespaces define a Feature type, so the names are fully qualified,
            // and the host feature is copied field by field into the layout type that the view
            // accepts.
            this.View.UpdateMenuItem(new Nokia.TeltaLor.PlugIns.FeatureLayout.Feature(feature.Name, feature.DisplayName, feature.Icon, feature.IsSupported, feature.IsActive));
        }

        private void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // A checked item means offline, so the online flag is inverted. For example,
            // IsOnlineMode true leaves the item unchecked.
            this.View.SetWorkOfflineToolStripMenuItemChecked(!e.NewMode.IsOnlineMode);
        }

        private void InitializeViewFromModel()
        {
            // Each view setter runs once here from the model's current state; later changes reach
            // the view only through the handlers attached in the constructor.
            IFeatureGroup featureGroup = this.Model.GetFeaturesGroup();
            
            if (this.Model.IsFeatureManagerMenuItemActivated())
            {
                this.View.AddFeatureManagerToolItem();
            }

            if (this.Model.IsMultiImeiReaderInstalled())
            {
                this.View.AddMultiImeiReaderToolItem();
            }

            this.View.SetToolMainMenuItems(featureGroup, this.Model.IsMultiImeiReaderInstalled());
            this.View.UpdateSwitchableControls(this.Model.GetProductAdaptationName());

            ApplicationNetworkModeInfo networkMode = this.Model.GetApplicationNetworkMode();
            this.View.SetWorkOfflineToolStripMenuItemChecked(!networkMode.IsOnlineMode);

            // This uses the same path as ActivePlugInChanged, so a null plug-in gives the welcome
            // screen or an empty area, depending on whether a product is connected.
            object activePlugInControl = this.Model.GetActivePlugIn();
            this.RefreshActivePlugIn(activePlugInControl);

            // Show or hide ActionReportLog panel in user interface
            bool showActionReportLog = this.Model.GetActionReportLogVisibility();
            
            this.View.SetActionReportLogVisibility(showActionReportLog);
        }
    }
}
