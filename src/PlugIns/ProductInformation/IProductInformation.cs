using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.ProductInformation
{
    /// <summary>
    /// Reads and compares through the reader, comparer and normalizer registered under the
    /// selected product's adaptation name.
    /// </summary>
    public interface IProductInformation
    {
        /// <summary>
        /// Null when no product is selected or its adaptation has no reader.
        /// </summary>
        ProductDetails GetProductInformation();

        int CompareSoftwareVersions(string version, string otherVersion);

        string NormalizeSoftwareVersion(string version);
    }
}
