/*
 * A modal dialog lists each supported product of the configuration by name and type. Selecting
 * exactly one row enables OK, and clicking OK forces that row's type on the selected product
 * before the dialog closes. Initialize must run before the dialog is shown, since it both fills
 * the list and wires the OK click.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.PlugIns.ProductSelection;

namespace Nokia.TeltaLor.PlugIns.OpenProduct
{
    /// <summary>
    /// Dialog: OK works on the chosen supported product without a phone (it forces the product
    /// type); Cancel leaves the selection as it is.
    /// </summary>
    public class OpenProductView : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        /// <summary>
        /// Starts disabled, because the click handler reads SelectedItems[0] and needs exactly one
        /// selected row.
        /// </summary>
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

        public OpenProductView()
        {
            this.Text = "Open Product";
            this.ClientSize = new Size(320, 320);
            this.Padding = new Padding(8);
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.list.Columns.Add("Product", 180);
            this.list.Columns.Add("Type", 100);
            // The check is for exactly one row, which is what keeps the OK handler's
            // SelectedItems[0] from failing.
            this.list.SelectedIndexChanged += (sender, e) => this.okButton.Enabled = this.list.SelectedItems.Count == 1;
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, this.okButton });
            this.Controls.AddRange(new Control[] { this.list, buttons });
            // Enter and Escape go to OK and Cancel, and each button's DialogResult closes the
            // modal form.
            this.AcceptButton = this.okButton;
            this.CancelButton = cancelButton;
        }

        public void Initialize(IProductConfiguration productConfiguration, ISelectedProduct selectedProduct)
        {
            // The selected product is cast to its control interface, so the instance passed in
            // must also implement ISelectedProductControl or the click throws. SubItems[1] is the
            // Type column filled below.
            this.okButton.Click += (sender, e) => ((ISelectedProductControl)selectedProduct).ForceProductType(this.list.SelectedItems[0].SubItems[1].Text);
            // Rows follow the order of SupportedProducts: the name goes in the first column and
            // the type in the second.
            foreach (IProductSupportInfo product in productConfiguration.SupportedProducts)
            {
                this.list.Items.Add(new ListViewItem(new[] { product.ProductName, product.ProductType }));
            }
        }
    }
}
