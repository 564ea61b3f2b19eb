using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls.ExceptionDialog
{
    /// <summary>
    /// Shows an exception's message and its details, with a Close button.
    /// </summary>
    public class ExceptionDialog : Form
    {
        public ExceptionDialog(Exception exception)
        {
            // The size first, so anchored controls keep these places; Close first, so it has the focus.
            this.ClientSize = new Size(500, 360);
            Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(413, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.Controls.Add(closeButton);
            this.Controls.Add(new Label { Text = exception.Message, Location = new Point(12, 12), Size = new Size(476, 40), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right });
            this.Controls.Add(new TextBox { Text = exception.ToString(), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Location = new Point(12, 56), Size = new Size(476, 260), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right });
            this.CancelButton = closeButton;
            this.Text = "Unexpected error";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
