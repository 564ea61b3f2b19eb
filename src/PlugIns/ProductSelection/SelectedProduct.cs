/*
 * Works out the selected product type from a forced type and the selected connection, and raises
 * ProductTypeChanged only when that result changes. Initialize subscribes to connection changes
 * and computes the first value. ForceProductType and CloseProduct set or clear the forced type and
 * recompute it. Update is the only place where ProductType is set.
 */
using System;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.PlugIns.ProductSelection
{
    /// <summary>
    /// The forced product type, else the connected product's type when the configuration supports
    /// it, else null.
    /// </summary>
    public sealed class SelectedProduct : ISelectedProduct, ISelectedProductControl
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly IProductConfiguration productConfiguration;
        /// <summary>
        /// Null means nothing is forced; CloseProduct sets it back to null.
        /// </summary>
        private string forcedProductType;

        public SelectedProduct(ISelectedConnection selectedConnection, IProductConfiguration productConfiguration)
        {
            this.selectedConnection = selectedConnection;
            this.productConfiguration = productConfiguration;
        }

        public event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        public string ProductType { get; private set; }

        public bool IsProductTypeForced
        {
            get
            {
                return this.forcedProductType != null;
            }
        }

        public void Initialize()
        {
            this.selectedConnection.ConnectionChanged += (sender, e) => this.Update();
            // Until Initialize runs, ProductType stays null and connection changes are not
            // followed.
            this.Update();
        }

        public void ForceProductType(string productType)
        {
            this.forcedProductType = productType;
            this.Update();
        }

        public void CloseProduct()
        {
            this.ForceProductType(null);
        }

        private void Update()
        {
            string productType = this.forcedProductType;
            string connectedType = this.selectedConnection.Connection?.ProductType;
            // A forced type wins even when the configuration doesn't support it; a connected type
            // counts only when GetProductSupport finds it.
            if (productType == null && connectedType != null && this.productConfiguration.GetProductSupport(connectedType, string.Empty, string.Empty) != null)
            {
                productType = connectedType;
            }

            // The comparison skips the event when, for example, a connection change leaves the
            // same type. The event is raised on whatever thread called Update.
            if (productType != this.ProductType)
            {
                this.ProductType = productType;
                this.ProductTypeChanged?.Invoke(this, new SelectedProductEventArgs(productType));
            }
        }
    }
}
