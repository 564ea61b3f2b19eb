using System.ComponentModel;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// Paints a panel at the bottom of a dark area: it fades out of the dark across its top padding.
    /// </summary>
    public class BottomPanelBackgroundPaintProxy : PanelBackgroundPaintProxy
    {
        public BottomPanelBackgroundPaintProxy(IContainer container)
            : base(container, false)
        {
        }
    }
}
