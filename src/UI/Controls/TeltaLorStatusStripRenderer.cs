using System.Drawing;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// The menu strip's look in the grey of the panel beside the status strip.
    /// </summary>
    public class TeltaLorStatusStripRenderer : TeltaLorMenuStripRenderer
    {
        public TeltaLorStatusStripRenderer()
            : base(Color.FromArgb(83, 84, 84))
        {
        }
    }
}
