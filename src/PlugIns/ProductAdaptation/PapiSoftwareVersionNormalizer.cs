using Nokia.TeltaLor.PlugIns.ProductInformation;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// Drops the "V " of PAPI versions such as "V 10.1.3".
    /// </summary>
    public sealed class PapiSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        private readonly IPapi papi;

        public PapiSoftwareVersionNormalizer(IPapi papi)
        {
            this.papi = papi;
        }

        public string Normalize(string version)
        {
            return version.Trim().TrimStart('V', ' ');
        }
    }
}
