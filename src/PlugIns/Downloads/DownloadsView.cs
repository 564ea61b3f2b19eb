using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.DataPackages.DownloadManager;

namespace Nokia.TeltaLor.PlugIns.Downloads
{
    /// <summary>
    /// The downloads started since the program started, with their state and progress, and a
    /// Cancel for the chosen running one. Closing the window by the user only hides it.
    /// </summary>
    public class DownloadsView : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        private readonly Button cancelButton = new Button { Text = "Cancel download", Width = 110 };

        private readonly Timer timer = new Timer { Interval = 500 };

        public DownloadsView(IDownloadManager downloadManager)
        {
            this.PreviousWindowState = FormWindowState.Normal;
            this.Text = "Downloads";
            this.ClientSize = new Size(560, 260);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.list.Columns.Add("Package", 250);
            this.list.Columns.Add("Product", 90);
            this.list.Columns.Add("State", 100);
            this.list.Columns.Add("Progress", 70);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(this.cancelButton);
            this.Controls.Add(this.list);
            this.Controls.Add(buttons);
            this.list.SelectedIndexChanged += (sender, e) => this.ShowTasks();
            this.cancelButton.Click += (sender, e) => downloadManager.CancelDownload((DownloadTask)this.list.SelectedItems[0].Tag);
            this.timer.Tick += (sender, e) => this.ShowTasks();
            downloadManager.DownloadStarted += this.HandleDownloadStarted;

            // The handle is made now: the events come on worker threads, also before the window
            // is first shown, and are marshalled through it.
            this.CreateHandle();
        }

        /// <summary>
        /// The window state before the window was minimized or hidden.
        /// </summary>
        public FormWindowState PreviousWindowState { get; private set; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.PreviousWindowState = this.WindowState;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The manager tells no progress: it is read twice a second while the window is shown.
            this.timer.Enabled = this.Visible;
            this.ShowTasks();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void HandleDownloadStarted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<DownloadTaskChangedEventArgs>(this.HandleDownloadStarted), sender, e);
                return;
            }

            this.list.Items.Add(new ListViewItem(new[] { e.Task.Name, e.Task.ProductType, string.Empty, string.Empty }) { Tag = e.Task });
            this.ShowTasks();
        }

        private void ShowTasks()
        {
            foreach (ListViewItem item in this.list.Items)
            {
                var task = (DownloadTask)item.Tag;
                item.SubItems[2].Text = task.State == DownloadTaskState.InProgress ? "In progress" : task.State.ToString();
                item.SubItems[3].Text = task.Progress + " %";
            }

            this.cancelButton.Enabled = this.list.SelectedItems.Count == 1 && ((DownloadTask)this.list.SelectedItems[0].Tag).State == DownloadTaskState.InProgress;
        }
    }
}
