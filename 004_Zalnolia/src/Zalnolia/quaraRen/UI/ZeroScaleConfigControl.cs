/*
 * Shows one scale's track-to-zero and zero settings in numeric boxes and writes edited values back
 * into a ScaleConfig. Init stores the config, fills the boxes, then sets every unit label to the
 * config's primary unit. Callers check IsValidData before UpdateZeroScaleConfig, which parses the
 * box text into the given config.
 */
using System;
using System.Windows.Forms;
using Zalnolia.Controls;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.UI;

namespace Zalnolia.quaraRen.UI
{
    public partial class ZeroScaleConfigControl : BaseUserControl
    {
        /// <summary>
        /// Captured when the control is built; Init replaces it, and the property returns whichever
        /// config was stored last.
        /// </summary>
        ScaleConfig m_ScaleConfig = AppManager.WeighManager.SelectedScale;

        public ZeroScaleConfigControl()
        {
            InitializeComponent();
        }

        public ScaleConfig ScaleConfig
        {
            get { return m_ScaleConfig; }
        }

        public void Init(ScaleConfig config)
        {
            m_ScaleConfig = config;
            DisplayZeroScaleConfig(m_ScaleConfig);
            // Runs after the config is stored because Initialize reads m_ScaleConfig.PrimaryUnit.
            Initialize();
        }

        public override void Initialize()
        {
            // Set units
            lblUnit0.Text = m_ScaleConfig.PrimaryUnit;
            lblUnit1.Text = m_ScaleConfig.PrimaryUnit;
            lblUnit2.Text = m_ScaleConfig.PrimaryUnit;
            lblUnit3.Text = m_ScaleConfig.PrimaryUnit;
        }

        public override void UnInitialize()
        {
        }

        void OnEnterCompleted(object sender, EventArgs e)
        {
            // Wired to both the entered and canceled events of all five numeric boxes, so focus
            // leaves the edited box either way.
            txtHide.Focus();
        }

        /// <summary>
        /// Display zero scale configuration
        /// </summary>
        /// <param name="scale"></param>
        public void DisplayZeroScaleConfig(ScaleConfig scale)
        {
            txtScaleName.Text = scale.ScaleName;
            txtMax.Text = scale.Max.ToString();
            txtCenter.Text = scale.Center.ToString();
            txtSnap.Text = scale.Snap.ToString();
            txtStep.Text = scale.Step.ToString();
            txtCorrectionTime.Text = scale.Timer.ToString();
        }

        /// <summary>
        /// Update zero scale configuration
        /// </summary>
        /// <param name="scale"></param>
        public void UpdateZeroScaleConfig(ScaleConfig scale)
        {
            try
            {
                // Each value is assigned as soon as it parses, so if Snap fails, Max and Center
                // keep their new values while Step and Timer keep their old ones.
                scale.Max = float.Parse(txtMax.Text);
                scale.Center = float.Parse(txtCenter.Text);
                scale.Snap = float.Parse(txtSnap.Text);
                scale.Step = float.Parse(txtStep.Text);
                // Timer is a ushort, so text such as "1.5" or "70000" fails here.
                scale.Timer = ushort.Parse(txtCorrectionTime.Text);
            }
            catch (Exception e)
            {
                // Parse errors are reported through the status event and not rethrown to the
                // caller.
                RaiseStatusChangedEvent(this, e.Message);
            }
        }

        /// <summary>
        /// Check validation before update scale configuration
        /// </summary>
        /// <returns></returns>
        public bool IsValidData()
        {
            // Only empty text is rejected, one field at a time; text that is not a number passes
            // and can fail later in UpdateZeroScaleConfig.
            if (txtStep.Text.Equals(string.Empty))
            {
                MessageBox.Show("Step cannot be empty.");
                return false;
            }

            if (txtMax.Text.Equals(string.Empty))
            {
                MessageBox.Show("Max cannot be empty.");
                return false;
            }

            if (txtCorrectionTime.Text.Equals(string.Empty))
            {
                MessageBox.Show("Correction Timer cannot be empty.");
                return false;
            }

            if (txtSnap.Text.Equals(string.Empty))
            {
                MessageBox.Show("Snap cannot be empty.");
                return false;
            }

            if (txtCenter.Text.Equals(string.Empty))
            {
                MessageBox.Show("Center cannot be empty.");
                return false;
            }

            return true;
        }
    }
}
