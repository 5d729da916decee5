/*
 * Shows a registration dialog that collects an email and key and checks them through the shared
 * Utility.IMEngine. The constructor builds the controls with InitializeComponent, then replaces
 * the designer's text with resource strings. Register copies both fields into the engine and
 * validates them under a wait cursor. On failure it shows an error and keeps the dialog open. On
 * success it thanks the user, flushes settings and closes. The trial button only closes the form,
 * and the link opens the purchase address through Utility.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IsoWin
{
    /// Summary description for login.
    public class login : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_regEmail;
        private System.Windows.Forms.Label label_regOrderID;
        private System.Windows.Forms.TextBox textBox_Email;
        private System.Windows.Forms.TextBox textBox_OrderId;
        private System.Windows.Forms.LinkLabel linkLabel_Purchase;
        private System.Windows.Forms.Button button_UseTrial;
        private System.Windows.Forms.Button button_Register;
        private System.Windows.Forms.TextBox textBox_registration;
        private System.Windows.Forms.PictureBox pictureBox1;

        public login()
        {
            //REQUIRED FOR WINDOWS FORM DESIGNER SUPPORT
            InitializeComponent();

            // These assignments must follow InitializeComponent, because the controls are created
            // there; they also override designer defaults such as "Exit" and "Key:".
            this.Text = IsoWin.Resources.Resources.str_register;
            this.textBox_registration.Text = IsoWin.Resources.Resources.str_registration_info;
            this.linkLabel_Purchase.Text = IsoWin.Resources.Resources.str_purchase_now;
            this.button_UseTrial.Text = IsoWin.Resources.Resources.str_trial_mode;
            this.button_Register.Text = IsoWin.Resources.Resources.str_register;
            this.label_regEmail.Text = IsoWin.Resources.Resources.str_email;
            this.label_regOrderID.Text = IsoWin.Resources.Resources.str_orderid;
        }

        #region Implementation
        // Click event for "Register" button.
        private void button_Register_Click(object sender, System.EventArgs e)
        {
            // Store email/orderid into engine.
            Utility.IMEngine.Username = textBox_Email.Text;
            // Both values are set on the engine before ValidateUser runs, and Username is read
            // back later for the thank-you message.
            Utility.IMEngine.Password = textBox_OrderId.Text;

            // Validate registration info.
            this.Cursor = Cursors.WaitCursor;
            // The validation runs on the UI thread, so the wait cursor is the only feedback until
            // it returns.
            Utility.IMEngine.ValidateUser();
            this.Cursor = Cursors.Default;

            // Failed to auth user so display information and exit.
            if (!Utility.IMEngine.IsUserValid)
            {
                MessageBox.Show(
                    IsoWin.Resources.Resources.str_unable_to_auth,
                    IsoWin.Resources.Resources.str_invalid_registration
                );
                // Returning here leaves the dialog open with the typed text intact, so the user
                // can correct it and retry.
                return;
            }

            // Auth succeeded so close form.
            MessageBox.Show(string.Format(
                "{0} {1}",
                IsoWin.Resources.Resources.str_thanks_registered,
                Utility.IMEngine.Username),
                IsoWin.Resources.Resources.str_registration_complete
            );

            // Write active user info, end form.
            Utility.IMEngine.FlushSettings();
            // Settings are flushed only on the success path, just before the dialog closes.
            Close();
        }

        // Click event for "Use Trial" button.
        private void button_UseTrial_Click(object sender, System.EventArgs e)
        {
            // Closes without setting or validating anything on the engine.
            Close();
        }

        // Click event for "Purchase now" link.
        private void linkLabel_Purchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The dialog stays open after the purchase link is followed.
            Utility.OpenUrl(Utility.ProductPurchaseUrl);
        }
        #endregion
        #region Windows Form Designer generated code
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when called with disposing true, while
            // base.Dispose runs in every case.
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
            this.label_regEmail = new System.Windows.Forms.Label();
            this.label_regOrderID = new System.Windows.Forms.Label();
            this.textBox_Email = new System.Windows.Forms.TextBox();
            this.textBox_OrderId = new System.Windows.Forms.TextBox();
            this.linkLabel_Purchase = new System.Windows.Forms.LinkLabel();
            this.button_UseTrial = new System.Windows.Forms.Button();
            this.button_Register = new System.Windows.Forms.Button();
            this.textBox_registration = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_regEmail
            // 
            this.label_regEmail.AutoSize = true;
            this.label_regEmail.Location = new System.Drawing.Point(130, 96);
            this.label_regEmail.Name = "label_regEmail";
            this.label_regEmail.Size = new System.Drawing.Size(35, 13);
            this.label_regEmail.TabIndex = 6;
            this.label_regEmail.Text = "Email:";
            // 
            // label_regOrderID
            // 
            this.label_regOrderID.AutoSize = true;
            this.label_regOrderID.Location = new System.Drawing.Point(130, 121);
            this.label_regOrderID.Name = "label_regOrderID";
            this.label_regOrderID.Size = new System.Drawing.Size(28, 13);
            this.label_regOrderID.TabIndex = 7;
            this.label_regOrderID.Text = "Key:";
            // 
            // textBox_Email
            // 
            this.textBox_Email.Location = new System.Drawing.Point(205, 89);
            this.textBox_Email.Name = "textBox_Email";
            this.textBox_Email.Size = new System.Drawing.Size(195, 20);
            this.textBox_Email.TabIndex = 0;
            // 
            // textBox_OrderId
            // 
            this.textBox_OrderId.Location = new System.Drawing.Point(205, 114);
            this.textBox_OrderId.Name = "textBox_OrderId";
            this.textBox_OrderId.Size = new System.Drawing.Size(195, 20);
            this.textBox_OrderId.TabIndex = 1;
            // 
            // linkLabel_Purchase
            // 
            this.linkLabel_Purchase.AutoSize = true;
            this.linkLabel_Purchase.Location = new System.Drawing.Point(212, 164);
            this.linkLabel_Purchase.Name = "linkLabel_Purchase";
            this.linkLabel_Purchase.Size = new System.Drawing.Size(120, 13);
            this.linkLabel_Purchase.TabIndex = 2;
            this.linkLabel_Purchase.TabStop = true;
            this.linkLabel_Purchase.Text = "Purchase Software now";
            this.linkLabel_Purchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Purchase_LinkClicked);
            // 
            // button_UseTrial
            // 
            this.button_UseTrial.Location = new System.Drawing.Point(224, 225);
            this.button_UseTrial.Name = "button_UseTrial";
            this.button_UseTrial.Size = new System.Drawing.Size(88, 23);
            this.button_UseTrial.TabIndex = 3;
            this.button_UseTrial.Text = "Exit";
            this.button_UseTrial.UseVisualStyleBackColor = true;
            this.button_UseTrial.Click += new System.EventHandler(this.button_UseTrial_Click);
            // 
            // button_Register
            // 
            this.button_Register.Location = new System.Drawing.Point(318, 225);
            this.button_Register.Name = "button_Register";
            this.button_Register.Size = new System.Drawing.Size(88, 23);
            this.button_Register.TabIndex = 4;
            this.button_Register.Text = "Register";
            this.button_Register.UseVisualStyleBackColor = true;
            this.button_Register.Click += new System.EventHandler(this.button_Register_Click);
            // 
            // textBox_registration
            // 
            this.textBox_registration.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_registration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_registration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_registration.Location = new System.Drawing.Point(133, 12);
            this.textBox_registration.Multiline = true;
            this.textBox_registration.Name = "textBox_registration";
            this.textBox_registration.ReadOnly = true;
            this.textBox_registration.Size = new System.Drawing.Size(267, 71);
            this.textBox_registration.TabIndex = 5;
            this.textBox_registration.TabStop = false;
            this.textBox_registration.Text = "Please register the software below.  Use your email address and activation number" +
    " from your purchase confirmation.";
            this.textBox_registration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = global::IsoWin.Properties.Resources.regimage;
            this.pictureBox1.Location = new System.Drawing.Point(-2, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(126, 216);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 40;
            this.pictureBox1.TabStop = false;
            // 
            // login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(418, 257);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox_registration);
            this.Controls.Add(this.button_Register);
            this.Controls.Add(this.button_UseTrial);
            this.Controls.Add(this.linkLabel_Purchase);
            this.Controls.Add(this.textBox_OrderId);
            this.Controls.Add(this.textBox_Email);
            this.Controls.Add(this.label_regOrderID);
            this.Controls.Add(this.label_regEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "login";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registration";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
