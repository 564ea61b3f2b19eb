namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System;
    using PlugIns.FeatureHost;
    using PlugIns.FeatureLayout;
    using Configuration;
    using PlugIns.ProductSelection;
    using Net;
    using Preferences;
    using Diagnostics;
    using System.IO;

    /// <summary>
    /// Implements IProductSupportToolForStoreMainFormModel
    /// </summary>
    public class ProductSupportToolForStoreMainFormModel : IProductSupportToolForStoreMainFormModel
    {
        #region Constants

        /// <summary>
        /// Key name where Multi IMEI Reader installation path can be found in registry.
        /// </summary>
        private const string MultiImeiReaderRegistryKey = @"SOFTWARE\Nokia\NokiaTeltaLor\Multi IMEI Reader";

        /// <summary>
        /// Key name where Fuse installation path can be found from registry.
        /// </summary>
        private const string FuseRegistryKey = @"SOFTWARE\Nokia\Fuse";

        #endregion

        #region Fields

        /// <summary>
        /// Interface to access system methods.
        /// </summary>
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Interface for getting product configuration information.
        /// </summary>
        private readonly IProductConfiguration productConfiguration;

        /// <summary>
        /// Interface for managing TeltaLor feature layout.
        /// </summary>
        private readonly IFeatureLayout featureLayout;

        /// <summary>
        /// Interface for manipulating TeltaLor features.
        /// </summary>
        private readonly IFeatureHost featureHost;

        /// <summary>
        /// Interface with information about selected product.
        /// </summary>
        private readonly ISelectedProduct selectedProduct;

        /// <summary>
        /// Interace for managing online and offline mode.
        /// </summary>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// Interface used for accessing application preferences.
        /// </summary>
        private IPreferencesAccessor preferencesAccessor;

        #endregion

        #region Events

        public event EventHandler<ProductAdaptationChangedEventArgs> ProductAdaptationChanged;

        public event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        public event EventHandler<ActivePlugInChangedEventArgs> ActivePlugInChanged;

        #endregion

        /// <summary>
        /// Initializes a new instance of the ProductSupportToolForStoreMainFormModel class.
        /// </summary>
        /// <param name="productConfiguration">Interface for getting product configuration information.</param>
        /// <param name="featureLayout">Interface for managing TeltaLor feature layout.</param>
        /// <param name="featureHost">Interface for manipulating TeltaLor features.</param>
        /// <param name="selectedProduct">Interface with information about selected product.</param>
        /// <param name="applicationNetworkMode">Interface for managing online and offline mode.</param>
        /// <param name="preferences">Interface for accessing application preferences.</param>
        public ProductSupportToolForStoreMainFormModel(
            IProductConfiguration productConfiguration,
            IFeatureLayout featureLayout,
            IFeatureHost featureHost,
            ISelectedProduct selectedProduct,
            IApplicationNetworkMode applicationNetworkMode,
            IPreferences preferences)
            : this(
                productConfiguration,
                featureLayout,
                featureHost,
                selectedProduct,
                applicationNetworkMode,
                preferences,
                new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProductSupportToolForStoreMainFormModel class. This constructor is used in unit testing.
        /// </summary>
        /// <param name="productConfiguration">Interface for getting product configuration information.</param>
        /// <param name="featureLayout">Interface for managing TeltaLor feature layout.</param>
        /// <param name="featureHost">Interface for manipulating TeltaLor features.</param>
        /// <param name="selectedProduct">Interface with information about selected product.</param>
        /// <param name="applicationNetworkMode">Interface for managing online and offline mode.</param>
        /// <param name="preferences">Interface for accessing application preferences.</param>
        /// <param name="systemHelper">Interface for getting registry keys</param>
        internal ProductSupportToolForStoreMainFormModel(
            IProductConfiguration productConfiguration,
            IFeatureLayout featureLayout,
            IFeatureHost featureHost,
            ISelectedProduct selectedProduct,
            IApplicationNetworkMode applicationNetworkMode,
            IPreferences preferences,
            ISystemHelper systemHelper)
        {
            this.systemHelper = systemHelper;
            this.productConfiguration = productConfiguration;
            this.featureLayout = featureLayout;
            this.featureHost = featureHost;
            this.selectedProduct = selectedProduct;
            this.applicationNetworkMode = applicationNetworkMode;
            // Only the accessor is kept, not the preferences object; all later reads and writes of
            // visibility flags go through it.
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();

            // These subscriptions are never removed, so the model stays reachable from these
            // sources for as long as they live.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleApplicationNetworkModeCurrentModeChanged;
            this.featureHost.ActiveFeatureImplementationChanged += this.HandleActiveFeatureImplementationChanged;
            this.featureHost.FeatureUpdated += this.HandleFeatureHostFeatureUpdated;
            this.selectedProduct.ProductTypeChanged += this.HandleSelectedProductChanged;
        }

        #region Methods

        /// <summary>
        /// Opens Fuse.
        /// </summary>
        public void OpenFuse()
        {
            // Callers are expected to check IsFuseInstalled first; a null registry value makes
            // Path.Combine throw here.
            string path = this.systemHelper.GetRegistryValue(ProductSupportToolForStoreMainFormModel.FuseRegistryKey, "InstPath");
            string fuseApplication = Path.Combine(path, "fuse.exe");
            this.systemHelper.StartProcess(fuseApplication);
        }
        
        /// <summary>
        /// Opens Multi IMEI reader.
        /// </summary>
        public void OpenMultiImeiReader()
        {
            string path = this.systemHelper.GetRegistryValue(ProductSupportToolForStoreMainFormModel.MultiImeiReaderRegistryKey, "InstPath");
            // Callers are expected to check IsMultiImeiReaderInstalled first; a null registry
            // value makes Path.Combine throw here.
            string multiIMEIReader = Path.Combine(path, "MultiImeiReaderApplication.exe");
            this.systemHelper.StartProcess(multiIMEIReader);
        }

        /// <summary>
        /// Returns a value indicating whether Fuse is installed, that is, has its install folder
        /// in the registry.
        /// </summary>
        /// <returns>True if Fuse is installed.</returns>
        public bool IsFuseInstalled()
        {
            return !string.IsNullOrEmpty(this.systemHelper.GetRegistryValue(ProductSupportToolForStoreMainFormModel.FuseRegistryKey, "InstPath"));
        }

        /// <summary>
        /// Returns a value is multi IMEI reader is installed.
        /// </summary>
        /// <returns>True if multi IMEI reader is installed.</returns>
        public bool IsMultiImeiReaderInstalled()
        {
            string path = this.systemHelper.GetRegistryValue(ProductSupportToolForStoreMainFormModel.MultiImeiReaderRegistryKey, "InstPath");

            // Both the registry value and the executable on disk must be present; the
            // short-circuit keeps Path.Combine from receiving a null or empty path.
            return !string.IsNullOrEmpty(path) && this.systemHelper.FileExists(Path.Combine(path, "MultiImeiReaderApplication.exe"));
        }

        /// <summary>
        /// Returns a value indicating whether the feature manager button is visible on the form.
        /// </summary>
        /// <returns>True if feature manager button is visible.</returns>
        public bool IsFeatureManagerMenuItemActivated()
        {
            // The key name must match the one stored in application preferences; the result
            // depends entirely on what Read returns for it.
            return this.preferencesAccessor.Read<bool>("ShowFeatureManagerMenuItem");
        }

        /// <summary>
        /// Closes currently connected product.
        /// </summary>
        public void CloseProduct()
        {
            ((ISelectedProductControl)this.selectedProduct).CloseProduct();
        }
 
        /// <summary>
        /// Closes the application.
        /// </summary>
        public void CloseApplication()
        {
            // Exit asks all message loops to close; it returns to the caller, so code after this
            // call still runs.
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Gets a collection of feature groups and feature names included in TeltaLor.
        /// </summary>
        /// <returns>Collection of feature groups and feature names.</returns>
        public IFeatureGroup GetFeaturesGroup()
        {
            return this.featureLayout.GetFeatureGroup();
        }

        /// <summary>
        /// Gets a product adaptation name from product conficuration.
        /// </summary>
        /// <returns>ProductAdaptationName.</returns>
        public string GetProductAdaptationName()
        {
            // Resolves through the current product type, so the result is null when no product is
            // connected.
            return this.GetProductAdaptationName(this.selectedProduct.ProductType);
        }

        /// <summary>
        /// Sets a specified feature active in the feature host.
        /// </summary>
        /// <param name="featureName">Name of feature to be activated.</param>
        public void ActivateFeature(string featureName)
        {
            // Only sets the named feature active; the resulting plug-in change reaches listeners
            // through ActiveFeatureImplementationChanged, not from this call.
            this.featureHost.SetIsActive(featureName, true);
        }

        /// <summary>
        /// Gets a plugin instance of a currently active feature.
        /// </summary>
        /// <returns>Active feature implementation plugin instance.</returns>
        public object GetActivePlugIn()
        {
            return this.GetPlugInInstance(this.featureHost.ActiveFeatureImplementation);
        }

        /// <summary>
        /// Gets a value indicating wheter a product is connected.
        /// </summary>
        /// <returns>True if a product is confirmed or forced.</returns>
        public bool IsProductConnected()
        {
            // A product counts as connected whenever a type is known, whether detected or forced;
            // an empty string would still count here.
            return this.selectedProduct.ProductType != null;
        }

        /// <summary>
        /// Returns value indicating whether the product was forced.
        /// </summary>
        /// <returns>True if the product was forced.</returns>
        public bool IsProductForced()
        {
            return this.selectedProduct.IsProductTypeForced;
        }

        /// <summary>
        /// Gets the current application network mode.
        /// </summary>
        /// <returns>Returns current application network mode.</returns>
        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return this.applicationNetworkMode.GetCurrentMode();
        }

        /// <summary>
        /// Sets the application network mode.
        /// </summary>
        /// <param name="isOnlineMode">True if online mode should be set.</param>
        public void SetApplicationNetworkMode(bool isOnlineMode)
        {
            // Listeners learn of the change through the CurrentModeChanged subscription, which
            // re-raises ApplicationNetworkModeChanged.
            this.applicationNetworkMode.SetOnlineMode(isOnlineMode);
        }

        /// <summary>
        /// Gets a value indicating whether the Action Report Log is visible.
        /// </summary>
        /// <returns>True if Action Report Log is visible.</returns>
        public bool GetActionReportLogVisibility()
        {
            return this.preferencesAccessor.Read<bool>("ShowActionReportLog");
        }

        /// <summary>
        /// Sets the visibility of the Action Report Log View.
        /// </summary>
        /// <param name="showActionReportLog">True if Action Report Log should be visible.</param>
        public void SetActionReportLogVisibility(bool showActionReportLog)
        {
            // Writes the same key read by GetActionReportLogVisibility, so both must keep the
            // identical name.
            this.preferencesAccessor.Write<bool>("ShowActionReportLog", showActionReportLog);
        }

        /// <summary>
        /// Returns a plugin instance from feature implementation.
        /// </summary>
        /// <param name="implementation">feature implementation for which instance is requested.</param>
        /// <returns>Plugin instance of a specified feature implementation or null, if specified implementation is null.</returns>
        private object GetPlugInInstance(FeatureImplementation implementation)
        {
            // No feature may be active, so null is passed through instead of being handed to the
            // feature host.
            if (implementation == null)
            {
                return null;
            }

            return this.featureHost.GetInstance(implementation);
        }

        /// <summary>
        /// Gets a product adaptation name based on a product type.
        /// </summary>
        /// <param name="productType">Product type whose product adaptation name is requested.</param>
        /// <returns>ProductAdaptationName.</returns>
        private string GetProductAdaptationName(string productType)
        {
            // Null and empty product types both yield null, which is why
            // ProductAdaptationChangedEventArgs allows a null name.
            if (string.IsNullOrEmpty(productType))
            {
                return null;
            }

            // Only the product type is used for lookup; the two empty strings leave the other
            // lookup criteria unspecified.
            IProductSupportInfo productSupport = this.productConfiguration.GetProductSupport(productType, string.Empty, string.Empty);
            // A null result from GetProductSupport would throw here; no check is made.
            return productSupport.ProductAdaptationName;
        }

        /// <summary>
        /// Handles ActiveFeatureImplementationChanged event from feature host.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event data.</param>
        private void HandleActiveFeatureImplementationChanged(object sender, FeatureImplementationEventArgs e)
        {
            object plugIn = this.GetPlugInInstance(e.Implementation);
            // Raised even when the plug-in is null, so subscribers see the transition to no active
            // feature.
            OnActivePlugInChanged(new ActivePlugInChangedEventArgs(plugIn));
        }

        /// <summary>
        /// Handles selected product changed event. Raises ProductAdaptationName changed event and ProductType changed event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Selected product event arguments.</param>
        private void HandleSelectedProductChanged(object sender, SelectedProductEventArgs e)
        {
            // The handler is copied to a local first so an unsubscribe on another thread between
            // check and call cannot cause a null invocation.
            EventHandler<SelectedProductEventArgs> productTypeChanged = this.ProductTypeChanged;
            if (productTypeChanged != null)
            {
                productTypeChanged(this, e);
            }

            // Raised after ProductTypeChanged, so handlers of this event can rely on the product
            // type already having been announced.
            EventHandler<ProductAdaptationChangedEventArgs> handler = this.ProductAdaptationChanged;
            if (handler != null)
            {
                // The adaptation name is looked up from the event's product type, not the stored
                // selection, and may be null.
                handler(this, new ProductAdaptationChangedEventArgs(this.GetProductAdaptationName(e.ProductType)));
            }
        }

        /// <summary>
        /// Handles feature host model feature updated. Raises a FeatureUpdated event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event data.</param>
        private void HandleFeatureHostFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            this.OnFeatureUpdated(e);
        }

        /// <summary>
        /// Raises an ActivePlugInChanged event.
        /// </summary>
        /// <param name="args">ActivePlugInChanged event arguments.</param>
        private void OnActivePlugInChanged(ActivePlugInChangedEventArgs args)
        {
            var handler = this.ActivePlugInChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Handles application network mode changed event. Raises an ApplicationNetworkModeChanged event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event data.</param>
        private void HandleApplicationNetworkModeCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.OnApplicationNetworkModeChanged(e);
        }

        /// <summary>
        /// Raises an ApplicationNetworkModeChanged event.
        /// </summary>
        /// <param name="args">ApplicationNetworkModeChanged event arguments.</param>
        private void OnApplicationNetworkModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            var handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises a FeatureUpdated event.
        /// </summary>
        /// <param name="e">Event data.</param>
        private void OnFeatureUpdated(FeatureUpdatedEventArgs e)
        {
            // Traced before the null check, so the message is logged even when nothing is
            // subscribed.
            Tracer<ProductSupportToolForStoreMainFormModel>.WriteInformation("Feature updated, FeatureUpdated event raised");
            EventHandler<FeatureUpdatedEventArgs> handler = this.FeatureUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
