// Stand-in for the Wezen connectivity library's diagnostics (Nokia.Wezen.Diagnostics).
using System.Collections.Generic;
using System.Diagnostics;

namespace Nokia.Wezen.Diagnostics
{
    /// <summary>
    /// Hands Wezen's own traces to the registered writers, once diagnostic logs are enabled.
    /// </summary>
    public sealed class TraceManager
    {
        private static readonly TraceManager instance = new TraceManager();

        private readonly List<ITraceWriter> writers = new List<ITraceWriter>();

        private bool enabled;

        public static TraceManager Instance
        {
            get { return instance; }
        }

        public void RegisterDiagnosticTraceWriter(ITraceWriter writer)
        {
            lock (this.writers)
            {
                this.writers.Add(writer);
            }
        }

        public void EnableDiagnosticLogs()
        {
            this.enabled = true;
        }

        /// <summary>
        /// Used by the Wezen stand-in itself; nothing is written until logs are enabled.
        /// </summary>
        internal void Trace(string source, TraceEventType eventType, string message)
        {
            if (!this.enabled)
            {
                return;
            }

            lock (this.writers)
            {
                foreach (ITraceWriter writer in this.writers)
                {
                    writer.TraceData(new TraceEventCache(), source, eventType, 0, message);
                }
            }
        }
    }
}
