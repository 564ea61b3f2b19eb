/*
 * Holds the online flag and lets IsOnlineModeChanging handlers veto a change before it is applied.
 */
using System;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// Starts offline. Setting the mode it already has raises nothing.
    /// </summary>
    public sealed class ApplicationNetworkMode : IApplicationNetworkMode
    {
        private bool isOnlineMode;

        public event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;

        public ApplicationNetworkModeInfo GetCurrentMode()
        {
            return new ApplicationNetworkModeInfo(this.isOnlineMode);
        }

        public void SetOnlineMode(bool isOnlineMode)
        {
            if (isOnlineMode == this.isOnlineMode)
            {
                return;
            }

            IsOnlineModeChangingEventArgs args = new IsOnlineModeChangingEventArgs(isOnlineMode);
            this.IsOnlineModeChanging?.Invoke(this, args);
            // All handlers share one args object, so Cancel as the last handler left it decides;
            // when it is true the flag stays and CurrentModeChanged is not raised.
            if (!args.Cancel)
            {
                this.isOnlineMode = isOnlineMode;
                // The event carries a new snapshot, taken after the flag is set.
                this.CurrentModeChanged?.Invoke(this, new ApplicationNetworkModeChangedEventArgs(this.GetCurrentMode()));
            }
        }
    }
}
