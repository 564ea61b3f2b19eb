using System;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The connections one connectivity library sees. ConnectionsChanged may come on a worker
    /// thread.
    /// </summary>
    public interface IConnectivity
    {
        event EventHandler ConnectionsChanged;

        ReadOnlyCollection<IConnection> Connections { get; }
    }
}
