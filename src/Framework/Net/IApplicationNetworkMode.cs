using System;

namespace Nokia.TeltaLor.Net
{
    /// <summary>
    /// Whether the application works online. It starts offline.
    /// </summary>
    public interface IApplicationNetworkMode
    {
        event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;

        ApplicationNetworkModeInfo GetCurrentMode();

        /// <summary>
        /// Raises IsOnlineModeChanging; unless a handler cancels, sets the mode and raises
        /// CurrentModeChanged.
        /// </summary>
        void SetOnlineMode(bool isOnlineMode);
    }
}
