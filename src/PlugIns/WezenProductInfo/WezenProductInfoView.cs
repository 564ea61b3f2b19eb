/*
 * Shows the product Wezen reports, with its software status: Initialize gives the base view a
 * getter for Wezen's current product and subscribes to Wezen's product changes.
 */
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns.WezenProductInfo
{
    /// <summary>
    /// The information and software status of the product connected through Wezen.
    /// </summary>
    public class WezenProductInfoView : ProductDetailsView
    {
        public void Initialize(IWezen wezen, IPreferences preferences, IActionReporting reporting, IProductSoftwareStatus productSoftwareStatus)
        {
            // The lambda reads wezen.Product at each call, so it returns whichever product Wezen
            // holds at that moment.
            this.InitializeDetails(() => wezen.Product, reporting, productSoftwareStatus);
            wezen.ProductChanged += this.HandleProductChanged;
        }
    }
}
