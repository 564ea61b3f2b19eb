namespace Nokia.TeltaLor.PlugIns.ProductSelection
{
    /// <summary>
    /// Forces a product type, or drops the forced one.
    /// </summary>
    public interface ISelectedProductControl
    {
        void ForceProductType(string productType);

        void CloseProduct();
    }
}
