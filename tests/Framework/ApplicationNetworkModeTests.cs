/*
 * Checks that ApplicationNetworkMode starts offline, that setting Cancel on IsOnlineModeChanging
 * keeps the mode and suppresses CurrentModeChanged, and that an uncancelled change raises it with
 * the new mode.
 */
using System.Collections.Generic;
using Nokia.TeltaLor.Net;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class ApplicationNetworkModeTests
    {
        [Fact]
        public void StartsOfflineKeepsTheModeWhenCancelledElseTellsTheNewOne()
        {
            ApplicationNetworkMode mode = new ApplicationNetworkMode();
            List<bool> changes = new List<bool>();
            bool cancel = true;
            // The handler reads cancel at each call, so flipping the local below changes its
            // answer without resubscribing.
            mode.IsOnlineModeChanging += (sender, args) => args.Cancel = cancel;
            mode.CurrentModeChanged += (sender, args) => changes.Add(args.NewMode.IsOnlineMode);
            Assert.False(mode.GetCurrentMode().IsOnlineMode);

            mode.SetOnlineMode(true);
            Assert.False(mode.GetCurrentMode().IsOnlineMode);
            Assert.Empty(changes);

            cancel = false;
            mode.SetOnlineMode(true);
            Assert.True(mode.GetCurrentMode().IsOnlineMode);
            Assert.Equal(new[] { true }, changes);
        }
    }
}
