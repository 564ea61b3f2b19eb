/*
 * A two-column list of product rows that fills only while the view is active. Activate and each
 * later change redraw it on the control's thread, and Deactivate empties it. A subclass passes a
 * reader delegate to InitializeDetails and hooks HandleProductChanged to its adaptation's event.
 * Activation and product changes log an action, while software status changes only redraw.
 */
using System;
using System.Windows.Forms;
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// The common part of the product information views: while active it shows what an adaptation
    /// reads of the connected product, and the software status when given, follows their changes
    /// and reports each read of the product.
    /// </summary>
    public class ProductDetailsView : UserControl, IActivatable
    {
        // In the order of ProductSoftwareState's values.
        private static readonly string[] StatusTexts = { "Not available", "Up-to-date", "Out of date", "Software not upgradeable" };

        /// <summary>
        /// With HeaderStyle None the captions are hidden; each row is an item name plus one value
        /// subitem.
        /// </summary>
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None };

        private Func<ProductDetails> readProduct;

        private IActionReporting reporting;

        private IProductSoftwareStatus softwareStatus;

        private bool isActive;

        public ProductDetailsView()
        {
            this.list.Columns.Add("Item", 110);
            this.list.Columns.Add("Value", 130);
            this.Controls.Add(this.list);
        }

        /// <summary>
        /// Redraws at once and reports the read, so showing the view logs one action.
        /// </summary>
        public void Activate()
        {
            this.isActive = true;
            this.ShowDetails(true);
        }

        /// <summary>
        /// Clearing leaves no stale product while hidden; nothing redraws until the next Activate.
        /// </summary>
        public void Deactivate()
        {
            this.isActive = false;
            this.list.Items.Clear();
        }

        /// <summary>
        /// softwareStatus may be null.
        /// </summary>
        protected void InitializeDetails(Func<ProductDetails> readProduct, IActionReporting reporting, IProductSoftwareStatus softwareStatus)
        {
            this.readProduct = readProduct;
            this.reporting = reporting;
            this.softwareStatus = softwareStatus;
            if (softwareStatus != null)
            {
                // A status change redraws the rows but reports no action.
                softwareStatus.StatusChanged += (sender, e) => this.ShowDetails(false);
            }
        }

        /// <summary>
        /// The handler of the adaptation's ProductChanged.
        /// </summary>
        protected void HandleProductChanged(object sender, EventArgs e)
        {
            this.ShowDetails(true);
        }

        private void ShowDetails(bool report)
        {
            if (this.InvokeRequired)
            {
                // Events may come on worker threads, so the call is queued to the control's thread
                // with the same report flag.
                this.BeginInvoke(new Action<bool>(this.ShowDetails), report);
                return;
            }

            // An inactive view follows nothing, even a change queued before Deactivate.
            if (!this.isActive)
            {
                return;
            }

            // The list is rebuilt on every redraw, so rows are never duplicated.
            this.list.Items.Clear();
            ProductDetails product = this.readProduct();
            if (product == null)
            {
                // With no product, the view shows this one row and reports nothing.
                this.AddRow("Product", "Not available");
                return;
            }

            this.AddRow("Product type", product.ProductType);
            this.AddRow("Product code", product.ProductCode);
            this.AddRow("IMEI", product.Imei);
            this.AddRow("Software version", product.SoftwareVersion);
            this.AddRow("Hardware version", product.HardwareVersion);
            if (this.softwareStatus != null)
            {
                // The status is cast straight to an index, so ProductSoftwareState's values must
                // run 0 to 3 in StatusTexts' order.
                this.AddRow("Software status", StatusTexts[(int)this.softwareStatus.Status]);
            }

            if (report)
            {
                // One action per read, holding the same five values the rows show.
                this.reporting.ReportAction(string.Format("Product read: {0}, code {1}, IMEI {2}, software {3}, hardware {4}", product.ProductType, product.ProductCode, product.Imei, product.SoftwareVersion, product.HardwareVersion));
            }
        }

        private void AddRow(string name, string value)
        {
            // Items.Add fills the Item column; the added subitem fills the Value column.
            this.list.Items.Add(name).SubItems.Add(value);
        }
    }
}
