namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    partial class AboutDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.Notes = new System.Windows.Forms.TextBox();
            this.CloseButton = new Nokia.TeltaLor.UI.Controls.TeltaLorButton();
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Notes
            // 
            this.Notes.BackColor = System.Drawing.Color.White;
            this.Notes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Notes.Location = new System.Drawing.Point(13, 183);
            this.Notes.Multiline = true;
            this.Notes.Name = "Notes";
            this.Notes.ReadOnly = true;
            this.Notes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Notes.Size = new System.Drawing.Size(419, 135);
            this.Notes.TabIndex = 0;
            this.Notes.TabStop = false;
            this.Notes.Text = resources.GetString("Notes.Text");
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.Location = new System.Drawing.Point(338, 324);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(94, 35);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.OnClick);
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.AutoSize = true;
            this.lblVersionInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionInfo.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVersionInfo.ForeColor = System.Drawing.Color.White;
            this.lblVersionInfo.Location = new System.Drawing.Point(59, 101);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(72, 14);
            this.lblVersionInfo.TabIndex = 2;
            this.lblVersionInfo.Text = "lblVersionInfo";
            // 
            // AboutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Nokia.TeltaLor.Applications.ProductSupportToolForStore.Properties.Resources.About;
            this.ClientSize = new System.Drawing.Size(444, 394);
            this.Controls.Add(this.lblVersionInfo);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.Notes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox Notes;
        private Nokia.TeltaLor.UI.Controls.TeltaLorButton CloseButton;
        private System.Windows.Forms.Label lblVersionInfo;
    }
}
