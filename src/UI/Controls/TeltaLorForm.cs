using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// The base of the application's main window.
    /// </summary>
    public class TeltaLorForm : Form
    {
    }
}
