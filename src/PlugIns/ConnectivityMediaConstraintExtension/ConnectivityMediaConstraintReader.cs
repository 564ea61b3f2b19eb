/*
 * Turns a connectivityMedia XML element into a ConnectivityMediaConstraint that holds the
 * element's trimmed text. Any other element name yields null and false. The reader keeps no state,
 * so the single shared Instance serves every call.
 */
using System.Xml.Linq;

namespace Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension
{
    /// <summary>
    /// Reads a feature's &lt;connectivityMedia&gt;USB&lt;/connectivityMedia&gt; in SupportedProducts.xml.
    /// </summary>
    public sealed class ConnectivityMediaConstraintReader
    {
        public static readonly ConnectivityMediaConstraintReader Instance = new ConnectivityMediaConstraintReader();

        public bool TryRead(XElement element, out object extension)
        {
            extension = element.Name.LocalName == "connectivityMedia" ? new ConnectivityMediaConstraint(element.Value.Trim()) : null;
            return extension != null;
        }
    }
}
