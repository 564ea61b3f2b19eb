using System;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The connections of all managed connectivities. ConnectionsChanged may come on a worker
    /// thread.
    /// </summary>
    public interface IConnectionManager
    {
        event EventHandler ConnectionsChanged;

        ReadOnlyCollection<IConnection> Connections { get; }
    }
}
