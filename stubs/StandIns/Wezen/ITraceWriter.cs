// Stand-in for the Wezen connectivity library's diagnostics (Nokia.Wezen.Diagnostics).
using System.Diagnostics;

namespace Nokia.Wezen.Diagnostics
{
    /// <summary>
    /// A writer that Wezen's traces go to once diagnostic logs are enabled.
    /// </summary>
    public interface ITraceWriter
    {
        string LogFilePath { get; }

        void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data);

        void ChangeLogFolder(string newPath);

        void Close();
    }
}
