using System.IO;
using Nokia.TeltaLor.DataPackages;
using Nokia.TeltaLor.Diagnostics;
using StandIns.Phones;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// The PAPI product, read through the PAPI library of the given folder; without the library
    /// there is no product.
    /// </summary>
    public sealed class Papi : AdaptationProduct, IPapi
    {
        public Papi(PapiConnection connection, IDataPackage dataPackage)
            : base(connection)
        {
        }

        internal PapiLibrary Library { get; private set; }

        public void Initialize(string papiPath)
        {
            try
            {
                this.Library = new PapiLibrary(papiPath);
            }
            catch (DirectoryNotFoundException exception)
            {
                Tracer<Papi>.WriteWarning(exception, "PAPI could not be loaded.");
            }

            this.Follow();
        }

        internal override Phone ReadPhone(string phoneId)
        {
            return this.Library?.ReadPhone(phoneId);
        }
    }
}
