namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// Compares normalized PAPI versions as dotted numbers.
    /// </summary>
    public sealed class PapiSoftwareVersionComparer : WezenSoftwareVersionComparer
    {
        private readonly IPapi papi;

        public PapiSoftwareVersionComparer(IPapi papi)
        {
            this.papi = papi;
        }
    }
}
