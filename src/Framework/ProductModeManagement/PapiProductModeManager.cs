/*
 * Gives the PAPI phone's mode by reading the phone fresh through Papi on each call, and passes
 * Papi's ProductChanged on as ModeChanged.
 */
using System;
using Nokia.TeltaLor.ProductAdaptation;
using StandIns.Phones;

namespace Nokia.TeltaLor.ProductModeManagement
{
    /// <summary>
    /// The mode of the PAPI phone, read and set through Papi's library.
    /// </summary>
    public sealed class PapiProductModeManager : IPapiProductModeManager
    {
        private readonly Papi papi;

        public PapiProductModeManager(Papi papi)
        {
            this.papi = papi;
            papi.ProductChanged += (sender, args) => this.ModeChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ModeChanged;

        public PapiProductMode? Mode
        {
            get
            {
                Phone phone = this.papi.ReadPhone();
                PapiProductMode mode;
                // The phone's mode text is parsed with case ignored, so "test" gives Test. No
                // phone, or text that matches no member, gives null.
                return phone != null && Enum.TryParse(phone.Mode, true, out mode) ? mode : (PapiProductMode?)null;
            }
        }

        public void SetMode(PapiProductMode mode)
        {
            Phone phone = this.papi.ReadPhone();
            if (phone != null)
            {
                // ModeChanged is raised right after the library call, on the caller's thread. With
                // no phone, nothing is set and nothing is raised.
                this.papi.Library.SetMode(phone.Id, mode.ToString());
                this.ModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
