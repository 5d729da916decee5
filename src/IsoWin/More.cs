/*
 * Fills an about box in its constructor from Utility's product name and version and the engine's
 * manufacturer, and opens the engine's upgrade URL when the link is clicked, so Utility.IMEngine
 * and the product fields must be set before the form is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IsoWin
{
    /// About the product, and a link to check for a new version.
    public class More : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_ProductName;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_Manufacturer;
        private System.Windows.Forms.LinkLabel linkLabel_CheckForNewVersion;
        private System.Windows.Forms.Button button_OK;

        public More()
        {
            InitializeComponent();

            this.Text = IsoWin.Resources.Resources.str_more;
            // Name and version come from Utility's fields, not straight from the engine.
            this.label_ProductName.Text = Utility.ProductLongName;
            this.label_Version.Text = String.Format("{0} {1}", IsoWin.Resources.Resources.str_version, Utility.ProductVersion);
            // The engine is asked once, when the form is built.
            this.label_Manufacturer.Text = Utility.IMEngine.GetProductInfo(IMServeLib.ProductInfo.PI_Manufacturer);
            this.linkLabel_CheckForNewVersion.Text = IsoWin.Resources.Resources.set_checkForNewVersion;
            this.button_OK.Text = IsoWin.Resources.Resources.str_ok;
        }

        #region Implementation
        // Click event for "Check for a new version" link.
        private void linkLabel_CheckForNewVersion_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The URL is asked of the engine on each click; OpenUrl logs a failure to start it
            // rather than throwing.
            Utility.OpenUrl(Utility.IMEngine.GetProductInfo(IMServeLib.ProductInfo.PI_Upgrade_Url));
        }

        // Click event for "OK" button.
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
        #region Windows Form Designer generated code
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// Part of the Windows Form designer - do not modify with the code editor.
        private void InitializeComponent()
        {
            this.label_ProductName = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_Manufacturer = new System.Windows.Forms.Label();
            this.linkLabel_CheckForNewVersion = new System.Windows.Forms.LinkLabel();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_ProductName
            // 
            this.label_ProductName.AutoSize = true;
            this.label_ProductName.Location = new System.Drawing.Point(12, 14);
            this.label_ProductName.Name = "label_ProductName";
            this.label_ProductName.TabIndex = 0;
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(12, 38);
            this.label_Version.Name = "label_Version";
            this.label_Version.TabIndex = 1;
            // 
            // label_Manufacturer
            // 
            this.label_Manufacturer.AutoSize = true;
            this.label_Manufacturer.Location = new System.Drawing.Point(12, 62);
            this.label_Manufacturer.Name = "label_Manufacturer";
            this.label_Manufacturer.TabIndex = 2;
            // 
            // linkLabel_CheckForNewVersion
            // 
            this.linkLabel_CheckForNewVersion.AutoSize = true;
            this.linkLabel_CheckForNewVersion.Location = new System.Drawing.Point(12, 94);
            this.linkLabel_CheckForNewVersion.Name = "linkLabel_CheckForNewVersion";
            this.linkLabel_CheckForNewVersion.TabIndex = 3;
            this.linkLabel_CheckForNewVersion.TabStop = true;
            this.linkLabel_CheckForNewVersion.Text = "Check for a new version";
            this.linkLabel_CheckForNewVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CheckForNewVersion_LinkClicked);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(218, 126);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(88, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // More
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 161);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.linkLabel_CheckForNewVersion);
            this.Controls.Add(this.label_Manufacturer);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_ProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "More";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "More tasks";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
