/*
 * Creates the application folder when it is missing, builds the main form and shows the splash
 * before the message loop runs; any exception that escapes the loop is written to the console.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Tomate
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!Directory.Exists(Info.AppFolder))
            {
                Directory.CreateDirectory(Info.AppFolder);
            }

            var mainForm = new mainForm();

            // The splash closes on the main form's first Shown event, so it is set up before Run.
            SplashForm.ShowSplash(mainForm);

            try
            {
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
