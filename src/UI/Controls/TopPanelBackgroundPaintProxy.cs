using System.ComponentModel;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// Paints a panel at the top of a dark area: it fades into the dark across its bottom padding.
    /// </summary>
    public class TopPanelBackgroundPaintProxy : PanelBackgroundPaintProxy
    {
        public TopPanelBackgroundPaintProxy(IContainer container)
            : base(container, true)
        {
        }
    }
}
