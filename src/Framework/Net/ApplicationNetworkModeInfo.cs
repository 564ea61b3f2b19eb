/*
 * An unchanging snapshot of the network mode; later changes don't alter one already handed out.
 */
namespace Nokia.TeltaLor.Net
{
    public sealed class ApplicationNetworkModeInfo
    {
        public ApplicationNetworkModeInfo(bool isOnlineMode)
        {
            this.IsOnlineMode = isOnlineMode;
        }

        public bool IsOnlineMode { get; private set; }
    }
}
