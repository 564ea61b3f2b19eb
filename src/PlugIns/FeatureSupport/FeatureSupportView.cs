/*
 * Lists every feature by display name, checked when its support is overridden now. OK sets every
 * feature's override from its check, and each call makes FeatureHost re-check support at once. It
 * then writes the checked names to features.cfg in the application data folder. Cancel closes the
 * dialog and changes neither the overrides nor the file.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.PlugIns.FeatureHost;

namespace Nokia.TeltaLor.PlugIns.FeatureSupport
{
    /// <summary>
    /// Dialog: a check a feature to count it as supported for every product. OK applies the checks
    /// and saves the checked names to features.cfg, read at the next start; Cancel drops them.
    /// </summary>
    public class FeatureSupportView : Form
    {
        /// <summary>
        /// CheckOnClick changes a check with a single click instead of first selecting the row.
        /// </summary>
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public FeatureSupportView()
        {
            this.Text = "Feature Manager";
            this.ClientSize = new Size(360, 320);
            this.Padding = new Padding(8);
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, this.okButton });
            var label = new Label { Dock = DockStyle.Top, Height = 35, Text = "Checked features are offered for every product, whether it supports them or not." };
            this.Controls.AddRange(new Control[] { this.list, label, buttons });
            this.AcceptButton = this.okButton;
            this.CancelButton = cancelButton;
        }

        public void Initialize(IFeatureHost featureHost, IFeatureSupportOverrides featureSupportOverrides, IApplicationInfo applicationInfo)
        {
            // Item i of the list stands for features[i] when OK is handled, so the two must keep
            // the same order.
            ReadOnlyCollection<Feature> features = featureHost.GetFeatures();
            foreach (Feature feature in features)
            {
                this.list.Items.Add(feature.DisplayName, featureSupportOverrides.GetIsFeatureSupportOverridden(feature.Name));
            }

            // The overrides are applied before the file is written, so they hold for this session
            // even if the write throws; with nothing checked, an empty file is written.
            this.okButton.Click += (sender, e) =>
            {
                var checkedNames = new List<string>();
                for (int i = 0; i < features.Count; i++)
                {
                    // This is called for every feature, changed or not, and each call can raise
                    // host events.
                    featureSupportOverrides.SetIsFeatureSupportOverridden(features[i].Name, this.list.GetItemChecked(i));
                    if (this.list.GetItemChecked(i))
                    {
                        checkedNames.Add(features[i].Name);
                    }
                }

                // One name a line, as FeatureSupportOverridesReader reads them.
                File.WriteAllLines(Path.Combine(ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo), "features.cfg"), checkedNames);
            };
        }
    }
}
