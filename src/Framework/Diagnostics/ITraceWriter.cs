using System.Diagnostics;

namespace Nokia.TeltaLor.Diagnostics
{
    /// <summary>
    /// A destination of the framework's traces, registered with TraceManager.
    /// </summary>
    public interface ITraceWriter
    {
        string LogFilePath { get; }

        void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data);

        void ChangeLogFolder(string newPath);

        void Close();
    }
}
