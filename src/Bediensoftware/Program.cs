/*
 * Sets en-US as the default culture for the application's threads, marks the process DPI-aware
 * where Windows supports it, then runs Form1 and reports any exception that escapes it in a
 * message box.
 */
using System;
using System.Windows.Forms;


using System.Globalization;

namespace Bediensoftware
{
    internal static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");
            CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo("en-US");


            // SetProcessDPIAware exists only from Windows Vista (major version 6) on, so older
            // systems skip the call.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                SetProcessDPIAware();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try { Application.Run(new Form1()); }
            catch (Exception ex) { MessageBox.Show("an error happened:  " + ex.Message); }
        }

    }
}
