/*
 * Declares what the main form presenter needs from the application. It has change events for the
 * product adaptation, product type, features, network mode and active plug-in. It has queries
 * about installed tools, the connected or forced product and the current network mode. It has
 * commands that open tools, close the product or the application, activate a feature by its name,
 * and set the network mode and the action report log visibility.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System;
    using Nokia.TeltaLor.Net;
    using Nokia.TeltaLor.PlugIns.FeatureHost;
    using Nokia.TeltaLor.PlugIns.FeatureLayout;
    using Nokia.TeltaLor.PlugIns.ProductSelection;

    /// <summary>
    /// The main window's state and commands, over the framework's services.
    /// </summary>
    public interface IProductSupportToolForStoreMainFormModel
    {
        event EventHandler<ProductAdaptationChangedEventArgs> ProductAdaptationChanged;

        event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        event EventHandler<ActivePlugInChangedEventArgs> ActivePlugInChanged;

        void OpenFuse();

        bool IsFuseInstalled();

        void OpenMultiImeiReader();

        bool IsMultiImeiReaderInstalled();

        bool IsFeatureManagerMenuItemActivated();

        void CloseProduct();

        void CloseApplication();

        IFeatureGroup GetFeaturesGroup();

        string GetProductAdaptationName();

        void ActivateFeature(string featureName);

        object GetActivePlugIn();

        bool IsProductConnected();

        bool IsProductForced();

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        /// <summary>
        /// True asks for online mode and false for offline.
        /// </summary>
        void SetApplicationNetworkMode(bool isOnlineMode);

        bool GetActionReportLogVisibility();

        void SetActionReportLogVisibility(bool showActionReportLog);
    }
}
