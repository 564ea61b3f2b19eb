/*
 * A fixed dialog whose tabs come from the model's views. Initialize must run first: it stores the
 * model, which every later step goes through, and puts each view on its own tab page. Each time
 * the form becomes visible, every view rereads the stored values. Clicking OK saves every view
 * before the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor
{
    /// <summary>
    /// A dialog with a tab for each preference view of the model. The views read the stored
    /// values each time it is shown; OK saves each view, Cancel drops the edits.
    /// </summary>
    public sealed class PreferencesEditorView : Form
    {
        private readonly TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
        private IPreferencesEditorModel model;

        public PreferencesEditorView()
        {
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            this.CancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Parent = buttonPanel };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Parent = buttonPanel };
            // Saving runs in the click handler, before the OK DialogResult closes the form; Cancel
            // saves nothing, and the next showing rereads the stored values.
            okButton.Click += (sender, e) => this.ForEachView(view => view.SavePreferences());
            this.AcceptButton = okButton;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(buttonPanel);
            this.Text = "Preferences";
            this.ClientSize = new Size(480, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public void Initialize(IPreferencesEditorModel model)
        {
            this.model = model;
            this.ForEachView(view =>
            {
                TabPage page = new TabPage(view.Title);
                // Each view must also be a Control, or this cast throws.
                page.Controls.Add((Control)view);
                ((Control)view).Dock = DockStyle.Fill;
                this.tabControl.TabPages.Add(page);
            });
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                // Rereading on every showing drops the edits left over from a cancelled session.
                this.ForEachView(view => view.ReadPreferences());
            }

            base.OnVisibleChanged(e);
        }

        private void ForEachView(Action<IPreferencesView> action)
        {
            // The loop walks the model's current list, so a view added after Initialize gets no
            // tab page here but is still read and saved.
            foreach (IPreferencesView view in this.model.PreferencesTabs)
            {
                action(view);
            }
        }
    }
}
