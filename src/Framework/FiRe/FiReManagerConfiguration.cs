/*
 * Bundles the channel, credential and proxy that FiReManager reads on each request. It can't
 * change once made, so a change means passing a new instance to SetConfiguration.
 */
using Nokia.TeltaLor.Net;

namespace Nokia.TeltaLor.FiRe
{
    public sealed class FiReManagerConfiguration
    {
        public FiReManagerConfiguration(FiReAccessChannel channel, Credential credential, Proxy proxy)
        {
            this.Channel = channel;
            this.Credential = credential;
            this.Proxy = proxy;
        }

        public FiReAccessChannel Channel { get; private set; }

        public Credential Credential { get; private set; }

        public Proxy Proxy { get; private set; }
    }
}
