/*
 * Lists the connection manager's connections by name and keeps the list's highlight in step with
 * the selected connection. A change in the set of connections refills the list and then applies
 * the selection again. A change of selection only applies it again. The user picking a row selects
 * that connection. Both change handlers repost themselves to the control's thread when called from
 * another thread. Initialize must run before either event is raised, because the handlers use the
 * stored manager and selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.Preferences;

namespace Nokia.TeltaLor.PlugIns.ConnectionSelection
{
    /// <summary>
    /// The connected phones as their connections change; choosing one selects it, and the list
    /// follows the selection, also when it clears.
    /// </summary>
    public class ConnectionSelectionView : UserControl
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false, FormattingEnabled = true, BackColor = Color.FromArgb(59, 60, 60), ForeColor = Color.White };

        private IConnectionManager connectionManager;

        private ISelectedConnection selectedConnection;

        public ConnectionSelectionView()
        {
            this.Padding = new Padding(3);
            // Format shows each item by its connection's Name, while the item itself stays the
            // IConnection, so IndexOf and SelectedItem work with connections.
            this.list.Format += (sender, e) => e.Value = ((IConnection)e.ListItem).Name;
            this.list.SelectedIndexChanged += this.HandleListSelectedIndexChanged;
            this.Controls.Add(this.list);
            this.Controls.Add(new Label { Text = "Connected phones", Dock = DockStyle.Top, Height = 18, ForeColor = Color.White });
        }

        public void Initialize(IConnectionManager connectionManager, ISelectedConnection selectedConnection, IPreferences preferences)
        {
            this.connectionManager = connectionManager;
            this.selectedConnection = selectedConnection;
            connectionManager.ConnectionsChanged += this.HandleConnectionsChanged;
            selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            // Runs the fill once now, so the list shows the connections that existed before the
            // subscription.
            this.HandleConnectionsChanged(this, EventArgs.Empty);
        }

        private void HandleConnectionsChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.HandleConnectionsChanged), sender, e);
                return;
            }

            this.list.Items.Clear();
            foreach (IConnection connection in this.connectionManager.Connections)
            {
                this.list.Items.Add(connection);
            }

            this.HandleConnectionChanged(sender, e);
        }

        private void HandleConnectionChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.HandleConnectionChanged), sender, e);
                return;
            }

            IConnection connection = this.selectedConnection.Connection;
            // When nothing is selected, or the selected connection is not in the list, IndexOf
            // gives -1 and the highlight is cleared.
            this.list.SelectedIndex = connection == null ? -1 : this.list.Items.IndexOf(connection);
        }

        private void HandleListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the list clears the index, which keeps the selection; showing the
            // selection selects the same connection again, which changes nothing.
            var connection = (IConnection)this.list.SelectedItem;
            if (connection != null)
            {
                this.selectedConnection.Select(connection);
            }
        }
    }
}
