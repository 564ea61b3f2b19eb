/*
 * The outcome of checking the product's software against the selected package.
 */
namespace Nokia.TeltaLor.PlugIns.ProductSoftwareStatus
{
    public enum ProductSoftwareState
    {
        NotAvailable,
        UpToDate,
        OutOfDate,
        NotUpgradeable
    }
}
