using System;
using System.IO;
using Nokia.TeltaLor.Diagnostics;

namespace Nokia.TeltaLor.Tests.Framework
{
    /// <summary>
    /// A program in a new temporary folder. Its company is that folder's path, so the user's data
    /// folder (application data, company, application) is made inside it too.
    /// </summary>
    internal sealed class TestApplicationInfo : IApplicationInfo, IDisposable
    {
        public string ApplicationName => "App";

        public string ApplicationDisplayName => "App";

        public string ApplicationVersion => "1.0";

        public string CompanyName => this.ApplicationAssemblyDirectoryPath;

        public string ApplicationAssemblyFilePath => null;

        public string ApplicationAssemblyDirectoryPath { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(this.ApplicationAssemblyDirectoryPath, true);
        }
    }
}
