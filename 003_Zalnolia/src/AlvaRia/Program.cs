/*
 * Starts the application by loading the ration data, showing a message and exiting if that fails.
 * It then loads the dairy configuration, falling back to its defaults when loading fails, and
 * initializes the weigh manager, showing the BTComPortFrm dialog when that fails. Finally it runs
 * TMRForm and, when that form closes, marks the weigh manager as closed and disposes it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using AlvaRia.TMR;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.Manager;

namespace AlvaRia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            if ( !AppManager.RationManager.Load() )
            {
                MessageBox.Show( "Error in loading ration!", "TMR Manager" );
                return;
            }

            if ( !AppManager.RationManager.DairyConfig.Load() )
            {
                AppManager.RationManager.DairyConfig.Default();
            }

            if ( !AppManager.WeighManager.Init() )
            {
                // ShowDialog blocks, so the main form is created only after this dialog is closed.
                BTComPortFrm frmBT = new BTComPortFrm();
                frmBT.ShowDialog();
            }

            TMRForm tmrForm = new TMRForm();

            tmrForm.Closing += new CancelEventHandler( AppClosing );

            Application.Run( tmrForm );
        }

        private static void AppClosing( object sender, CancelEventArgs e )
        {
            AppManager.WeighManager.AppClosed = true;
            AppManager.WeighManager.Dispose();
        }
    }
}
