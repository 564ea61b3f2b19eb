/*
 * Event data that carries a plug-in instance to handlers of an active plug-in change. The instance
 * is an untyped object and may be null.
 */
using System;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    public sealed class ActivePlugInChangedEventArgs : EventArgs
    {
        private readonly object plugInInstance;

        public ActivePlugInChangedEventArgs(object plugInInstance)
        {
            this.plugInInstance = plugInInstance;
        }

        public object PlugInInstance
        {
            get
            {
                return plugInInstance;
            }
        }
    }
}
