/*
 * Fills the shared product details view with what PAPI reads of the connected product. It redraws
 * and reports again each time PAPI raises ProductChanged.
 */
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns.PapiProductInfo
{
    /// <summary>
    /// The information and software status of the product connected through PAPI.
    /// </summary>
    public class PapiProductInfoView : ProductDetailsView
    {
        /// <summary>
        /// The delegate reads papi.Product anew on every redraw. Activate calls the stored reader,
        /// so this must run first.
        /// </summary>
        public void Initialize(IPapi papi, IPreferences preferences, IActionReporting reporting, IProductSoftwareStatus productSoftwareStatus)
        {
            this.InitializeDetails(() => papi.Product, reporting, productSoftwareStatus);
            papi.ProductChanged += this.HandleProductChanged;
        }
    }
}
