using System.Xml.Linq;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// Reads one extension element of a feature in SupportedProducts.xml; false when the element is
    /// not this reader's.
    /// </summary>
    public delegate bool FeatureSupportExtensionReader(XElement element, out object extension);
}
