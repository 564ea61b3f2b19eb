/*
 * Checks that FiReManager sends its package queries through the proxy its configuration names. It
 * must list the one package of RM-8001/059W001 and none for another code, and its web clients must
 * carry the configured credential.
 */
using System;
using System.Linq;
using System.Net;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class FiReManagerTests
    {
        [Fact]
        public void GetPackagesListsTheServersPackagesOfTheProductThroughTheProxy()
        {
            // The service address names a port nothing listens on: only the proxy can answer.
            FiReManager manager = FiReServerFixture.CreateFiReManager(FiReServerFixture.FreePort(), new ServerProxy());

            FiRePackage package = Assert.Single(manager.GetPackages("RM-8001", "059W001"));

            Assert.Equal("RM-8001_059W001_1.1.0 VariantPackage RM-8001 059W001 1.1.0", string.Join(" ", package.Name, package.Kind, package.ProductType, package.ProductCode, package.SoftwareVersion));
            // Ordinal order puts the .vpl first, because 'R' is 0x52 and 'f' is 0x66, so the
            // comparison holds whatever order the server returns.
            Assert.Equal(new[] { "RM-8001_059W001_1.1.0.vpl", "firmware.bin" }, package.Files.OrderBy(file => file, StringComparer.Ordinal));
            Assert.Empty(manager.GetPackages("RM-8001", "059W002"));
            Assert.Equal("secret", manager.CreateWebClient().Credentials.GetCredential(null, null).Password);
        }

        /// <summary>
        /// Sends every request to the server; a WebProxy lets loopback addresses go direct.
        /// </summary>
        private sealed class ServerProxy : Proxy, IWebProxy
        {
            public ICredentials Credentials { get; set; }

            /// <summary>
            /// The configuration's Proxy yields the IWebProxy to use; returning itself makes this
            /// class that proxy.
            /// </summary>
            public override IWebProxy GetWebProxy()
            {
                return this;
            }

            public Uri GetProxy(Uri destination)
            {
                return new Uri("http://127.0.0.1:" + FiReServerFixture.Port);
            }

            /// <summary>
            /// Never bypassed, so even the loopback service address goes through GetProxy.
            /// </summary>
            public bool IsBypassed(Uri host)
            {
                return false;
            }
        }
    }
}
