/*
 * Shows reported actions in a two-column list. Initialize first adds the actions already kept,
 * then subscribes. Each later report is moved to the control's thread before a row is appended and
 * scrolled into view.
 */
using System;
using System.Windows.Forms;
using Nokia.TeltaLor.Reporting.ActionReporting;

namespace Nokia.TeltaLor.PlugIns.ActionReportLog
{
    /// <summary>
    /// The reported actions, time and message, the newest last and kept in view.
    /// </summary>
    public class ActionReportLogView : UserControl
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public ActionReportLogView()
        {
            this.list.Columns.Add("Time", 70);
            this.list.Columns.Add("Action", 600);
            this.Controls.Add(this.list);
        }

        public void Initialize(IActionReporting reporting)
        {
            foreach (ActionReport action in reporting.Actions)
            {
                this.Add(action);
            }

            reporting.ActionReported += this.HandleActionReported;
        }

        private void HandleActionReported(object sender, ActionReportedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // A report can arrive on another thread; BeginInvoke reposts this handler to the
                // control's thread without blocking the reporter.
                this.BeginInvoke(new EventHandler<ActionReportedEventArgs>(this.HandleActionReported), sender, e);
                return;
            }

            this.Add(e.Action);
        }

        private void Add(ActionReport action)
        {
            // The time is shown in the current culture's long time format, and EnsureVisible
            // scrolls the list to the new last row.
            this.list.Items.Add(new ListViewItem(new[] { action.Time.ToLongTimeString(), action.Message })).EnsureVisible();
        }
    }
}
