/*
 * A split container that paints its own splitter and a collapser image on it. The mouse overrides
 * track hover and press over that image. A click that both starts and ends on the image toggles
 * PanelToCollapse between collapsed and restored. Collapsing saves the splitter distance in
 * restoreDistance, and the next toggle puts it back. The image's bounds take the normal image's
 * size and the offset, so the rollover and clicked images are drawn at that size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// A split container whose splitter, in its own colours, carries a collapser image: a click on
    /// the image collapses PanelToCollapse, the next restores it.
    /// </summary>
    public class CollapsibleSplitContainer : SplitContainer
    {
        private bool hover;
        private bool pressed;
        /// <summary>
        /// The distance to return to while collapsed, and -1 while not, which no real splitter
        /// distance can be.
        /// </summary>
        private int restoreDistance = -1;

        public enum CollapsiblePanel
        {
            Panel1,
            Panel2
        }

        public CollapsiblePanel PanelToCollapse { get; set; }

        public Color SplitterBackColor { get; set; }

        public Color SplitterBorderColor { get; set; }

        public Bitmap SplitterCollapserImageNormal { get; set; }

        public Bitmap SplitterCollapserImageRollover { get; set; }

        public Bitmap SplitterCollapserImageClicked { get; set; }

        /// <summary>
        /// From the splitter's top left corner.
        /// </summary>
        public Point SplitterCollapserImageOffset { get; set; }

        private Rectangle CollapserBounds
        {
            get
            {
                Bitmap image = this.SplitterCollapserImageNormal;
                // With no normal image the bounds are empty and contain no point, so every press
                // falls through to the splitter. Example: a splitter at (200,0) with offset (1,10)
                // and a 6x20 image gives (201,10,6,20).
                return image == null ? Rectangle.Empty : new Rectangle(this.SplitterRectangle.Location + (Size)this.SplitterCollapserImageOffset, image.Size);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle splitter = this.SplitterRectangle;
            using (Brush brush = new SolidBrush(this.SplitterBackColor))
            using (Pen pen = new Pen(this.SplitterBorderColor))
            {
                e.Graphics.FillRectangle(brush, splitter);
                // One less in width and height keeps the border inside the splitter, since
                // DrawRectangle covers one pixel more than the size given.
                e.Graphics.DrawRectangle(pen, splitter.X, splitter.Y, splitter.Width - 1, splitter.Height - 1);
            }

            // Pressed wins over hover. A missing rollover or clicked image falls back to the
            // normal one.
            Bitmap image = (this.pressed ? this.SplitterCollapserImageClicked : this.hover ? this.SplitterCollapserImageRollover : null) ?? this.SplitterCollapserImageNormal;
            if (image != null)
            {
                e.Graphics.DrawImage(image, this.CollapserBounds);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Repaints only when the mouse crosses the image's edge, not on every move.
            if (this.hover != this.CollapserBounds.Contains(e.Location))
            {
                this.hover = !this.hover;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hover = false;
            this.Invalidate();
        }

        /// <summary>
        /// A press on the collapser image does not start moving the splitter.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.pressed = this.CollapserBounds.Contains(e.Location);
            if (this.pressed)
            {
                this.Invalidate();
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a click that starts and ends on the image toggles; a release elsewhere just
            // clears the press.
            if (this.pressed && this.CollapserBounds.Contains(e.Location))
            {
                this.ToggleCollapse();
            }

            this.pressed = false;
            this.Invalidate();
        }

        /// <summary>
        /// Moves the splitter to the edge rather than setting PanelNCollapsed: the image that
        /// restores the panel stays in view, and those properties stay the owner's.
        /// </summary>
        private void ToggleCollapse()
        {
            if (this.restoreDistance < 0)
            {
                this.restoreDistance = this.SplitterDistance;
                // Example: vertical with width 600, SplitterWidth 4 and Panel2MinSize 25.
                // Collapsing Panel2 puts the splitter at 600 - 4 - 25 = 571, while collapsing
                // Panel1 puts it at Panel1MinSize.
                int length = this.Orientation == Orientation.Vertical ? this.Width : this.Height;
                this.SplitterDistance = this.PanelToCollapse == CollapsiblePanel.Panel1 ? this.Panel1MinSize : length - this.SplitterWidth - this.Panel2MinSize;
            }
            else
            {
                this.SplitterDistance = this.restoreDistance;
                this.restoreDistance = -1;
            }
        }
    }
}
