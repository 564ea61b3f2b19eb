namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The phones attached through Fuse, once it is loaded.
    /// </summary>
    public sealed class FuseConnectivity : PhoneConnectivity
    {
        public FuseConnectivity()
            : base("Fuse", phone => new FuseConnectionInternal(phone))
        {
        }

        public void LoadFuse()
        {
            this.Start();
        }
    }
}
