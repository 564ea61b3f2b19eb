namespace Nokia.TeltaLor
{
    /// <summary>
    /// What the application's assembly says of itself.
    /// </summary>
    public interface IApplicationInfo
    {
        string ApplicationName { get; }

        string ApplicationDisplayName { get; }

        string ApplicationVersion { get; }

        string CompanyName { get; }

        string ApplicationAssemblyFilePath { get; }

        string ApplicationAssemblyDirectoryPath { get; }
    }
}
