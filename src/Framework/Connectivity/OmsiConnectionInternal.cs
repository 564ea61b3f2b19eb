using StandIns.Phones;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// A phone seen by OMSI, named by its product type and medium.
    /// </summary>
    public sealed class OmsiConnectionInternal : IConnection
    {
        internal OmsiConnectionInternal(Phone phone)
        {
            this.PhoneId = phone.Id;
            this.MediaType = phone.Media;
            this.ProductType = phone.ProductType;
            this.Name = phone.ProductType + " (" + phone.Media + ")";
        }

        public string Name { get; private set; }

        public string MediaType { get; private set; }

        public string ProductType { get; private set; }

        internal string PhoneId { get; private set; }
    }
}
