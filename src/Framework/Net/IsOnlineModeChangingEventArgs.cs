using System.ComponentModel;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// The mode asked for; a handler sets Cancel to keep the current one.
    /// </summary>
    public sealed class IsOnlineModeChangingEventArgs : CancelEventArgs
    {
        public IsOnlineModeChangingEventArgs(bool isOnlineMode)
        {
            this.IsOnlineMode = isOnlineMode;
        }

        public bool IsOnlineMode { get; private set; }
    }
}
