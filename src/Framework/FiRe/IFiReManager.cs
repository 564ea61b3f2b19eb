using System;
using System.Collections.ObjectModel;
using System.Net;

namespace Nokia.TeltaLor.FiRe
{
    /// <summary>
    /// The FiRe server's packages, through the channel, credential and proxy of the configuration.
    /// </summary>
    public interface IFiReManager
    {
        FiReManagerConfiguration Configuration { get; }

        void SetConfiguration(FiReManagerConfiguration configuration);

        /// <summary>
        /// The packages the server has for the product; a WebException when it can't be reached.
        /// </summary>
        ReadOnlyCollection<FiRePackage> GetPackages(string productType, string productCode);

        /// <summary>
        /// A client that goes through the configured proxy with the configured credential.
        /// </summary>
        WebClient CreateWebClient();

        Uri GetFileAddress(FiRePackage package, string fileName);
    }
}
