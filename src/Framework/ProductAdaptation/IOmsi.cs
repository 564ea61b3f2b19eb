using System;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The product connected through the OMSI adaptation; Product is null while none is. ProductChanged may
    /// come on a worker thread.
    /// </summary>
    public interface IOmsi
    {
        event EventHandler ProductChanged;

        ProductDetails Product { get; }
    }
}
