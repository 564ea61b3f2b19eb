/*
 * Shows the product connected through OMSI in the base details view and subscribes to OMSI's
 * ProductChanged, so the base view's handler runs on each change.
 */
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns.OmsiProductInfo
{
    /// <summary>
    /// The information of the product connected through OMSI.
    /// </summary>
    public class OmsiProductInfoView : ProductDetailsView
    {
        public void Initialize(IOmsi omsi, IPreferences preferences, IActionReporting reporting)
        {
            // The lambda reads omsi.Product at each call, so the details follow the current
            // product.
            this.InitializeDetails(() => omsi.Product, reporting, null);
            omsi.ProductChanged += this.HandleProductChanged;
        }
    }
}
