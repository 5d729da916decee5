using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IMServeLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IsoWin.Tests
{
    /// <summary>
    /// Joins the engine stand-in as the MainWindow constructor does, on a fresh data folder, and
    /// drives dialogs the way a user would.
    /// </summary>
    static class Engine
    {
        /// <summary>
        /// A fresh data folder, with the given devices in its state file, then SyncStartup and
        /// the Utility fields that the constructor sets.
        /// </summary>
        public static IMHost Start(string devicesXml = "")
        {
            string data = NewFolder();
            File.WriteAllText(Path.Combine(data, "state.xml"), "<State><Devices>" + devicesXml + "</Devices></State>");
            Environment.SetEnvironmentVariable("IMSERVE_DATA", data);
            IMHost engine = new IMServe.IMHostClass();
            engine.SyncStartup();
            Utility.IMEngine = engine;
            Utility.ProductShortName = engine.GetProductInfo(ProductInfo.PI_Short_Name);
            Utility.ProductLongName = engine.GetProductInfo(ProductInfo.PI_Full_Name);
            Utility.ProductVersion = engine.GetProductInfo(ProductInfo.PI_Version_Number);
            Utility.ProductPurchaseUrl = engine.GetProductInfo(ProductInfo.PI_Purchase_Url);
            return engine;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "IsoWin.Tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks the button and returns the captions of the message boxes it showed, each closed
        /// as it comes up.
        /// </summary>
        public static List<string> ClickAndCloseMessages(Form form, string button)
        {
            List<string> captions = new List<string>();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open != form && open.Modal)
                        {
                            captions.Add(open.Text);
                            open.Close();
                        }
                    }
                };
                closer.Start();
                ((Button)Find(form, button)).PerformClick();
            }
            return captions;
        }

        /// <summary>
        /// Lets the dialog's timers run until the control shows text that fits, or 20 seconds
        /// have passed.
        /// </summary>
        public static string WaitForText(Control control, Func<string, bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done(control.Text) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return control.Text;
        }
    }
}
