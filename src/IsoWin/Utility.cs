using System;
using System.Diagnostics;
using System.IO;

namespace IsoWin
{
    /// <summary>
    /// What the windows and dialogs share: the engine, the product info the main window reads
    /// from it at start, and the log.
    /// </summary>
    public static class Utility
    {
        public static IMServeLib.IMHost IMEngine;
        public static string ProductShortName;
        public static string ProductLongName;
        public static string ProductVersion;
        public static string ProductPurchaseUrl;

        /// <summary>
        /// Appends the line, with its date and time, to IsoWin.log under the user's local
        /// application data folder. Called from catch blocks, so a failure to write is swallowed.
        /// </summary>
        public static void LogLine(string line)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IsoWin");
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "IsoWin.log"), String.Format("{0} {1}{2}", DateTime.Now, line, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the URL in the default browser through the shell.
        /// </summary>
        public static void OpenUrl(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LogLine("OpenUrl " + url + ".  exception: " + ex.Message);
            }
        }
    }
}
