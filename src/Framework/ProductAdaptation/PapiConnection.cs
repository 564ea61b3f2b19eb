using System;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The selected connection while it is a PAPI product's, from Initialize on.
    /// </summary>
    public sealed class PapiConnection : AdaptationConnection, IPapiConnection
    {
        public PapiConnection(ISelectedConnection selectedConnection)
            : base(selectedConnection)
        {
        }

        public void Initialize(Predicate<IConnection> isPapiConnection)
        {
            this.Follow(isPapiConnection);
        }
    }
}
