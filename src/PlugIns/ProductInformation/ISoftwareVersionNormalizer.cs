namespace Nokia.TeltaLor.PlugIns.ProductInformation
{
    /// <summary>
    /// Brings a software version of one adaptation into its plain dotted form.
    /// </summary>
    public interface ISoftwareVersionNormalizer
    {
        string Normalize(string version);
    }
}
