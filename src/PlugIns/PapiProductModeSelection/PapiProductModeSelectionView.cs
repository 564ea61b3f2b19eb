/*
 * A combo box shows the PAPI phone's mode and sends a new choice to the mode manager. Initialize
 * stores the manager, subscribes to ModeChanged and shows the current mode at once. The change
 * handler moves to the UI thread, then selects the manager's mode, or clears and disables the box
 * when there is none. A choice that equals the current mode is not sent back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.ProductModeManagement;

namespace Nokia.TeltaLor.PlugIns.PapiProductModeSelection
{
    /// <summary>
    /// The PAPI phone's mode (Normal, Local, Test); choosing another sets it.
    /// </summary>
    public class PapiProductModeSelectionView : UserControl
    {
        /// <summary>
        /// DropDownList lets the user pick only the three listed modes, never free text.
        /// </summary>
        private readonly ComboBox modes = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>
        /// Set by Initialize; both handlers read it, so they must not run before Initialize.
        /// </summary>
        private IPapiProductModeManager modeManager;

        public PapiProductModeSelectionView()
        {
            this.Padding = new Padding(3, 10, 3, 3);
            this.modes.Items.AddRange(new object[] { PapiProductMode.Normal, PapiProductMode.Local, PapiProductMode.Test });
            this.modes.SelectedIndexChanged += this.HandleModesSelectedIndexChanged;
            this.Controls.Add(this.modes);
            this.Controls.Add(new Label { Text = "Phone mode", Dock = DockStyle.Left, Width = 80, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White });
        }

        public void Initialize(IPapi papi, IPapiProductModeManager productModeManager)
        {
            this.modeManager = productModeManager;
            // The manager raises ModeChanged on each change of PAPI's product too.
            productModeManager.ModeChanged += this.HandleModeChanged;
            // Shows the current mode right away instead of waiting for the first ModeChanged.
            this.HandleModeChanged(this, EventArgs.Empty);
        }

        private void HandleModeChanged(object sender, EventArgs e)
        {
            // ModeChanged may be raised off the UI thread. BeginInvoke reruns this handler on the
            // UI thread without blocking the raiser.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.HandleModeChanged), sender, e);
                return;
            }

            PapiProductMode? mode = this.modeManager.Mode;
            this.modes.Enabled = mode != null;
            // A null mode sets the index to -1, which empties the box. Otherwise the index of the
            // enum value among the three items is used.
            this.modes.SelectedIndex = mode == null ? -1 : this.modes.Items.IndexOf(mode.Value);
        }

        private void HandleModesSelectedIndexChanged(object sender, EventArgs e)
        {
            // Showing the phone's mode changes the index too: only another mode is set.
            var mode = this.modes.SelectedItem as PapiProductMode?;
            // The null check skips the cleared box (index -1); the comparison stops a mode shown
            // from the manager from being set again.
            if (mode != null && mode != this.modeManager.Mode)
            {
                this.modeManager.SetMode(mode.Value);
            }
        }
    }
}
