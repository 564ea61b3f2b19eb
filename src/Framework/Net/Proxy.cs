using System.Net;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// A proxy that the FiRe requests go through.
    /// </summary>
    public abstract class Proxy
    {
        /// <summary>
        /// The proxy for a web request; null to go direct.
        /// </summary>
        public abstract IWebProxy GetWebProxy();
    }
}
