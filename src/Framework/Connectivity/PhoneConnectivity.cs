using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using StandIns.Phones;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The attached phones of one connectivity library. A connection lasts while its phone's entry
    /// stays the same; a changed entry counts as the phone unplugged and plugged in again.
    /// </summary>
    public abstract class PhoneConnectivity : IConnectivity
    {
        private readonly string connectivity;

        private readonly Func<Phone, IConnection> create;

        private Dictionary<string, IConnection> connections = new Dictionary<string, IConnection>();

        internal PhoneConnectivity(string connectivity, Func<Phone, IConnection> create)
        {
            this.connectivity = connectivity;
            this.create = create;
        }

        public event EventHandler ConnectionsChanged;

        public ReadOnlyCollection<IConnection> Connections
        {
            get { return this.connections.Values.ToList().AsReadOnly(); }
        }

        protected void Start()
        {
            AttachedPhones.Instance.PhonesChanged += this.HandlePhonesChanged;
            this.HandlePhonesChanged(null, EventArgs.Empty);
        }

        private void HandlePhonesChanged(object sender, EventArgs e)
        {
            lock (this)
            {
                // Only added to, then never changed, so it keeps the order of the devices file.
                Dictionary<string, IConnection> fresh = new Dictionary<string, IConnection>();
                foreach (Phone phone in AttachedPhones.Instance.Phones.Where(phone => string.Equals(phone.Connectivity, this.connectivity, StringComparison.OrdinalIgnoreCase)))
                {
                    string entry = string.Join("|", phone.Id, phone.Media, phone.ProductId, phone.ProductType, phone.ProductCode, phone.Imei, phone.SoftwareVersion, phone.HardwareVersion, phone.Mode);
                    IConnection connection;
                    fresh[entry] = this.connections.TryGetValue(entry, out connection) ? connection : this.create(phone);
                }

                if (fresh.Values.SequenceEqual(this.connections.Values))
                {
                    return;
                }

                this.connections = fresh;
            }

            this.ConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
