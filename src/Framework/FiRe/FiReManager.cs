/*
 * Builds service addresses from the configured channel's ServiceUrl and makes web clients with the
 * configured proxy and credential. GetPackages parses the listing, and DownloadManager uses
 * CreateWebClient and GetFileAddress to fetch files. SetConfiguration must come before any other
 * call, since each one reads Configuration.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Nokia.TeltaLor.FiRe
{
    /// <summary>
    /// Reaches the FiRe service of the configured channel: its listing at
    /// {ServiceUrl}/packages?productType=..&amp;productCode=.. and its files at
    /// {ServiceUrl}/files/{package}/{file}.
    /// </summary>
    public sealed class FiReManager : IFiReManager
    {
        public FiReManagerConfiguration Configuration { get; private set; }

        public void SetConfiguration(FiReManagerConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        public ReadOnlyCollection<FiRePackage> GetPackages(string productType, string productCode)
        {
            // A trailing slash on ServiceUrl is trimmed and the product values are escaped, so a
            // product code "05 9" is sent as productCode=05%209.
            string address = string.Format(
                "{0}/packages?productType={1}&productCode={2}",
                this.Configuration.Channel.ServiceUrl.TrimEnd('/'),
                Uri.EscapeDataString(productType),
                Uri.EscapeDataString(productCode));
            using (WebClient client = this.CreateWebClient())
            using (Stream listing = client.OpenRead(address))
            {
                // Each package child carries name, kind, productType, productCode and
                // softwareVersion attributes and file children that name its files; a missing
                // attribute gives null.
                return XDocument.Load(listing).Root.Elements("package").Select(package => new FiRePackage(
                    (string)package.Attribute("name"),
                    (string)package.Attribute("kind"),
                    (string)package.Attribute("productType"),
                    (string)package.Attribute("productCode"),
                    (string)package.Attribute("softwareVersion"),
                    package.Elements("file").Select(file => (string)file.Attribute("name")).ToList().AsReadOnly())).ToList().AsReadOnly();
            }
        }

        public WebClient CreateWebClient()
        {
            // A null proxy makes the client go direct.
            WebClient client = new WebClient { Proxy = this.Configuration.Proxy.GetWebProxy() };
            // A null or empty user name, as with Credential.Empty, leaves Credentials unset, so
            // requests carry no credentials.
            if (!string.IsNullOrEmpty(this.Configuration.Credential.UserName))
            {
                client.Credentials = new NetworkCredential(this.Configuration.Credential.UserName, this.Configuration.Credential.Password);
            }

            return client;
        }

        public Uri GetFileAddress(FiRePackage package, string fileName)
        {
            // Package and file names are escaped, so a slash in a file name becomes %2F and can't
            // add a path segment.
            return new Uri(string.Format(
                "{0}/files/{1}/{2}",
                this.Configuration.Channel.ServiceUrl.TrimEnd('/'),
                Uri.EscapeDataString(package.Name),
                Uri.EscapeDataString(fileName)));
        }
    }
}
