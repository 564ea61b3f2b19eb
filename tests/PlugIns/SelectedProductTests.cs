using System.Collections.Generic;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class SelectedProductTests
    {
        [Fact]
        public void TheForcedTypeComesBeforeTheSupportedConnectedProduct()
        {
            FakeFramework framework = new FakeFramework();
            SelectedProduct selectedProduct = new SelectedProduct(framework, framework);
            selectedProduct.Initialize();
            List<string> changes = new List<string>();
            selectedProduct.ProductTypeChanged += (sender, e) => changes.Add(e.ProductType);

            framework.Connect("RM-9", "USB");
            framework.Connect("RM-1", "USB");
            selectedProduct.ForceProductType("RM-5");
            Assert.True(selectedProduct.IsProductTypeForced);
            framework.Connect(null, null);
            selectedProduct.CloseProduct();

            Assert.False(selectedProduct.IsProductTypeForced);
            Assert.Equal(new[] { "RM-1", "RM-5", null }, changes);
        }
    }
}
