/*
 * Carries the new selected product type of a ProductTypeChanged event; it is null when no product
 * is selected.
 */
using System;

namespace Nokia.TeltaLor.PlugIns.ProductSelection
{
    public sealed class SelectedProductEventArgs : EventArgs
    {
        public SelectedProductEventArgs(string productType)
        {
            this.ProductType = productType;
        }

        public string ProductType { get; private set; }
    }
}
