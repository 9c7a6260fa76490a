/*
 * Loads the ration before any UI is shown; if that fails, it reports an error and returns without
 * opening a form. Otherwise it loads the dairy config, falling back to defaults, runs the main
 * form, and on closing flags shutdown and disposes the weigh manager.
 */
namespace AlvaRia
{
    using AlvaRia.TMR;
    using AlvaRia.TMR.Manager;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        ///app entry point
        /// </summary>
        [MTAThread]
        private static void Main()
        {
            if (!AppManager.RationManager.Load())
            {
                MessageBox.Show("Error in loading ration!", "TMR Navigator");
            }
            else
            {
                if (!AppManager.RationManager.DairyConfig.Load())
                {
                    AppManager.RationManager.DairyConfig.Default();
                }
                TMRForm form = new TMRForm();
                // Hooked before Run so the shutdown flags and disposal happen while the main form
                // is closing.
                form.Closing += new CancelEventHandler(Program.AppClosing);
                Application.Run(form);
            }
        }

        private static void AppClosing(object sender, CancelEventArgs e)
        {
            AppManager.AppClosed = true;
            AppManager.WeighManager.AppClosed = true;
            AppManager.WeighManager.Dispose();
        }
    }
}
