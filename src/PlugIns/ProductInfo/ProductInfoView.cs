/*
 * A panel shows the selected product: its configured name (or the raw type when the configuration
 * doesn't know it), its type, and a note when the type was forced rather than connected.
 * Initialize stores the three services, subscribes to ProductTypeChanged and draws the current
 * state. Each change is moved to the UI thread and redrawn, and when a product is now selected it
 * is reported with the name shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns.ProductInfo
{
    /// <summary>
    /// The selected product's name and type, marked when it was opened rather than connected, or
    /// that no product is connected. Each product selected is reported.
    /// </summary>
    public class ProductInfoView : UserControl
    {
        private readonly Label nameLabel = new Label { Dock = DockStyle.Top, Height = 24, ForeColor = Color.White, Font = new Font("Arial", 11F, FontStyle.Bold) };

        private readonly Label detailsLabel = new Label { Dock = DockStyle.Fill, ForeColor = Color.White };

        private ISelectedProduct selectedProduct;

        private IProductConfiguration productConfiguration;

        private IActionReporting reporting;

        public ProductInfoView()
        {
            this.Padding = new Padding(3, 10, 3, 3);
            this.Controls.Add(this.detailsLabel);
            // The name label is added last, so it docks first and takes the top strip, and the
            // fill label takes the rest.
            this.Controls.Add(this.nameLabel);
        }

        public void Initialize(ISelectedProduct selectedProduct, IProductConfiguration productConfiguration, IActionReporting reporting)
        {
            this.selectedProduct = selectedProduct;
            this.productConfiguration = productConfiguration;
            this.reporting = reporting;
            // Subscribes before drawing, so a change raised after this point is not missed.
            selectedProduct.ProductTypeChanged += this.HandleProductTypeChanged;
            this.ShowProduct();
        }

        private void HandleProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // ProductTypeChanged may arrive on a worker thread; BeginInvoke reruns this
                // handler on the UI thread.
                this.BeginInvoke(new EventHandler<SelectedProductEventArgs>(this.HandleProductTypeChanged), sender, e);
                return;
            }

            this.ShowProduct();
            // A change to no product redraws "No product connected" but reports nothing.
            if (e.ProductType != null)
            {
                // The report reads nameLabel.Text, so ShowProduct must run first to put the new
                // name there.
                this.reporting.ReportAction("Product selected: " + this.nameLabel.Text + " (" + e.ProductType + ")");
            }
        }

        private void ShowProduct()
        {
            string productType = this.selectedProduct.ProductType;
            if (productType == null)
            {
                this.nameLabel.Text = "No product connected";
                this.detailsLabel.Text = string.Empty;
                return;
            }

            // Only the type is looked up, with empty strings for the other two arguments; a null
            // result falls back to showing the type as the name.
            IProductSupportInfo product = this.productConfiguration.GetProductSupport(productType, string.Empty, string.Empty);
            this.nameLabel.Text = product == null ? productType : product.ProductName;
            // For a forced type X, this gives "Type: X" and then a second line, "Opened without a
            // phone".
            this.detailsLabel.Text = "Type: " + productType + (this.selectedProduct.IsProductTypeForced ? Environment.NewLine + "Opened without a phone" : string.Empty);
        }
    }
}
