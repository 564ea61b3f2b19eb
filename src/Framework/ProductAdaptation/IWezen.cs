using System;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The product connected through the Wezen adaptation; Product is null while none is. ProductChanged may
    /// come on a worker thread.
    /// </summary>
    public interface IWezen
    {
        event EventHandler ProductChanged;

        ProductDetails Product { get; }
    }
}
