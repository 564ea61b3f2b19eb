using System;

namespace Nokia.TeltaLor.ProductModeManagement
{
    /// <summary>
    /// The mode of the PAPI phone; null while no PAPI phone is connected. ModeChanged may come on
    /// a worker thread.
    /// </summary>
    public interface IPapiProductModeManager
    {
        event EventHandler ModeChanged;

        PapiProductMode? Mode { get; }

        void SetMode(PapiProductMode mode);
    }
}
