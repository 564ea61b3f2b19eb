/*
 * Checks that LocalDataPackageAccess finds the single .vpl package in the fixture's Packages
 * folder, with its name, product and version fields and its path Name/Name.vpl. A folder that does
 * not exist must yield an empty result rather than an error.
 */
using System.IO;
using Nokia.TeltaLor.DataPackages;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class LocalDataPackageAccessTests
    {
        [Fact]
        public void FindDataPackagesGivesThePackageOfEachVplUnderTheFolder()
        {
            string folderPath = FiReServerFixture.PackagesFolderPath;

            DataPackageInfo package = Assert.Single(new LocalDataPackageAccess().FindDataPackages(folderPath));

            Assert.Equal("RM-8001_059W001_1.1.0 RM-8001 059W001 1.1.0", string.Join(" ", package.Name, package.ProductType, package.ProductCode, package.SoftwareVersion));
            Assert.Equal(Path.Combine(folderPath, package.Name, package.Name + ".vpl"), package.VplPath);
            Assert.Empty(new LocalDataPackageAccess().FindDataPackages(Path.Combine(folderPath, "missing")));
        }
    }
}
