/*
 * Drives the IsoWin dialogs against an engine set up by the Engine helper, clicking buttons and
 * collecting the message boxes that follow, then checks the dialog's controls and the engine's
 * state. The burn tests wait on the status label, since a burn's outcome reaches it only through
 * the dialog's timer.
 */
using System.IO;
using System.Linq;
using IMServeLib;
using Xunit;
using Strings = IsoWin.Resources.Resources;

namespace IsoWin.Tests
{
    public class DialogTests
    {
        [Fact]
        public void Register_is_refused_by_the_licence_check_and_trial_closes()
        {
            IMHost engine = Engine.Start();
            using (login dialog = new login())
            {
                dialog.Show();
                Engine.Find(dialog, "textBox_Email").Text = "user@example.com";
                Engine.Find(dialog, "textBox_OrderId").Text = "KEY-1234";

                // Exactly one message box is expected; the credentials are then found copied into
                // the engine, which still reports the user as not valid, and the dialog stays
                // open.
                Assert.Equal(new[] { Strings.str_invalid_registration }, Engine.ClickAndCloseMessages(dialog, "button_Register"));
                Assert.Equal("user@example.com", engine.Username);
                Assert.Equal("KEY-1234", engine.Password);
                Assert.False(engine.IsUserValid);
                Assert.True(dialog.Visible);

                Engine.ClickAndCloseMessages(dialog, "button_UseTrial");
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void Burn_copies_the_iso_to_a_usb_device()
        {
            string device = Engine.NewFolder();
            string iso = Path.Combine(Engine.NewFolder(), "disc.iso");
            // 300000 bytes in a repeating pattern of i times 7 modulo 256; that is more than the
            // engine's 65536-byte copy buffer, so the copy takes five reads.
            byte[] bytes = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(iso, bytes);
            Engine.Start("<Device Path=\"" + device + "\" Type=\"DT_UsbDrive\" />");
            using (BurnIso dialog = new BurnIso())
            {
                dialog.IsoName = iso;
                dialog.Show();
                ((System.Windows.Forms.ListBox)Engine.Find(dialog, "listBox_Devices")).SelectedIndex = 0;

                // A valid ISO and a selected device raise no message box.
                Assert.Empty(Engine.ClickAndCloseMessages(dialog, "button_Burn"));

                // Waits until the label text starts with Operation, the prefix this test expects
                // of the final outcome text.
                string status = Engine.WaitForText(Engine.Find(dialog, "label_Status"), t => t.StartsWith("Operation"));
                Assert.Equal(Strings.str_operation_complete, status);
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(device, "disc.iso")));
            }
        }

        [Fact]
        public void Burn_without_an_iso_asks_for_one_and_starts_nothing()
        {
            string device = Engine.NewFolder();
            IMHost engine = Engine.Start("<Device Path=\"" + device + "\" Type=\"DT_UsbDrive\" />");
            using (BurnIso dialog = new BurnIso())
            {
                dialog.Show();
                ((System.Windows.Forms.ListBox)Engine.Find(dialog, "listBox_Devices")).SelectedIndex = 0;

                // The expected string is the caption BurnIso gives the prompt; BS_None and the
                // empty folder show that StartBurn was never reached.
                Assert.Equal(new[] { Strings.str_burn_iso_to_disk }, Engine.ClickAndCloseMessages(dialog, "button_Burn"));
                Assert.Equal(BurnStatus.BS_None, engine.BurnStatus);
                Assert.Empty(Directory.GetFiles(device));
            }
        }

        [Fact]
        public void Burn_to_a_missing_device_folder_fails_with_no_media()
        {
            string iso = Path.Combine(Engine.NewFolder(), "disc.iso");
            File.WriteAllBytes(iso, new byte[] { 1, 2, 3 });
            // The absent subfolder is never created, so the engine's Directory.Exists check fails
            // before any file is written.
            Engine.Start("<Device Path=\"" + Path.Combine(Engine.NewFolder(), "absent") + "\" Type=\"DT_Optical\" />");
            using (BurnIso dialog = new BurnIso())
            {
                dialog.IsoName = iso;
                dialog.Show();
                ((System.Windows.Forms.ListBox)Engine.Find(dialog, "listBox_Devices")).SelectedIndex = 0;
                Engine.ClickAndCloseMessages(dialog, "button_Burn");

                string status = Engine.WaitForText(Engine.Find(dialog, "label_Status"), t => t.StartsWith("Operation"));
                // The enum name follows the failed text, as BurnIso formats it.
                Assert.Equal(Strings.str_operation_failed + ": " + BurnError.BER_NoMedia, status);
            }
        }

        [Fact]
        public void More_shows_the_engines_name_version_and_manufacturer()
        {
            IMHost engine = Engine.Start();
            using (More dialog = new More())
            {
                dialog.Show();
                string shown = string.Join("\n", dialog.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text));

                // Name and version reach More through Utility's fields, so these checks hold only
                // if those fields were filled from this engine.
                Assert.Contains(engine.GetProductInfo(ProductInfo.PI_Full_Name), shown);
                Assert.Contains(engine.GetProductInfo(ProductInfo.PI_Version_Number), shown);
                Assert.Contains(engine.GetProductInfo(ProductInfo.PI_Manufacturer), shown);
            }
        }
    }
}
