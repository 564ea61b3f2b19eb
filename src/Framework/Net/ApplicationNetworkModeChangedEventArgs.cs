/*
 * Carries the mode CurrentModeChanged reports, a snapshot taken just after the change was applied.
 */
using System;

namespace Nokia.TeltaLor.Net
{
    public sealed class ApplicationNetworkModeChangedEventArgs : EventArgs
    {
        public ApplicationNetworkModeChangedEventArgs(ApplicationNetworkModeInfo newMode)
        {
            this.NewMode = newMode;
        }

        public ApplicationNetworkModeInfo NewMode { get; private set; }
    }
}
