using System;
using System.Net;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// The proxies that need no settings: None goes direct, System is the system's proxy.
    /// </summary>
    public static class Proxies
    {
        public static readonly Proxy None = new DelegateProxy(() => null);

        public static readonly Proxy System = new DelegateProxy(WebRequest.GetSystemWebProxy);

        private sealed class DelegateProxy : Proxy
        {
            private readonly Func<IWebProxy> getWebProxy;

            public DelegateProxy(Func<IWebProxy> getWebProxy)
            {
                this.getWebProxy = getWebProxy;
            }

            public override IWebProxy GetWebProxy()
            {
                return this.getWebProxy();
            }
        }
    }
}
