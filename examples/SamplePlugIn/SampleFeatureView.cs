using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.ProductSelection;

namespace Nokia.TeltaLor.Examples.SamplePlugIn
{
    /// <summary>
    /// A feature plug-in: the control shown in the main area while the feature is active. The
    /// plug-in manager creates it once, handing in the registered ISelectedProduct.
    /// </summary>
    [Feature("SampleFeature", "Sample Feature")]
    public class SampleFeatureView : UserControl
    {
        private readonly Label productLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        private readonly ISelectedProduct selectedProduct;

        public SampleFeatureView(ISelectedProduct selectedProduct)
        {
            this.selectedProduct = selectedProduct;
            this.Controls.Add(this.productLabel);
            this.selectedProduct.ProductTypeChanged += (sender, e) => this.ShowProduct();
            this.ShowProduct();
        }

        /// <summary>
        /// The product can change on a worker thread.
        /// </summary>
        private void ShowProduct()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.ShowProduct));
                return;
            }

            this.productLabel.Text = "Selected product: " + (this.selectedProduct.ProductType ?? "none");
        }
    }
}
