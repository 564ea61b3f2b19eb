using Nokia.TeltaLor.Connectivity;
using StandIns.Phones;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The OMSI product, read from the attached phones by its id; the loader and connectivity
    /// are not needed for that.
    /// </summary>
    public sealed class Omsi : AdaptationProduct, IOmsi
    {
        public Omsi(OmsiConnection connection, OmsiLoader omsiLoader)
            : base(connection)
        {
        }

        public void SetConnectivity(OmsiConnectivity connectivity)
        {
        }

        public void Initialize()
        {
            this.Follow();
        }

        internal override Phone ReadPhone(string phoneId)
        {
            return AttachedPhones.Instance.Find(phoneId);
        }
    }
}
