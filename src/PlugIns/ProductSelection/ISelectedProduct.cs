using System;

namespace Nokia.TeltaLor.PlugIns.ProductSelection
{
    /// <summary>
    /// The product type worked on: the forced one, else the connected supported product's, else
    /// null. ProductTypeChanged may come on a worker thread.
    /// </summary>
    public interface ISelectedProduct
    {
        event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        string ProductType { get; }

        bool IsProductTypeForced { get; }
    }
}
