using System.Collections.Generic;
using System.Linq;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.ProductSelection;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class FeatureHostTests
    {
        [Fact]
        public void SupportFollowsProductMediumAndOverridesWithOneActiveFeature()
        {
            FakeFramework framework = new FakeFramework();
            framework.Features = new List<FeatureSupportInfo>
            {
                new FeatureSupportInfo("Usb", new List<object> { new ConnectivityMediaConstraint("usb") }.AsReadOnly()),
                new FeatureSupportInfo("Any", new List<object>().AsReadOnly())
            }.AsReadOnly();
            SelectedProduct selectedProduct = new SelectedProduct(framework, framework);
            selectedProduct.Initialize();
            FeatureHost host = new FeatureHost(PlugInManagerTests.ScanTestAssembly(), framework, selectedProduct, framework);
            host.Initialize();
            List<string> events = new List<string>();
            host.FeatureUpdated += (sender, e) => events.Add(e.NewFeature.Name + (e.NewFeature.IsSupported ? "+" : "-") + (e.NewFeature.IsActive ? "*" : string.Empty));
            host.ActiveFeatureImplementationChanged += (sender, e) => events.Add("active " + e.Implementation?.FeatureName);

            Assert.Equal(new[] { "Any", "Usb" }, host.GetFeatures().Where(f => !f.IsSupported).Select(f => f.Name).OrderBy(n => n));
            framework.Connect("RM-1", "USB");
            host.SetIsActive("Usb", true);
            host.SetIsActive("Any", true);
            Assert.IsType<FeatureHostTests.AnyFeature>(host.GetInstance(host.ActiveFeatureImplementation));
            framework.Connect("RM-1", "Bluetooth");
            host.SetIsFeatureSupportOverridden("Usb", true);
            framework.Connect(null, null);

            string[] expected = { "Any+", "Usb+", "Usb+*", "active Usb", "Any+*", "Usb+", "active Any", "Usb-", "Usb+", "Any-", "active " };
            Assert.Equal(expected.OrderBy(e => e), events.OrderBy(e => e));
        }

        [Feature("Usb", "USB")]
        public sealed class UsbFeature
        {
        }

        [Feature("Any", "Any")]
        public sealed class AnyFeature
        {
        }
    }
}
