/*
 * Carries the single action that was just reported to the handlers of ActionReported.
 */
using System;

namespace Nokia.TeltaLor.Reporting.ActionReporting
{
    public sealed class ActionReportedEventArgs : EventArgs
    {
        public ActionReportedEventArgs(ActionReport action)
        {
            this.Action = action;
        }

        public ActionReport Action { get; private set; }
    }
}
