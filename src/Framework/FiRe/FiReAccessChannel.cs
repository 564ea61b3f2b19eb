using System.Configuration;

namespace Nokia.TeltaLor.FiRe
{
    /// <summary>
    /// The FiRe service a channel reaches. The FiReServiceUrl setting of the program's
    /// configuration file, where present, takes the place of the service address.
    /// </summary>
    public sealed class FiReAccessChannel
    {
        public FiReAccessChannel(string name, string parametersUrl, string parametersUserName, string serviceUrl, string serviceUserName, string servicePassword, bool useClientCertificate)
        {
            this.Name = name;
            this.ServiceUrl = ConfigurationManager.AppSettings["FiReServiceUrl"] ?? serviceUrl;
        }

        public string Name { get; private set; }

        public string ServiceUrl { get; private set; }
    }
}
