/*
 * Formats each trace as one line of local time to the millisecond, event type, source and the
 * non-null data items joined by spaces, then appends it under a lock, opening the file only for
 * that append. ChangeLogFolder only recomputes LogFilePath, so later lines go to a same-named file
 * in the new folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Nokia.TeltaLor.Diagnostics
{
    /// <summary>
    /// Appends one line a trace to "applicationName.log" in its folder. The file is opened for each
    /// line, so nothing is held open.
    /// </summary>
    public sealed class DiagnosticLogTextWriter : ITraceWriter
    {
        private readonly string fileName;

        public DiagnosticLogTextWriter(string folderPath, string applicationName)
        {
            this.fileName = applicationName + ".log";
            this.ChangeLogFolder(folderPath);
        }

        public string LogFilePath { get; private set; }

        public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}", DateTime.Now, eventType, source, string.Join(" ", data.Where(item => item != null)));
            lock (this)
            {
                // Recreating the folder for each line lets logging continue after the folder is
                // deleted.
                Directory.CreateDirectory(Path.GetDirectoryName(this.LogFilePath));
                // Newlines inside an item, such as an exception's stack trace, become spaces so
                // each trace stays on one line.
                File.AppendAllText(this.LogFilePath, line.Replace(Environment.NewLine, " ") + Environment.NewLine);
            }
        }

        public void ChangeLogFolder(string newPath)
        {
            this.LogFilePath = Path.Combine(newPath, this.fileName);
        }

        public void Close()
        {
        }
    }
}
