/*
 * Lets the user pick an ISO file and one of the engine's devices, starts the engine's burn, and
 * follows it with a 250 ms timer that shows each stage and then the outcome in the status label.
 * The device list is filled once in the constructor in engine order, so a selected index doubles
 * as the engine's device index. SetBurning keeps mBurning and the enabled state of the Browse,
 * Burn and device controls together, and mBurning decides whether Cancel cancels a running burn or
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IMServeLib;

namespace IsoWin
{
    /// Burns an ISO image to one of the engine's optical or USB devices.
    public class BurnIso : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox_IsoName;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.ListBox listBox_Devices;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_Burn;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Timer timer_Burn;
        /// <summary>
        /// True from a started burn until the tick that sees it end.
        /// </summary>
        private bool mBurning;

        public BurnIso()
        {
            InitializeComponent();

            this.Text = IsoWin.Resources.Resources.str_burn_iso_to_disk;
            this.button_Burn.Text = IsoWin.Resources.Resources.str_burn;
            this.button_Cancel.Text = IsoWin.Resources.Resources.str_cancel;

            // The list keeps the engine's order, so its index is the engine's device index.
            for (int i = 0; i < Utility.IMEngine.DeviceCount; i++)
            {
                // Any device type other than DT_UsbDrive is labelled optical.
                string kind = Utility.IMEngine.get_DeviceTypeAtIndex(i) == DeviceType.DT_UsbDrive
                    ? IsoWin.Resources.Resources.str_usb
                    : IsoWin.Resources.Resources.str_optical;
                this.listBox_Devices.Items.Add(String.Format("{0} ({1})", Utility.IMEngine.get_DeviceAtIndex(i), kind));
            }
        }

        /// The ISO to burn, shown in the dialog.
        public string IsoName
        {
            // The box is read-only, so the name comes only from Browse or from this setter.
            get { return textBox_IsoName.Text; }
            set { textBox_IsoName.Text = value; }
        }

        #region Implementation
        // Click event for the browse button.
        private void button_Browse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "iso files (*.iso)|*.iso";
            openDialog.Title = IsoWin.Resources.Resources.str_select_an_iso_file;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                IsoName = openDialog.FileName;
            }
        }

        // Click event for "Burn" button.
        private void button_Burn_Click(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(IsoName))
            {
                // The prompt is the text and str_burn_iso_to_disk is the caption; nothing is
                // started.
                MessageBox.Show(IsoWin.Resources.Resources.str_select_an_iso_file, IsoWin.Resources.Resources.str_burn_iso_to_disk);
                return;
            }
            if (listBox_Devices.SelectedIndex == -1)
            {
                MessageBox.Show(IsoWin.Resources.Resources.str_none, IsoWin.Resources.Resources.str_error);
                return;
            }

            // The device name is read again from the engine by index, since the list text also
            // carries the kind in parentheses.
            Utility.IMEngine.StartBurn(IsoName, Utility.IMEngine.get_DeviceAtIndex(listBox_Devices.SelectedIndex));
            // The controls lock before polling begins; the first tick comes one 250 ms interval
            // later.
            SetBurning(true);
            timer_Burn.Start();
        }

        // Click event for "Cancel" button: stops a burn, else closes the dialog.
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            if (mBurning)
            {
                // Only asks the engine to stop; the dialog stays open and locked until a tick sees
                // the burn end and shows the cancelled result.
                Utility.IMEngine.CancelBurn();
                return;
            }
            Close();
        }

        // Polls the engine's burn until its status is back at BS_None.
        private void timer_Burn_Tick(object sender, System.EventArgs e)
        {
            // Any status outside the four running stages, BS_None included, ends the polling.
            switch (Utility.IMEngine.BurnStatus)
            {
                case BurnStatus.BS_Initializing:
                    label_Status.Text = IsoWin.Resources.Resources.str_initializing;
                    break;
                case BurnStatus.BS_Formatting:
                    label_Status.Text = IsoWin.Resources.Resources.str_formatting;
                    break;
                case BurnStatus.BS_Copying:
                    label_Status.Text = IsoWin.Resources.Resources.str_copying_files;
                    break;
                case BurnStatus.BS_Finalizing:
                    label_Status.Text = IsoWin.Resources.Resources.str_finalizing;
                    break;
                default:
                    timer_Burn.Stop();
                    SetBurning(false);
                    BurnError error = Utility.IMEngine.BurnError;
                    // A failure shows its enum name after the failed text, for example
                    // str_operation_failed followed by ": BER_NoMedia".
                    if (error == BurnError.BER_None)
                        label_Status.Text = IsoWin.Resources.Resources.str_operation_complete;
                    else if (error == BurnError.BER_Cancelled)
                        label_Status.Text = IsoWin.Resources.Resources.str_operation_cancelled;
                    else
                        label_Status.Text = String.Format("{0}: {1}", IsoWin.Resources.Resources.str_operation_failed, error);
                    break;
            }
        }

        /// <summary>
        /// Cancel is left enabled either way, since it either cancels a burn or closes the dialog.
        /// </summary>
        private void SetBurning(bool burning)
        {
            mBurning = burning;
            button_Burn.Enabled = !burning;
            button_Browse.Enabled = !burning;
            listBox_Devices.Enabled = !burning;
        }
        #endregion
        #region Windows Form Designer generated code
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns timer_Burn, so disposing it disposes the timer too.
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
            this.components = new System.ComponentModel.Container();
            this.textBox_IsoName = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.listBox_Devices = new System.Windows.Forms.ListBox();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_Burn = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.timer_Burn = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // textBox_IsoName
            // 
            this.textBox_IsoName.Location = new System.Drawing.Point(12, 14);
            this.textBox_IsoName.Name = "textBox_IsoName";
            this.textBox_IsoName.ReadOnly = true;
            this.textBox_IsoName.Size = new System.Drawing.Size(350, 20);
            this.textBox_IsoName.TabIndex = 0;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(368, 12);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(38, 23);
            this.button_Browse.TabIndex = 1;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // listBox_Devices
            // 
            this.listBox_Devices.Location = new System.Drawing.Point(12, 44);
            this.listBox_Devices.Name = "listBox_Devices";
            this.listBox_Devices.Size = new System.Drawing.Size(394, 95);
            this.listBox_Devices.TabIndex = 2;
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(12, 150);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(394, 40);
            this.label_Status.TabIndex = 3;
            // 
            // button_Burn
            // 
            this.button_Burn.Location = new System.Drawing.Point(224, 200);
            this.button_Burn.Name = "button_Burn";
            this.button_Burn.Size = new System.Drawing.Size(88, 23);
            this.button_Burn.TabIndex = 4;
            this.button_Burn.Text = "Burn";
            this.button_Burn.UseVisualStyleBackColor = true;
            this.button_Burn.Click += new System.EventHandler(this.button_Burn_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(318, 200);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(88, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // timer_Burn
            // 
            this.timer_Burn.Interval = 250;
            this.timer_Burn.Tick += new System.EventHandler(this.timer_Burn_Tick);
            // 
            // BurnIso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 235);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Burn);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.listBox_Devices);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.textBox_IsoName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BurnIso";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Burn ISO to disc";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
