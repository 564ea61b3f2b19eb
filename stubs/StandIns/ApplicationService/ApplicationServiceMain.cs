// Stand-in for the application service that the program hosts (Nokia.ApplicationService).
using System;
using System.Diagnostics;

namespace Nokia.ApplicationService.Services
{
    /// <summary>
    /// Keeps the trace listener it is started with and writes its start and stop through it.
    /// </summary>
    public sealed class ApplicationServiceMain : IDisposable
    {
        private TraceListener listener;

        [Obsolete]
        public ApplicationServiceMain()
        {
        }

        public void Start(TraceListener traceListener)
        {
            this.listener = traceListener;
            this.listener.WriteLine("Application service started.");
        }

        public void Stop()
        {
            if (this.listener != null)
            {
                this.listener.WriteLine("Application service stopped.");
            }
        }

        public void Dispose()
        {
            this.listener = null;
        }
    }
}
