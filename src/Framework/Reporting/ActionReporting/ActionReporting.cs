using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.Reporting.ActionReporting
{
    /// <summary>
    /// Keeps the reported actions in order; Actions is a copy taken at the call.
    /// </summary>
    public sealed class ActionReporting : IActionReporting
    {
        /// <summary>
        /// Shared across threads; every access to it holds this list's lock.
        /// </summary>
        private readonly List<ActionReport> actions = new List<ActionReport>();

        public event EventHandler<ActionReportedEventArgs> ActionReported;

        public ReadOnlyCollection<ActionReport> Actions
        {
            get
            {
                lock (this.actions)
                {
                    // Copying under the lock lets callers enumerate the result while other threads
                    // keep reporting.
                    return new List<ActionReport>(this.actions).AsReadOnly();
                }
            }
        }

        public void ReportAction(string message)
        {
            ActionReport action = new ActionReport(DateTime.Now, message);
            lock (this.actions)
            {
                this.actions.Add(action);
            }

            // Raised after the lock is released, on the reporting thread; a handler that reads
            // Actions already finds the new entry there.
            this.ActionReported?.Invoke(this, new ActionReportedEventArgs(action));
        }
    }
}
