/*
 * Holds the connection the user chose and raises ConnectionChanged whenever it changes, including
 * when the manager's list drops it. Select is the only place Connection is set, so the user's
 * choice and the manager's ConnectionsChanged handler share one change check and one event.
 */
using System;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The chosen connection; it clears when the connection leaves the manager's list.
    /// </summary>
    public sealed class SelectedConnection : ISelectedConnection
    {
        private readonly IConnectionManager connectionManager;

        public SelectedConnection(IConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
            connectionManager.ConnectionsChanged += this.HandleConnectionsChanged;
        }

        public event EventHandler ConnectionChanged;

        public IConnection Connection { get; private set; }

        public void Select(IConnection connection)
        {
            // Interface values compare by reference here, so selecting the same instance again
            // raises nothing.
            if (connection != this.Connection)
            {
                this.Connection = connection;
                this.ConnectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void HandleConnectionsChanged(object sender, EventArgs e)
        {
            // With nothing selected, Contains(null) is normally false and Select(null) then does
            // nothing, since the value is unchanged.
            if (!this.connectionManager.Connections.Contains(this.Connection))
            {
                this.Select(null);
            }
        }
    }
}
