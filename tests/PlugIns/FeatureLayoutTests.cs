using System;
using System.IO;
using System.Linq;
using Nokia.TeltaLor.PlugIns.FeatureLayout;
using Xunit;

namespace Nokia.TeltaLor.Tests.PlugIns
{
    public class FeatureLayoutTests
    {
        [Fact]
        public void GroupsNestAsTheFileSaysAndUnnamedFeaturesGoToTheRoot()
        {
            string fileName = Guid.NewGuid() + ".xml";
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), "<featureGroup name='Features'><feature name='A'/><feature name='Gone'/><featureGroup name='Service'><feature name='B'/><featureGroup name='Deep'/></featureGroup></featureGroup>");
            FeatureLayout layout = new FeatureLayout();

            layout.Initialize(new[] { "A", "B", "C" }.Select(name => new Feature(name, name, null, true, false)).ToList(), fileName);

            IFeatureGroup root = layout.GetFeatureGroup();
            IFeatureGroup service = Assert.Single(root.FeatureGroups);
            Assert.Equal(new[] { "Features", "Service", "Deep" }, new[] { root.Name, service.Name, Assert.Single(service.FeatureGroups).Name });
            Assert.Equal(new[] { "A", "C" }, root.Features.Select(f => f.Name));
            Assert.Equal(new[] { "B" }, service.Features.Select(f => f.Name));
        }
    }
}
