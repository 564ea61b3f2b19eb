/*
 * Checks that a trace written through Tracer reaches each registered DiagnosticLogTextWriter as
 * one line, for information and errors alike. The error line must carry the formatted message, the
 * exception type and its message.
 */
using System;
using System.IO;
using System.Linq;
using Nokia.TeltaLor.Diagnostics;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class DiagnosticsTests
    {
        /// <summary>
        /// The writers stay registered, hence the test output folder and only this test's lines.
        /// </summary>
        [Fact]
        public void TracesReachEveryWriterALineEach()
        {
            // A new Guid folder for each run, so neither log holds lines from earlier runs.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", Guid.NewGuid().ToString());
            ITraceWriter[] writers = { new DiagnosticLogTextWriter(folder, "first"), new DiagnosticLogTextWriter(folder, "second") };
            Array.ForEach(writers, TraceManager.Instance.RegisterDiagnosticTraceWriter);

            Tracer<DiagnosticsTests>.WriteInformation("Started.");
            Tracer<DiagnosticsTests>.WriteError(new InvalidOperationException("Broken"), "Failed {0} times.", 2);

            foreach (ITraceWriter writer in writers)
            {
                // Lines come in write order: the information line first, then the error with the
                // format argument 2 filled in.
                string[] lines = File.ReadAllLines(writer.LogFilePath).Where(line => line.Contains("DiagnosticsTests:")).ToArray();
                Assert.Equal(2, lines.Length);
                Assert.Contains("Information DiagnosticsTests: Started.", lines[0]);
                Assert.Contains("Error DiagnosticsTests: Failed 2 times. System.InvalidOperationException: Broken", lines[1]);
            }
        }
    }
}
