/*
 * Shows and sets the analog output test mode through the ISAC process. Initialize shows the
 * current mode by name in the combo. The start button parses the chosen name to
 * AnalogOutputsConfig.TestMode and sends its number, and errors on either path are reported
 * through RaiseStatusChangedEvent.
 */
using System;
using System.Windows.Forms;

using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.UI
{
    public partial class AnalogTestControl : BaseUserControl
    {
        public AnalogTestControl()
        {
            InitializeComponent();

            // A drop-down list allows no typing, so once an item is chosen Text is always one of
            // the items.
            this.cboTestMode.DropDownStyle = ComboBoxStyle.DropDownList;  
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboTestMode.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select test mode.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Parsing ignores case, but each combo item must still match a TestMode name; a
                // mismatch throws and lands in the catch below.
                AnalogOutputsConfig.TestMode mode = (AnalogOutputsConfig.TestMode)Enum.Parse(typeof(AnalogOutputsConfig.TestMode), cboTestMode.Text, true);                
                AppManager.WeighManager.ISACProcess.SetAnalogFunction((byte)mode);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        public override void Initialize()
        {
            try
            {
                byte nTest = AppManager.WeighManager.ISACProcess.GetAnalogFunction();

                cboTestMode.Text = ((AnalogOutputsConfig.TestMode)nTest).ToString();
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        public override void UnInitialize()
        {
        }
    }
}
