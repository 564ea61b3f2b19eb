namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System.Windows.Forms;

    /// <summary>
    /// SwitchablePlugIn.
    /// </summary>
    public class SwitchablePlugIn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchablePlugIn" /> class.
        /// </summary>
        /// <param name="productAdaptationName">Name of the product adaptation.</param>
        /// <param name="controlInstance">The control instance.</param>
        /// <param name="targetPanelName">Name of the target panel.</param>
        public SwitchablePlugIn(string productAdaptationName, Control controlInstance, string targetPanelName)
        {
            // Each value is stored as given, with no null check, and the private setters mean a
            // plug-in's product adaptation, control and target panel never change after
            // construction.
            this.ProductAdaptationName = productAdaptationName;
            this.ControlInstance = controlInstance;
            this.TargetPanelName = targetPanelName;
        }

        /// <summary>
        /// Gets the name of supported product adaptation.
        /// </summary>
        /// <value>
        /// The product adaptation name.
        /// </value>
        public string ProductAdaptationName { get; private set; }

        /// <summary>
        /// Gets the user control which need to be contained: This control should contain all UI elements which must be shown in right panel;
        /// Also user control should contain menu items to be shown in tools item.
        /// </summary>
        /// <value>
        /// The control instance.
        /// </value>
        public Control ControlInstance { get; private set; }

        /// <summary>
        /// Gets the name of the target panel.
        /// </summary>
        /// <value>
        /// The name of the target panel.
        /// </value>
        public string TargetPanelName { get; private set; }
    }
}
