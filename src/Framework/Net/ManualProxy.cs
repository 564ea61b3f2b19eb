using System.Net;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// A proxy given by address and port, with a credential when a user name is given.
    /// </summary>
    public sealed class ManualProxy : Proxy
    {
        private readonly WebProxy webProxy;

        public ManualProxy(string address, int port, string userName, string password)
        {
            this.webProxy = new WebProxy(address, port);
            if (!string.IsNullOrEmpty(userName))
            {
                this.webProxy.Credentials = new NetworkCredential(userName, password);
            }
        }

        public override IWebProxy GetWebProxy()
        {
            return this.webProxy;
        }
    }
}
