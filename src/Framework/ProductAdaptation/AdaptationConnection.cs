/*
 * Filters the application's selected connection through a predicate that a subclass gives to
 * Follow. Follow subscribes to the selection's changes and also evaluates once right away. Update
 * keeps Connection equal to the selection when the predicate accepts it, else null, and raises
 * ConnectionChanged only when that result differs from before.
 */
using System;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The selected connection while the adaptation's predicate takes it as its own, else null.
    /// </summary>
    public abstract class AdaptationConnection
    {
        private readonly ISelectedConnection selectedConnection;

        internal AdaptationConnection(ISelectedConnection selectedConnection)
        {
            this.selectedConnection = selectedConnection;
        }

        public event EventHandler ConnectionChanged;

        public IConnection Connection { get; private set; }

        protected void Follow(Predicate<IConnection> isOwn)
        {
            this.selectedConnection.ConnectionChanged += (sender, args) => this.Update(isOwn);
            this.Update(isOwn);
        }

        private void Update(Predicate<IConnection> isOwn)
        {
            IConnection connection = this.selectedConnection.Connection;
            connection = connection != null && isOwn(connection) ? connection : null;
            // The comparison is by reference, so moving between two rejected connections, which is
            // null to null, raises nothing.
            if (connection != this.Connection)
            {
                this.Connection = connection;
                this.ConnectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
