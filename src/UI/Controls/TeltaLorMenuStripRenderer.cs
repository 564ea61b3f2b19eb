using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// Draws a strip in dark grey with white text. Drop-downs keep the professional renderer's
    /// light look and dark text, as their items may have a light BackColor of their own.
    /// </summary>
    public class TeltaLorMenuStripRenderer : ToolStripProfessionalRenderer
    {
        private readonly Color backColor;

        public TeltaLorMenuStripRenderer()
            : this(Color.FromArgb(89, 90, 90))
        {
        }

        protected TeltaLorMenuStripRenderer(Color backColor)
        {
            this.backColor = backColor;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }

            using (Brush brush = new SolidBrush(this.backColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.IsOnDropDown)
            {
                base.OnRenderMenuItemBackground(e);
            }
            else
            {
                this.OnRenderDropDownButtonBackground(e);
            }
        }

        /// <summary>
        /// Items on the strip itself are highlighted in a grey that keeps white text readable.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected || e.Item.Pressed)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(120, 121, 121)))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            if (!e.Item.IsOnDropDown)
            {
                e.ArrowColor = Color.White;
            }

            base.OnRenderArrow(e);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (!e.Item.IsOnDropDown)
            {
                e.TextColor = Color.White;
            }

            base.OnRenderItemText(e);
        }
    }
}
