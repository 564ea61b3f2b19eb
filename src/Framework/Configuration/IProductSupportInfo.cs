using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// A supported product: its type, name, adaptation ("PAPI", "OMSI" or "Wezen") and features.
    /// </summary>
    public interface IProductSupportInfo
    {
        string ProductType { get; }

        string ProductName { get; }

        string ProductAdaptationName { get; }

        ReadOnlyCollection<FeatureSupportInfo> Features { get; }
    }
}
