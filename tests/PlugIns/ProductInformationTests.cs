using Nokia.TeltaLor.PlugIns.ProductInformation;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Nokia.TeltaLor.ProductAdaptation;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class ProductInformationTests
    {
        public static ProductInformation Create(FakeFramework framework)
        {
            SelectedProduct selectedProduct = new SelectedProduct(framework, framework);
            selectedProduct.Initialize();
            ProductInformation information = new ProductInformation(selectedProduct, framework);
            information.AddReader("Wezen", framework);
            information.AddNormalizer("PAPI", new PapiSoftwareVersionNormalizer(null));
            information.AddNormalizer("Wezen", new WezenSoftwareVersionNormalizer());
            information.AddComparer("Wezen", new WezenSoftwareVersionComparer());
            return information;
        }

        [Fact]
        public void WorksThroughTheSelectedProductsAdaptation()
        {
            FakeFramework framework = new FakeFramework();
            ProductInformation information = Create(framework);
            Assert.Null(information.GetProductInformation());

            framework.Connect("RM-1", "USB");

            Assert.Same(framework.Product, information.GetProductInformation());
            Assert.Equal("V 2.0", information.NormalizeSoftwareVersion(" V 2.0 "));
            Assert.Equal("10.1.3", new PapiSoftwareVersionNormalizer(null).Normalize("V 10.1.3"));
            Assert.True(information.CompareSoftwareVersions("1.10", "1.9.5") > 0);
            Assert.Equal(0, information.CompareSoftwareVersions("1.2", "1.2.0"));
        }
    }
}
