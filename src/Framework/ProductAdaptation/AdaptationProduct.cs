using System;
using Nokia.TeltaLor.Connectivity;
using StandIns.Phones;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The details of the phone on an adaptation's connection, read through the adaptation's
    /// library whenever that connection changes.
    /// </summary>
    public abstract class AdaptationProduct
    {
        private readonly AdaptationConnection connection;

        internal AdaptationProduct(AdaptationConnection connection)
        {
            this.connection = connection;
        }

        public event EventHandler ProductChanged;

        public ProductDetails Product { get; private set; }

        /// <summary>
        /// The connected phone as the library reads it now; null without one.
        /// </summary>
        internal Phone ReadPhone()
        {
            IConnection connection = this.connection.Connection;
            return connection == null ? null : this.ReadPhone((connection as FuseConnectionInternal)?.PhoneId ?? (connection as OmsiConnectionInternal)?.PhoneId);
        }

        internal abstract Phone ReadPhone(string phoneId);

        protected void Follow()
        {
            this.connection.ConnectionChanged += (sender, args) => this.Update();
            this.Update();
        }

        private void Update()
        {
            Phone phone = this.ReadPhone();
            if (phone != null || this.Product != null)
            {
                this.Product = phone == null ? null : new ProductDetails(phone.ProductType, phone.ProductCode, phone.Imei, phone.SoftwareVersion, phone.HardwareVersion);
                this.ProductChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
