using Nokia.TeltaLor.PlugIns.ProductInformation;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// Wezen versions such as "1.0.2" are already plain.
    /// </summary>
    public sealed class WezenSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        public string Normalize(string version)
        {
            return version.Trim();
        }
    }
}
