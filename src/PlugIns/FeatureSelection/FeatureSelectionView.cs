/*
 * Builds one column of buttons from the layout tree and keeps their enabled state and highlight in
 * step with the feature host. Buttons carry their feature's name, so clicks and updates find them
 * by that name. A click only asks the host to activate the feature; the highlight changes only
 * when the host raises FeatureUpdated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.PlugIns.FeatureHost;
using Nokia.TeltaLor.PlugIns.FeatureLayout;

namespace Nokia.TeltaLor.PlugIns.FeatureSelection
{
    /// <summary>
    /// A button a feature, 30 pixels apart, in layout order: a group's own features, then its
    /// nested groups'. A click activates the feature; an unsupported feature's button is
    /// disabled and the active one is marked.
    /// </summary>
    public class FeatureSelectionView : UserControl
    {
        private IFeatureHost featureHost;

        /// <summary>
        /// Raised for each button added.
        /// </summary>
        public event EventHandler ItemAdded;

        public void Initialize(IFeatureHost featureHost, IFeatureLayout featureLayout)
        {
            this.featureHost = featureHost;
            this.AddButtons(featureLayout.GetFeatureGroup());
            // Changes raised before this line are not shown; the buttons start from the flags the
            // layout's features carry.
            featureHost.FeatureUpdated += this.HandleFeatureUpdated;
        }

        private static void Mark(Control button, bool isSupported, bool isActive)
        {
            button.Enabled = isSupported;
            // The active feature's button gets a fixed blue fill; every other button is
            // transparent.
            button.BackColor = isActive ? Color.FromArgb(80, 160, 210) : Color.Transparent;
        }

        private void AddButtons(IFeatureGroup group)
        {
            foreach (Nokia.TeltaLor.PlugIns.FeatureLayout.Feature feature in group.Features)
            {
                // The top is Padding.Top plus 30 times the child controls already added; the third
                // button sits at Padding.Top + 60, and its height of 26 leaves a 4-pixel gap. The
                // width is taken from ClientSize now and follows later resizes through the right
                // anchor.
                var button = new Button
                {
                    Name = feature.Name,
                    Text = feature.DisplayName,
                    Image = feature.Icon == null ? null : new Bitmap(feature.Icon.ToBitmap(), 16, 16),
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    FlatStyle = FlatStyle.Flat,
                    ForeColor = Color.White,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    Bounds = new Rectangle(this.Padding.Left, this.Padding.Top + (30 * this.Controls.Count), this.ClientSize.Width - this.Padding.Horizontal, 26)
                };
                button.Click += this.HandleButtonClick;
                Mark(button, feature.IsSupported, feature.IsActive);
                // Adding the button before the next one is built raises Controls.Count, which
                // moves that button down a row.
                this.Controls.Add(button);
                this.ItemAdded?.Invoke(this, EventArgs.Empty);
            }

            foreach (IFeatureGroup childGroup in group.FeatureGroups)
            {
                // Depth first: a nested group's buttons follow its parent's own buttons, with no
                // header or gap.
                this.AddButtons(childGroup);
            }
        }

        private void HandleButtonClick(object sender, EventArgs e)
        {
            // The host decides the outcome; an unsupported feature cannot be clicked because its
            // button is disabled.
            this.featureHost.SetIsActive(((Control)sender).Name, true);
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // The host may raise this on a worker thread, so the call is posted to the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<FeatureUpdatedEventArgs>(this.HandleFeatureUpdated), sender, e);
                return;
            }

            // A feature the layout gave no button finds null here and is ignored.
            Control button = this.Controls[e.NewFeature.Name];
            if (button != null)
            {
                Mark(button, e.NewFeature.IsSupported, e.NewFeature.IsActive);
            }
        }
    }
}
