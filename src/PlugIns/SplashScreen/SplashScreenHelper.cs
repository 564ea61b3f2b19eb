using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.PlugIns.SplashScreen
{
    /// <summary>
    /// A small borderless window with the program's name and a start-up message. It lives on the
    /// calling thread, which is busy starting up, so it is repainted at each message.
    /// </summary>
    public sealed class SplashScreenHelper
    {
        private readonly Form form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(420, 160), ShowInTaskbar = false, BackColor = Color.SteelBlue, Padding = new Padding(1) };
        private readonly Label messageLabel = new Label { Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.White };

        public void Start()
        {
            this.form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = Application.ProductName, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold), ForeColor = Color.SteelBlue, BackColor = Color.White });
            this.form.Controls.Add(this.messageLabel);
            this.form.Show();
            Application.DoEvents();
        }

        public void SetMessage(string message)
        {
            this.messageLabel.Text = message;
            Application.DoEvents();
        }

        public void Close()
        {
            this.form.Close();
        }
    }
}
