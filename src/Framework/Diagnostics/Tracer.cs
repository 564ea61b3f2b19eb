using System;
using System.Diagnostics;

namespace Nokia.TeltaLor.Diagnostics
{
    /// <summary>
    /// Traces with the name of T as the source. A message without arguments is taken as it is,
    /// so braces in it need no escaping.
    /// </summary>
    public static class Tracer<T>
    {
        public static void WriteInformation(string format, params object[] args)
        {
            TraceManager.Instance.Trace(typeof(T).Name, TraceEventType.Information, Format(format, args));
        }

        public static void WriteWarning(Exception exception, string format, params object[] args)
        {
            TraceManager.Instance.Trace(typeof(T).Name, TraceEventType.Warning, Format(format, args), exception);
        }

        public static void WriteError(Exception exception, string format, params object[] args)
        {
            TraceManager.Instance.Trace(typeof(T).Name, TraceEventType.Error, Format(format, args), exception);
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
