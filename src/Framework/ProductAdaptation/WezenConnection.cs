using System;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The selected connection while it is a Wezen product's.
    /// </summary>
    public sealed class WezenConnection : AdaptationConnection, IWezenConnection
    {
        public WezenConnection(ISelectedConnection selectedConnection, Predicate<IConnection> isWezenConnection)
            : base(selectedConnection)
        {
            this.Follow(isWezenConnection);
        }
    }
}
