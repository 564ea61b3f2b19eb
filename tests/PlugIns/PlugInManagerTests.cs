using System;
using System.IO;
using Nokia.TeltaLor.PlugIns;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class PlugInManagerTests
    {
        public static PlugInManager ScanTestAssembly()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.Copy(typeof(PlugInManagerTests).Assembly.Location, Path.Combine(folder, "TestPlugIns.dll"));
            PlugInManager manager = new PlugInManager();
            ((IRDInteropServices)manager).Invoke(m =>
            {
                m.PlugInScanPath = folder;
                m.Scan();
            });
            return manager;
        }

        [Fact]
        public void ScanFindsThePlugInClassesOfTheFolder()
        {
            PlugInManager manager = ScanTestAssembly();
            Assert.Contains(manager.PlugInTypes, type => type.FullName == typeof(SamplePlugIn).FullName);
            Assert.Contains(manager.PlugInTypes, type => type.FullName == typeof(FeatureHostTests.UsbFeature).FullName);
            Assert.DoesNotContain(manager.PlugInTypes, type => type.FullName == typeof(PlugInManagerTests).FullName);

            manager = new PlugInManager { PlugInScanPath = "/missing" };
            manager.Scan();
            Assert.Empty(manager.PlugInTypes);
        }

        [Fact]
        public void GetPlugInCreatesItOnceFromTheRegisteredInstances()
        {
            PlugInManager manager = new PlugInManager();
            FakeFramework framework = new FakeFramework();
            manager.AddPlugIn(manager);
            manager.AddPlugIn(framework);

            SamplePlugIn plugIn = (SamplePlugIn)manager.GetPlugIn(typeof(SamplePlugIn));

            Assert.Equal(new object[] { manager, framework }, plugIn.Arguments);
            Assert.Same(plugIn, manager.GetPlugIn(typeof(SamplePlugIn)));
        }

        [PlugIn]
        public sealed class SamplePlugIn
        {
            public readonly object[] Arguments;

            public SamplePlugIn(IPlugInManager manager, Connectivity.ISelectedConnection connection)
            {
                this.Arguments = new object[] { manager, connection };
            }
        }
    }
}
