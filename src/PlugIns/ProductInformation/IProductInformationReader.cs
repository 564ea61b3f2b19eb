using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.ProductInformation
{
    /// <summary>
    /// Reads the connected product through one adaptation; null while none is connected.
    /// </summary>
    public interface IProductInformationReader
    {
        ProductDetails ReadProductInformation();
    }
}
