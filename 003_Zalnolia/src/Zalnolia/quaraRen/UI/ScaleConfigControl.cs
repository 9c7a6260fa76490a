/*
 * Edits the configuration of the scale currently selected in the weigh manager, split over a
 * definition tab and a zero tab that share one ScaleConfig object. Initialize reads the scale from
 * the device into that object and fills both tabs. Save validates both tabs, copies their edits
 * back and sends the result to the device. The File menu stores the object through its own Write,
 * or reloads it through Load and can then send it to the device. Each device access suspends the
 * weigh access timer and resumes it in a finally block, and errors are passed on as status
 * messages.
 */
using System;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Data;
using Zalnolia.Controls;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.Data;

namespace Zalnolia.quaraRen.UI
{
    public partial class ScaleConfigControl : BaseUserControl
    {
        /// <summary>
        /// Taken from SelectedScale in Initialize and handed to both child controls; null until
        /// Initialize runs.
        /// </summary>
        private ScaleConfig m_ScaleConfig = null;

        public ScaleConfigControl()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            try
            {
                // The timer is suspended before the device read and resumed in finally, so it runs
                // again even when the read or the filling of the tabs throws.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                m_ScaleConfig = AppManager.WeighManager.SelectedScale;

                myScaleDefinitionControl.OnStatusChanged += OnScaleConfigStatusChanged;
                myZeroScaleConfigControl.OnStatusChanged += OnScaleConfigStatusChanged;

                // The device read comes before the tabs are filled, so they show the values just
                // read from the device.
                AppManager.WeighManager.ISACProcess.ReadScale(m_ScaleConfig);

                myScaleDefinitionControl.Init(m_ScaleConfig);
                myZeroScaleConfigControl.Init(m_ScaleConfig);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        public override void UnInitialize()
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Discards edits by running Initialize again, which rereads the scale from the device
            // and refills both tabs.
            Initialize();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The definition tab is checked before the zero tab; the first one that fails is
                // brought to the front, and nothing is copied or written.
                if (!myScaleDefinitionControl.IsValidData())
                {
                    tabScaleConfig.SelectedIndex = 0;
                    return;
                }

                if (!myZeroScaleConfigControl.IsValidData())
                {
                    tabScaleConfig.SelectedIndex = 1;
                    return;
                }

                this.UpdateScaleDefinitionConfig();
                this.UpdateZeroScaleConfig();
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
                return;
            }   // try-catch

            // This sits outside the try; when copying the edits threw, the catch returns before
            // the write to the device.
            this.WritetoISAC();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Assumes the control sits in a Form; as gives null otherwise, and Close would then
            // throw.
            Form frm = base.TopLevelControl as Form;
            frm.Close();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            Form frm = base.TopLevelControl as Form;
            // The menu is placed at the button's Location, taken as a point in the form's client
            // area.
            myContextMenu.Show(frm, btnFile.Location);
        }

        private void UpdateDisplayConfig()
        {
        }

        private void menuItemStore_Click(object sender, EventArgs e)
        {
            try
            {
                if (!myScaleDefinitionControl.IsValidData())
                {
                    tabScaleConfig.SelectedIndex = 0;
                    return;
                }

                if (!myZeroScaleConfigControl.IsValidData())
                {
                    tabScaleConfig.SelectedIndex = 1;
                    return;
                }

                // Copies the edits into m_ScaleConfig and saves it through its own Write; unlike
                // Save, nothing is sent to the device.
                myScaleDefinitionControl.UpdateScaleConfig(m_ScaleConfig);
                myZeroScaleConfigControl.UpdateZeroScaleConfig(m_ScaleConfig);

                m_ScaleConfig.Write();

                MessageBox.Show("Save Scale config successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save Scale config unsuccessfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                RaiseStatusChangedEvent(this, ex.Message);
            }   // try-catch
        }

        private void menuItemGet_Click(object sender, EventArgs e)
        {
            try
            {
                // When Load reports failure, the tabs keep their current values.
                if (!m_ScaleConfig.Load())
                {
                    return;
                }

                myScaleDefinitionControl.DisplayScaleConfig(m_ScaleConfig);
                myZeroScaleConfigControl.DisplayZeroScaleConfig(m_ScaleConfig);

                // The loaded values are offered to the device only when ISACProcess reports ready,
                // and the question defaults to No.
                if (AppManager.WeighManager.ISACProcess.IsReady)
                {
                    if (MessageBox.Show("Would you like to override scale config in ISAC device?", "quaraRen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }

                    // The tabs now show the loaded values; these calls copy them back into
                    // m_ScaleConfig before the device write.
                    this.UpdateScaleDefinitionConfig();
                    this.UpdateZeroScaleConfig();

                    this.WritetoISAC();
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }   // try-catch
        }

        private void WritetoISAC()
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                // The value written and announced is the definition control's ScaleConfig;
                // RaiseScaleChanged runs only if WriteScale did not throw.
                AppManager.WeighManager.ISACProcess.WriteScale(myScaleDefinitionControl.ScaleConfig);
                AppManager.WeighManager.RaiseScaleChanged(myScaleDefinitionControl.ScaleConfig);

                MessageBox.Show("Write scale setting to ISAC successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Write scale setting to ISAC unsuccessfully.", "quaraRen");
                RaiseStatusChangedEvent(this, ex.Message);
            }   // try-catch
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void UpdateScaleDefinitionConfig()
        {
            myScaleDefinitionControl.UpdateScaleConfig(m_ScaleConfig);
        }

        private void UpdateZeroScaleConfig()
        {
            myZeroScaleConfigControl.UpdateZeroScaleConfig(m_ScaleConfig);
        }

        /// <summary>
        /// Passes child messages on with this control as the sender.
        /// </summary>
        private void OnScaleConfigStatusChanged(object sender, string msg)
        {
            RaiseStatusChangedEvent(this, msg);
        }
    }
}
