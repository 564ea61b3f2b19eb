using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The selected connection while it is one of OMSI's.
    /// </summary>
    public sealed class OmsiConnection : AdaptationConnection, IOmsiConnection
    {
        public OmsiConnection(ISelectedConnection selectedConnection)
            : base(selectedConnection)
        {
            this.Follow(connection => connection is OmsiConnectionInternal);
        }
    }
}
