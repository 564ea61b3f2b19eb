using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.DataPackages
{
    /// <summary>
    /// The data packages under a folder: each is one .vpl file.
    /// </summary>
    public interface ILocalDataPackageAccess
    {
        ReadOnlyCollection<DataPackageInfo> FindDataPackages(string folderPath);
    }
}
