using System;

namespace Nokia.TeltaLor.PlugIns.ProductSoftwareStatus
{
    /// <summary>
    /// The connected product's software against the selected data package's. StatusChanged may
    /// come on a worker thread.
    /// </summary>
    public interface IProductSoftwareStatus
    {
        event EventHandler StatusChanged;

        ProductSoftwareState Status { get; }
    }
}
