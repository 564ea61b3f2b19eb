using StandIns.Phones;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// A phone seen by Fuse. Its name is the product type (the product id while the type is not
    /// known) and the medium.
    /// </summary>
    public sealed class FuseConnectionInternal : IConnection
    {
        internal FuseConnectionInternal(Phone phone)
        {
            this.PhoneId = phone.Id;
            this.MediaType = phone.Media;
            this.ProductType = phone.ProductType;
            this.ProductId = phone.ProductId;
            this.Name = (this.ProductIdentified ? phone.ProductType : phone.ProductId) + " (" + phone.Media + ")";
        }

        public string Name { get; private set; }

        public string MediaType { get; private set; }

        public string ProductType { get; private set; }

        /// <summary>
        /// USB vendor and product id as "vvvv pppp".
        /// </summary>
        public string ProductId { get; private set; }

        public bool ProductConnected
        {
            get { return AttachedPhones.Instance.Find(this.PhoneId) != null; }
        }

        public bool ProductIdentified
        {
            get { return !string.IsNullOrEmpty(this.ProductType); }
        }

        internal string PhoneId { get; private set; }
    }
}
