/*
 * One shared instance passes each trace to every registered writer in registration order, on the
 * caller's thread. The list's lock is held while the writers run, so traces from different threads
 * reach them one at a time, and a writer that throws keeps the writers after it from getting that
 * trace.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Nokia.TeltaLor.Diagnostics
{
    /// <summary>
    /// Hands the framework's traces to every registered writer.
    /// </summary>
    public sealed class TraceManager
    {
        private static readonly TraceManager instance = new TraceManager();

        private readonly List<ITraceWriter> writers = new List<ITraceWriter>();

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

        internal void Trace(string source, TraceEventType eventType, params object[] data)
        {
            lock (this.writers)
            {
                foreach (ITraceWriter writer in this.writers)
                {
                    // Each writer gets a new event cache and an id of 0.
                    writer.TraceData(new TraceEventCache(), source, eventType, 0, data);
                }
            }
        }
    }
}
