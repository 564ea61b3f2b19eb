using System;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Reporting.ActionReporting
{
    /// <summary>
    /// The actions the views report, in order. ActionReported may come on a worker thread.
    /// </summary>
    public interface IActionReporting
    {
        event EventHandler<ActionReportedEventArgs> ActionReported;

        ReadOnlyCollection<ActionReport> Actions { get; }

        void ReportAction(string message);
    }
}
