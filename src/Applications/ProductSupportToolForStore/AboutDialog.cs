/*
 * Shows an about box whose version label joins the product version and, in parentheses, the file
 * version of the assembly that holds ProductSupportToolForStore, each cut to three dot-separated
 * parts. The Close button shuts the form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// The About-dialog.
    /// </summary>
    public partial class AboutDialog : Form
    {
        #region Constructor

        /// <summary>
        /// Constructor for the About-dialog.
        /// </summary>
        public AboutDialog()
        {
            InitializeComponent();
            lblVersionInfo.Text = ParseVersion(FileVersionInfo.GetVersionInfo(typeof(ProductSupportToolForStore).Assembly.Location).ProductVersion) + " (" + ParseVersion(FileVersionInfo.GetVersionInfo(typeof(ProductSupportToolForStore).Assembly.Location).FileVersion) + ")";
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Parse the version
        /// </summary>
        private string ParseVersion(string versionToParse)
        {
            if (!String.IsNullOrEmpty(versionToParse))
            {
                // Only strings with three or more parts are shortened, and anything after the
                // third part is dropped. A value like "1.2", an empty string or null is returned
                // unchanged.
                if (versionToParse.Split('.').Length > 2)
                {
                   return String.Format("{0}.{1}.{2}", versionToParse.Split('.')[0], versionToParse.Split('.')[1], versionToParse.Split('.')[2]);
                }
            }
            return versionToParse;
        }

        /// <summary>
        /// OnClick-event for OK-Button.
        /// </summary>
        private void OnClick(object sender, EventArgs e) 
        {
            Close();
        }
        #endregion

    }
}
