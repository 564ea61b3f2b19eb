/*
 * Merges the connections of several connectivities into one list and forwards their change events.
 * Initialize subscribes to each connectivity and Dispose unsubscribes. Connections concatenates
 * the lists in the order given and is rebuilt on each read. Before Initialize it is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The connections of the connectivities it was initialized with, and their changes.
    /// </summary>
    public sealed class ConnectionManager : IConnectionManager, IDisposable
    {
        private List<IConnectivity> connectivities = new List<IConnectivity>();

        public event EventHandler ConnectionsChanged;

        public ReadOnlyCollection<IConnection> Connections
        {
            get { return this.connectivities.SelectMany(connectivity => connectivity.Connections).ToList().AsReadOnly(); }
        }

        public void Initialize(List<IConnectivity> connectivities)
        {
            this.connectivities = connectivities;
            connectivities.ForEach(connectivity => connectivity.ConnectionsChanged += this.HandleConnectionsChanged);
        }

        public void Dispose()
        {
            this.connectivities.ForEach(connectivity => connectivity.ConnectionsChanged -= this.HandleConnectionsChanged);
        }

        private void HandleConnectionsChanged(object sender, EventArgs e)
        {
            // Re-raised with the manager as sender, on whatever thread the connectivity used.
            this.ConnectionsChanged?.Invoke(this, e);
        }
    }
}
