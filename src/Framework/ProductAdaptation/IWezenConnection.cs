using System;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The selected connection while it is this adaptation's, else null. ConnectionChanged may
    /// come on a worker thread.
    /// </summary>
    public interface IWezenConnection
    {
        event EventHandler ConnectionChanged;

        IConnection Connection { get; }
    }
}
