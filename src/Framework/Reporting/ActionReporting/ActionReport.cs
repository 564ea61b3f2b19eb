/*
 * Holds one reported action: the local time at which it was reported and its message, both fixed
 * at construction.
 */
using System;

namespace Nokia.TeltaLor.Reporting.ActionReporting
{
    public sealed class ActionReport
    {
        public ActionReport(DateTime time, string message)
        {
            this.Time = time;
            this.Message = message;
        }

        public DateTime Time { get; private set; }

        public string Message { get; private set; }
    }
}
