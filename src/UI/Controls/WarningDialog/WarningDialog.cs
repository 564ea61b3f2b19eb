/*
 * A warning dialog laid out around its message. The label's height is measured for a 360-pixel
 * wrap. The buttons go in a right-aligned row below the lower of the label and the icon, and the
 * client height follows that row. The buttons come from Results by the MessageBoxButtons value,
 * and each is labelled with its DialogResult's name. The picture is always the system warning
 * icon; the icon argument only sets the window's icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls.WarningDialog
{
    /// <summary>
    /// A warning with the buttons of a MessageBoxButtons value; ShowDialog returns the
    /// DialogResult of the button pressed.
    /// </summary>
    public class WarningDialog : Form
    {
        /// <summary>
        /// Left to right, indexed by MessageBoxButtons.
        /// </summary>
        private static readonly DialogResult[][] Results =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel }
        };

        public WarningDialog(string message, string title, MessageBoxButtons buttons, Icon icon)
        {
            Size size = TextRenderer.MeasureText(message, this.Font, new Size(360, 0), TextFormatFlags.WordBreak);
            Label label = new Label { Text = message, Location = new Point(60, 20), Size = new Size(360, size.Height) };
            this.Controls.Add(new PictureBox { Image = SystemIcons.Warning.ToBitmap(), Location = new Point(16, 16), Size = new Size(32, 32) });
            this.Controls.Add(label);
            // Example: if the label ends at 33, above the icon's bottom at 48, the buttons sit at
            // 48 + 20 = 68.
            int top = Math.Max(label.Bottom, 48) + 20;
            // This relies on MessageBoxButtons running from OK = 0 to RetryCancel = 5 in the order
            // of Results.
            DialogResult[] results = Results[(int)buttons];
            for (int i = 0; i < results.Length; i++)
            {
                // Buttons are placed leftward in steps of 87 from the 440-pixel edge. With three
                // buttons their left edges fall at 179, 266 and 353.
                this.Controls.Add(new Button { Text = results[i].ToString(), DialogResult = results[i], Location = new Point(440 - (87 * (results.Length - i)), top) });
            }

            this.Text = title;
            this.Icon = icon;
            this.ClientSize = new Size(440, top + 35);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
