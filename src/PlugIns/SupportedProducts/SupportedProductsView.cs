/*
 * A dialog that lists supported products as rows of name, type and adaptation. The constructor
 * only builds the layout and the Close button. Initialize fills the rows from the product
 * configuration.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Configuration;

namespace Nokia.TeltaLor.PlugIns.SupportedProducts
{
    /// <summary>
    /// Dialog: the supported products, with their type and adaptation.
    /// </summary>
    public class SupportedProductsView : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details };

        public SupportedProductsView()
        {
            this.Text = "Supported Products";
            this.ClientSize = new Size(400, 320);
            this.Padding = new Padding(8);
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.list.Columns.Add("Product", 180);
            this.list.Columns.Add("Type", 100);
            this.list.Columns.Add("Adaptation", 90);
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(closeButton);
            // The filling list comes first in the collection, so the bottom-docked button panel is
            // laid out before it and the list takes only the space that remains.
            this.Controls.AddRange(new Control[] { this.list, buttons });
            // Enter and Escape both close the dialog with DialogResult.Cancel.
            this.AcceptButton = this.CancelButton = closeButton;
        }

        public void Initialize(IProductConfiguration productConfiguration)
        {
            // Each call appends and nothing clears the list, so a second call lists every product
            // again.
            foreach (IProductSupportInfo product in productConfiguration.SupportedProducts)
            {
                // The three values must stay in the order of the columns added in the constructor.
                this.list.Items.Add(new ListViewItem(new[] { product.ProductName, product.ProductType, product.ProductAdaptationName }));
            }
        }
    }
}
