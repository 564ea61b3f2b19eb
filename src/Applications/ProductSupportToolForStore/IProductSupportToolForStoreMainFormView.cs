/*
 * Lets the presenter drive the main window without touching its controls. The presenter can switch
 * controls to suit a product adaptation, fill the tools menu from a feature group and refresh one
 * feature's item. It can also show a plug-in instance or the welcome screen, open the various
 * dialogs, and read or set the work offline check mark.
 */
namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using Nokia.TeltaLor.PlugIns.FeatureLayout;

    /// <summary>
    /// What the main form presenter asks of the main window.
    /// </summary>
    public interface IProductSupportToolForStoreMainFormView
    {
        void UpdateSwitchableControls(string productAdaptationName);

        void SetToolMainMenuItems(IFeatureGroup featureGroup, bool multiImeiInstalled);

        void UpdateMenuItem(Feature feature);

        void ShowFeatureManagerDialog();

        void ShowSupportedProductsDialog();

        void ShowOpenProductDialog();

        void SetCloseProductToolStripMenuItemEnabledProperty(bool propertyValue);

        void ShowTroubleshootingDialog();

        void HidePlugIn();

        void ShowWelcomeScreen();

        void ShowPlugIn(object instance);

        bool IsWorkOfflineToolStripMenuItemChecked();

        void SetWorkOfflineToolStripMenuItemChecked(bool isChecked);

        void ShowPreferences();

        void SetActionReportLogVisibility(bool showActionReportLog);

        void ShowFirmwareDownload();

        void AddFeatureManagerToolItem();

        void AddMultiImeiReaderToolItem();

        void ShowAboutDialog();

        void ShowDownloads();

        void ShowConnectionManagementNotInstalled();
    }
}
