using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// The button of the application's dialogs.
    /// </summary>
    public class TeltaLorButton : Button
    {
    }
}
