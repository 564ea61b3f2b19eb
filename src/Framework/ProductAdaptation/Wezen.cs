using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.DataPackages;
using StandIns.Phones;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The Wezen product, read through the Wezen library, which finds the phone by its id without
    /// the connectivity.
    /// </summary>
    public sealed class Wezen : AdaptationProduct, IWezen
    {
        public Wezen(WezenConnection connection, IDataPackage dataPackage)
            : base(connection)
        {
        }

        public void SetConnectivity(FuseConnectivity connectivity)
        {
        }

        public void Initialize()
        {
            this.Follow();
        }

        internal override Phone ReadPhone(string phoneId)
        {
            return WezenLibrary.ReadPhone(phoneId);
        }
    }
}
