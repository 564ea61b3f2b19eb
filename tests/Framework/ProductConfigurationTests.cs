/*
 * Checks that ProductConfiguration finds a product listed in SupportedProducts.xml by type
 * regardless of case, but only when the adaptation also matches. It also checks the product's
 * features and that a feature extension comes from the reader that recognises the element.
 */
using System.IO;
using System.Xml.Linq;
using Nokia.TeltaLor.Configuration;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class ProductConfigurationTests
    {
        [Fact]
        public void GivesAListedProductWithItsFeaturesAndAKnowingReadersExtension()
        {
            using (TestApplicationInfo info = new TestApplicationInfo())
            {
                File.WriteAllText(Path.Combine(info.ApplicationAssemblyDirectoryPath, "SupportedProducts.xml"),
                    "<products><product type='RM-8001' name='Lumo' adaptation='Wezen'><feature name='Flash'><media>USB</media></feature></product></products>");
                var configuration = new ProductConfiguration(info);
                configuration.LoadSupportedProducts();
                // The assignment yields null, so this reader reports false and adds nothing to the
                // feature's extensions.
                configuration.AddFeatureSupportExtensionReader((XElement element, out object extension) => (extension = null) != null);
                // This reader reports true with the element's text, so <media>USB</media> becomes
                // the single extension "USB".
                configuration.AddFeatureSupportExtensionReader((XElement element, out object extension) => (extension = element.Value) != null);

                // The lower-case "rm-8001" still finds the product, so the type match ignores
                // case.
                IProductSupportInfo product = configuration.GetProductSupport("rm-8001", "", "Wezen");
                Assert.Equal("Lumo", product.ProductName);
                Assert.Equal("Flash", product.Features[0].FeatureName);
                Assert.Equal(new object[] { "USB" }, product.Features[0].Extensions);
                // The type matches but the adaptation does not, so no product is returned.
                Assert.Null(configuration.GetProductSupport("RM-8001", "", "PAPI"));
                Assert.Null(configuration.GetProductSupport("RM-9999", "", ""));
            }
        }
    }
}
