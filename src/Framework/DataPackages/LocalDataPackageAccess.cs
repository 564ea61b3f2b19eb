using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Nokia.TeltaLor.DataPackages
{
    /// <summary>
    /// Finds every .vpl file under a folder, at any depth: each is a dataPackage element whose
    /// name, productType, productCode and softwareVersion attributes describe one package.
    /// </summary>
    public sealed class LocalDataPackageAccess : ILocalDataPackageAccess
    {
        public ReadOnlyCollection<DataPackageInfo> FindDataPackages(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                return new ReadOnlyCollection<DataPackageInfo>(new DataPackageInfo[0]);
            }

            return Directory.GetFiles(folderPath, "*.vpl", SearchOption.AllDirectories).Select(path =>
            {
                XElement package = XElement.Load(path);
                return new DataPackageInfo(
                    (string)package.Attribute("productType"),
                    (string)package.Attribute("productCode"),
                    (string)package.Attribute("softwareVersion"),
                    (string)package.Attribute("name"),
                    path);
            }).ToList().AsReadOnly();
        }
    }
}
