using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// Paints a control's background through its Paint event: its BackColor, and across the
    /// padding on its outer side a gradient into the dark grey around it.
    /// </summary>
    public abstract class PanelBackgroundPaintProxy : Component
    {
        private static readonly Color Dark = Color.FromArgb(59, 60, 60);

        private static readonly MethodInfo SetStyle = typeof(Control).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
        private readonly bool top;
        private Control control;

        protected PanelBackgroundPaintProxy(IContainer container, bool top)
        {
            container.Add(this);
            this.top = top;
        }

        public Control Control
        {
            get
            {
                return this.control;
            }

            set
            {
                this.control = value;
                this.control.Paint += this.HandlePaint;
            }
        }

        public bool DoubleBuffered { get; set; }

        /// <summary>
        /// True: the proxy paints nothing.
        /// </summary>
        public bool SuppressPaint { get; set; }

        /// <summary>
        /// True: the control does not paint its own background under the proxy's.
        /// </summary>
        public bool SuppressPaintBackground { get; set; }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
            // The styles are protected; set as the control paints, they hold from its next paint on,
            // whatever order the properties were set in.
            SetStyle.Invoke(this.control, new object[] { ControlStyles.OptimizedDoubleBuffer, this.DoubleBuffered });
            SetStyle.Invoke(this.control, new object[] { ControlStyles.Opaque, this.SuppressPaintBackground });
            if (this.SuppressPaint)
            {
                return;
            }

            Color face = this.control.BackColor;
            e.Graphics.Clear(face);
            Size size = this.control.ClientSize;
            int band = this.top ? this.control.Padding.Bottom : this.control.Padding.Top;
            if (band > 0)
            {
                Rectangle bounds = new Rectangle(0, this.top ? size.Height - band : 0, size.Width, band);
                using (Brush brush = new LinearGradientBrush(bounds, this.top ? face : Dark, this.top ? Dark : face, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }
        }
    }
}
