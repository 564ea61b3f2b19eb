namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The phones attached through OMSI, once it is initialized.
    /// </summary>
    public sealed class OmsiConnectivity : PhoneConnectivity
    {
        private OmsiLoader omsiLoader;

        public OmsiConnectivity()
            : base("OMSI", phone => new OmsiConnectionInternal(phone))
        {
        }

        public void SetOmsiLoader(OmsiLoader omsiLoader)
        {
            this.omsiLoader = omsiLoader;
        }

        public void Initialize()
        {
            this.Start();
        }
    }
}
