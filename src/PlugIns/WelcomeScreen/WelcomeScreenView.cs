using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.PlugIns.WelcomeScreen
{
    /// <summary>
    /// What a new user does first: connect a phone, or open a product without one.
    /// </summary>
    public class WelcomeScreenView : UserControl
    {
        public WelcomeScreenView()
        {
            this.Padding = new Padding(30);
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "To start, connect a phone with its cable. When it shows in the list of connected phones on the left, choose it there."
                    + "\n\nTo work on a product without a phone, open it: File > Open Product."
            });
            this.Controls.Add(new Label { Dock = DockStyle.Top, Height = 45, Text = "Welcome", Font = new Font("Arial", 20F, FontStyle.Bold, GraphicsUnit.Pixel) });
        }
    }
}
