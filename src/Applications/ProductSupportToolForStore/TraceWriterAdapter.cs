namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.Diagnostics;

    /// <summary>
    /// Adapter class to convert Diagnostics.ITraceWriter to Wezen.Diagnostics.ITraceWriter
    /// </summary>
    internal class TraceWriterAdapter : Wezen.Diagnostics.ITraceWriter
    {
        /// <summary>
        /// Diagnostics.ITraceWriter implementation
        /// </summary>
        private readonly Diagnostics.ITraceWriter writer;

        /// <summary>
        /// Initializes a new instance of the TraceWriterAdapter class
        /// </summary>
        /// <param name="writer">Writer implementing Diagnostics.ITraceWriter.</param>
        public TraceWriterAdapter(Diagnostics.ITraceWriter writer)
        {
            // No null check is made here, so a null writer surfaces only on the first member call,
            // as a NullReferenceException.
            this.writer = writer;
        }

        /// <summary>
        /// Gets a log file path
        /// </summary>
        public string LogFilePath
        {
            // Every member forwards to the wrapped writer unchanged, so behaviour, exceptions and
            // thread-safety are those of the Diagnostics.ITraceWriter passed in.
            get { return this.writer.LogFilePath; }
        }

        /// <summary>
        /// Writes trace.
        /// </summary>
        /// <param name="eventCache">Trace event cache with append information (like thread ID, and stack trace).</param>
        /// <param name="source">Name of class logging the trace.</param>
        /// <param name="eventType">Message type to log.</param>
        /// <param name="id">Identifier of log message.</param>
        /// <param name="data">Other parameters passed along with message.</param>
        public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            // The data array is passed on as a single array, not re-expanded, so the inner writer
            // sees the same elements the caller supplied.
            this.writer.TraceData(eventCache, source, eventType, id, data);
        }

        /// <summary>
        /// Changes folder where log file is written for a new one. Usually used for adding logging for multiple component scenarios.
        /// </summary>
        /// <param name="newPath">Path of new folder where log file is created.</param>
        public void ChangeLogFolder(string newPath)
        {
            this.writer.ChangeLogFolder(newPath);
        }

        /// <summary>
        /// Closes output logfile and disposes all trace listener resource.
        /// </summary>
        public void Close()
        {
            // After Close the wrapped writer owns the disposed state; this adapter keeps its
            // reference and does not guard later calls.
            this.writer.Close();
        }
    }
}
