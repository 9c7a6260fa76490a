/*
 * Opens the program's windows: ShowTMR creates the main TMR form for the rationing manager's
 * current feeder and runs it as the application loop, and ShowPortConfig shows a port control in a
 * modal dialog.
 */
using System.Windows.Forms;
using AlvaRia.TMR.UI;
using AlvaRia.TMR.Data;
using Zalnolia.quaraRen.UI;

namespace AlvaRia.TMR.Manager
{
    public class ViewManager
    {
        private TMRForm m_TMRForm;

        public void ShowTMR()
        {
            m_TMRForm = new TMRForm("TMR Manager", AppManager.RationManager.CurrentFeeder);
            // Application.Run blocks until the form closes, so ShowTMR returns only after the main
            // window is gone.
            Application.Run(m_TMRForm);
        }

        public bool ShowPortConfig()
        {
            PortCtrl ctrl = new PortCtrl();
            DisplayForm displayForm = new DisplayForm(ctrl, "Port Settings");
            // True only when the dialog closes with OK; any other result gives false.
            if (displayForm.ShowDialog() == DialogResult.OK)
                return true;

            return false;

        }


        public void Show(string caption, TMRView view)
        {


        }

    }
}
