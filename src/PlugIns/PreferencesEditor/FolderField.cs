/*
 * Builds a label, a text box that stretches with the parent, and a browse button on a parent
 * control. It returns the text box so the caller can read and write the folder path.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Adds a labelled folder text box with a browse button to a preference view.
    /// </summary>
    internal static class FolderField
    {
        public static TextBox Add(Control parent, string labelText, int top)
        {
            // Each call sets the parent to 460 by 200; the text box sits 22 pixels below the given
            // top, so top 44 puts the box at 66.
            parent.Size = new Size(460, 200);
            parent.Controls.Add(new Label { Text = labelText, Location = new Point(12, top), AutoSize = true });
            TextBox textBox = new TextBox { Bounds = new Rectangle(12, top + 22, 340, 23), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, Parent = parent };
            Button browseButton = new Button { Text = "Browse...", Bounds = new Rectangle(360, top + 21, 90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, Parent = parent };
            browseButton.Click += (sender, e) =>
            {
                // The dialog opens at the current text, and only OK overwrites the box; using
                // disposes the dialog after each browse.
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
                {
                    if (dialog.ShowDialog(parent) == DialogResult.OK)
                    {
                        textBox.Text = dialog.SelectedPath;
                    }
                }
            };
            return textBox;
        }
    }
}
