using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Nokia.TeltaLor.Controls
{
    /// <summary>
    /// Shows a balloon tool tip.
    /// </summary>
    public class BalloonToolTip : Component
    {
        #region Fields

        private string text = String.Empty;
        private string title = String.Empty;
        private Color foreColor = SystemColors.InfoText;
        private Color backColor = SystemColors.Info;
        /// <summary>
        /// Null until Show and again after Hide. While it is null, the setters only store their
        /// value, and Show copies every stored value into the new window.
        /// </summary>
        private BalloonToolTipInternal toolTip;

        #endregion

        #region Properties

        #region Title

        /// <summary>
        /// Gets or sets the title of the tooltip.
        /// </summary>
        /// <value>The tooltip title. The default is <see cref="String.Empty"/>.</value>
        [DefaultValue("")]
        public string Title
        {
            get { return title; }
            set
            {
                // Null is stored as empty. An unchanged value returns early, so no native update
                // is sent.
                string newValue = value ?? String.Empty;
                if (title == newValue)
                {
                    return;
                }

                title = newValue;

                if (toolTip == null)
                {
                    return;
                }

                toolTip.Title = newValue;
            }
        }

        #endregion

        #region Text

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        /// <value>The tooltip text. The default is <see cref="String.Empty"/>.</value>
        [DefaultValue("")]
        public string Text
        {
            get { return text; }
            set
            {
                string newValue = value ?? String.Empty;
                if (text == newValue)
                {
                    return;
                }

                text = newValue;

                if (toolTip == null)
                {
                    return;
                }

                toolTip.Text = newValue;
            }
        }

        #endregion

        #region ForeColor

        /// <summary>
        /// Gets or sets the foreground color of the tooltip window.
        /// </summary>
        /// <value>The foreground color of the tooltip window. The default is <see cref="SystemColors.InfoText"/>.</value>
        /// <returns>A <see cref="Color"/> that represents the foreground color of the tooltip window. The default is the value defined by the current system settings.</returns>
        /// <exception cref="ArgumentException">The assigned color is empty.</exception>
        [DefaultValue(typeof (Color), "InfoText")]
        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                // Color.Empty is rejected with the parameter name and an empty message. The stored
                // color is left unchanged.
                if (value.IsEmpty)
                {
                    throw new ArgumentException(String.Empty, "value");
                }

                foreColor = value;

                if (toolTip == null)
                {
                    return;
                }

                toolTip.ForeColor = value;
            }
        }

        #endregion

        #region BackColor

        /// <summary>
        /// Gets or sets the background color for the tooltip window.
        /// </summary>
        /// <value>The background color for the tooltip window. The default is <see cref="SystemColors.Info"/>.</value>
        /// <returns>A <see cref="Color"/> that represents the background color of the tooltip window. The default is the value defined by the current system settings.</returns>
        /// <exception cref="ArgumentException">The assigned color is empty.</exception>
        [DefaultValue(typeof (Color), "Info")]
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                if (value.IsEmpty)
                {
                    throw new ArgumentException(String.Empty, "value");
                }

                backColor = value;

                if (toolTip == null)
                {
                    return;
                }

                toolTip.BackColor = value;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Instance

        /// <summary>
        /// Displays the balloon tool tip relative to a control. 
        /// </summary>
        /// <param name="control">The control associated with the tooltip.</param>
        /// <param name="point">A point. The tooltip is displayed relative to this point.</param>
        public void Show(Control control, Point point)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Each Show builds a fresh window. The previous one is hidden and disposed first, so
            // at most one is owned at a time.
            if (toolTip != null)
            {
                Hide();
            }

            // All values are set before Show, while no native window exists, so they are only
            // stored. Show then creates the window and applies them.
            toolTip = new BalloonToolTipInternal(control);
            toolTip.Title = title;
            toolTip.Text = text;
            toolTip.BackColor = backColor;
            toolTip.ForeColor = foreColor;
            toolTip.Location = point;
            toolTip.Show();
        }

        /// <summary>
        /// Hides the currently visible balloon tool tip window.
        /// </summary>
        public void Hide()
        {
            if (toolTip == null)
            {
                return;
            }

            // The field is cleared afterwards, so a second Hide or a later Dispose does nothing.
            toolTip.Hide();
            toolTip.Dispose();
            toolTip = null;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="BalloonToolTip"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the inner tooltip is released, and only on the disposing path.
            if (disposing)
            {
                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
