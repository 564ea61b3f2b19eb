/*
 * A dialog refilled each time it is shown: a line naming the connected product, then the FiRe
 * packages for that product type and code. Offline, or with no product connected, the list stays
 * empty, and the label explains the offline case. Download starts fetching the chosen package into
 * the data package folder and closes the dialog with OK. Initialize must run before the first
 * showing, because the showing code uses the services it stores.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages.DownloadManager;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.Preferences;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Dialog, shown again and again: the connected product and the FiRe packages for it; the
    /// chosen one is downloaded into the data package folder. Offline it lists nothing.
    /// </summary>
    public class FirmwareDownloadView : Form
    {
        /// <summary>
        /// Holds the product line, followed by a blank line and an offline note or listing error
        /// when there is one.
        /// </summary>
        private readonly Label infoLabel = new Label { Dock = DockStyle.Top, Height = 45 };

        private readonly ListView packages = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        private readonly Button downloadButton = new Button { Text = "Download", DialogResult = DialogResult.OK };

        private IDownloadManager downloadManager;

        private IFiReManager fiReManager;

        private IApplicationNetworkMode applicationNetworkMode;

        private IProductInformation productInformation;

        private IPreferences preferences;

        public FirmwareDownloadView()
        {
            this.Text = "Firmware Download";
            this.ClientSize = new Size(480, 320);
            this.Padding = new Padding(8);
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.packages.Columns.Add("Package", 300);
            this.packages.Columns.Add("Software version", 140);
            // Download is offered only while exactly one row is chosen.
            this.packages.SelectedIndexChanged += (sender, e) => this.downloadButton.Enabled = this.packages.SelectedItems.Count == 1;
            // The package comes from the row's Tag, and the folder is read from preferences when
            // the button is clicked.
            this.downloadButton.Click += (sender, e) => this.downloadManager.StartDownload((FiRePackage)this.packages.SelectedItems[0].Tag, DataPackageFolder.GetPath(this.preferences));
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { closeButton, this.downloadButton });
            this.Controls.AddRange(new Control[] { this.packages, this.infoLabel, buttons });
            // Enter presses Download and Escape presses Close.
            this.AcceptButton = this.downloadButton;
            this.CancelButton = closeButton;
        }

        public void Initialize(IDownloadManager downloadManager, IFiReManager fiReManager, IApplicationNetworkMode applicationNetworkMode, IProductInformation productInformation, ISelectedConnection selectedConnection, IPreferences preferences, IApplicationInfo applicationInfo)
        {
            this.downloadManager = downloadManager;
            this.fiReManager = fiReManager;
            this.applicationNetworkMode = applicationNetworkMode;
            this.productInformation = productInformation;
            this.preferences = preferences;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the dialog changes nothing; the list is rebuilt on every showing.
            if (!this.Visible)
            {
                return;
            }

            // Each showing starts empty with Download disabled, so a package from an earlier
            // showing cannot be downloaded.
            this.packages.Items.Clear();
            this.downloadButton.Enabled = false;
            ProductDetails product = this.productInformation.GetProductInformation();
            this.infoLabel.Text = product == null ? "No product connected." : "Product " + product.ProductType + ", code " + product.ProductCode;
            // Offline is checked before the product: an offline dialog still names the product but
            // lists nothing.
            if (!this.applicationNetworkMode.GetCurrentMode().IsOnlineMode)
            {
                this.infoLabel.Text += "\n\nFirmware is downloaded only online.";
                return;
            }

            // Online with no product connected, the label says so and the list stays empty.
            if (product == null)
            {
                return;
            }

            try
            {
                // Each row keeps its package in Tag for the Download click.
                foreach (FiRePackage package in this.fiReManager.GetPackages(product.ProductType, product.ProductCode))
                {
                    this.packages.Items.Add(new ListViewItem(new[] { package.Name, package.SoftwareVersion }) { Tag = package });
                }
            }
            catch (WebException exception)
            {
                // Only a WebException is caught: its message goes under the product line, and rows
                // added before the failure stay listed.
                this.infoLabel.Text += "\n\nThe packages could not be listed: " + exception.Message;
            }
        }
    }
}
