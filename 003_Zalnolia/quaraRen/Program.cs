using System;
using System.ComponentModel;
using System.Windows.Forms;

using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.UI;

namespace Zalnolia.quaraRen
{
    /// <summary>
    /// Start of quaraRen, the ISAC configuration tool: its start-up screen, the link to the ISAC
    /// made as the TMR program's start makes it, then its main window.
    /// </summary>
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            // Init also loads the saved preferences the start-up screen steps through.
            bool connected = AppManager.WeighManager.Init();
            new StartupFrm().ShowDialog();

            // When the indicator link cannot start, the port selection dialog is shown, and the
            // main window still opens afterwards.
            if (!connected)
            {
                new BTComPortFrm().ShowDialog();
            }

            PDAWeighFrm form = new PDAWeighFrm();
            form.Closing += new CancelEventHandler(AppClosing);
            Application.Run(form);
        }

        /// <summary>
        /// The flags are set before Dispose so the polling thread stops instead of reconnecting.
        /// </summary>
        private static void AppClosing(object sender, CancelEventArgs e)
        {
            AppManager.AppClosed = true;
            AppManager.WeighManager.AppClosed = true;
            AppManager.WeighManager.Dispose();
        }
    }
}
