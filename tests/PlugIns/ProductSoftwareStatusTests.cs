using System.Collections.Generic;
using Nokia.TeltaLor.PlugIns.ProductSoftwareStatus;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class ProductSoftwareStatusTests
    {
        [Fact]
        public void StatusComparesTheProductWithTheSelectedPackage()
        {
            FakeFramework framework = new FakeFramework();
            ProductSoftwareStatus status = new ProductSoftwareStatus(framework, ProductInformationTests.Create(framework), framework);
            List<ProductSoftwareState> changes = new List<ProductSoftwareState>();
            status.StatusChanged += (sender, e) => changes.Add(status.Status);

            framework.SelectPackage("2.0");
            framework.Connect("RM-1", "USB");
            framework.SelectPackage("2.1");
            framework.SelectPackage("1.9");
            framework.Connect(null, null);

            Assert.Equal(new List<ProductSoftwareState> { ProductSoftwareState.UpToDate, ProductSoftwareState.OutOfDate, ProductSoftwareState.NotUpgradeable, ProductSoftwareState.NotAvailable }, changes);
        }
    }
}
