/*
 * A read-only panel that shows one ISAC monitor reading: measured excitation, supply, reference,
 * voltage and temperature. Initialize fills a single ISACMonitor instance through the weigh
 * manager's ISAC process and then copies each value into its text box. During the read the weigh
 * access timer is suspended, and the timer is resumed afterwards whether or not the read succeeds.
 * A failed read is reported as a status message instead of being thrown. The Close button closes
 * the hosting form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlvaRia.TMR;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Data;
using Zalnolia.Controls;
using System.ComponentModel;
using Zalnolia.quaraRen.UI;
namespace  Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for ISACMonitorControl.
	/// </summary>
	public class ISACMonitorControl : BaseUserControl
	{
        private System.Windows.Forms.TextBox txtMeasuredExitation;
        private System.Windows.Forms.TextBox txtMeasuredSupply;
        private System.Windows.Forms.TextBox txtVReference;
        private System.Windows.Forms.TextBox txtTemperature;
        private Zalnolia.Controls.ImageButtom btnClose;
        private System.Windows.Forms.Label lblVReference;
        private System.Windows.Forms.Label lblExcitationVoltage;
        private System.Windows.Forms.Label lblISACTemperture;
        private System.Windows.Forms.Label lblMeasuredExcitation;
        private System.Windows.Forms.Label lblMeasuredSupply;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtVotage;

        /// <summary>
        /// One instance is created with the control and passed to every read, so the ISACMonitor
        /// property returns whatever the last read left in it.
        /// </summary>
        ISACMonitor m_ISACMonitor = new ISACMonitor();
        public ISACMonitorControl()
        {
            // This call is required
            InitializeComponent();
        }
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISACMonitorControl));
            this.txtMeasuredExitation = new System.Windows.Forms.TextBox();
            this.txtMeasuredSupply = new System.Windows.Forms.TextBox();
            this.txtVReference = new System.Windows.Forms.TextBox();
            this.txtVotage = new System.Windows.Forms.TextBox();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.lblVReference = new System.Windows.Forms.Label();
            this.lblExcitationVoltage = new System.Windows.Forms.Label();
            this.lblISACTemperture = new System.Windows.Forms.Label();
            this.lblMeasuredExcitation = new System.Windows.Forms.Label();
            this.lblMeasuredSupply = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            // 
            // txtMeasuredExitation
            // 
            this.txtMeasuredExitation.Location = new System.Drawing.Point(124, 30);
            this.txtMeasuredExitation.Name = "txtMeasuredExitation";
            this.txtMeasuredExitation.ReadOnly = true;
            this.txtMeasuredExitation.Size = new System.Drawing.Size(78, 21);
            this.txtMeasuredExitation.TabIndex = 0;
            // 
            // txtMeasuredSupply
            // 
            this.txtMeasuredSupply.Location = new System.Drawing.Point(124, 58);
            this.txtMeasuredSupply.Name = "txtMeasuredSupply";
            this.txtMeasuredSupply.ReadOnly = true;
            this.txtMeasuredSupply.Size = new System.Drawing.Size(78, 21);
            this.txtMeasuredSupply.TabIndex = 1;
            // 
            // txtVReference
            // 
            this.txtVReference.Location = new System.Drawing.Point(124, 105);
            this.txtVReference.Name = "txtVReference";
            this.txtVReference.ReadOnly = true;
            this.txtVReference.Size = new System.Drawing.Size(100, 21);
            this.txtVReference.TabIndex = 2;
            // 
            // txtVotage
            // 
            this.txtVotage.Location = new System.Drawing.Point(124, 135);
            this.txtVotage.Name = "txtVotage";
            this.txtVotage.ReadOnly = true;
            this.txtVotage.Size = new System.Drawing.Size(100, 21);
            this.txtVotage.TabIndex = 3;
            // 
            // txtTemperature
            // 
            this.txtTemperature.Location = new System.Drawing.Point(124, 162);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.ReadOnly = true;
            this.txtTemperature.Size = new System.Drawing.Size(100, 21);
            this.txtTemperature.TabIndex = 4;
            // 
            // lblVReference
            // 
            this.lblVReference.Location = new System.Drawing.Point(4, 106);
            this.lblVReference.Name = "lblVReference";
            this.lblVReference.Size = new System.Drawing.Size(78, 20);
            this.lblVReference.Text = "V Reference";
            // 
            // lblExcitationVoltage
            // 
            this.lblExcitationVoltage.Location = new System.Drawing.Point(4, 134);
            this.lblExcitationVoltage.Name = "lblExcitationVoltage";
            this.lblExcitationVoltage.Size = new System.Drawing.Size(119, 20);
            this.lblExcitationVoltage.Text = "Excitation Voltage";
            // 
            // lblISACTemperture
            // 
            this.lblISACTemperture.Location = new System.Drawing.Point(4, 162);
            this.lblISACTemperture.Name = "lblISACTemperture";
            this.lblISACTemperture.Size = new System.Drawing.Size(119, 20);
            this.lblISACTemperture.Text = "ISAC Temperature";
            // 
            // lblMeasuredExcitation
            // 
            this.lblMeasuredExcitation.Location = new System.Drawing.Point(4, 31);
            this.lblMeasuredExcitation.Name = "lblMeasuredExcitation";
            this.lblMeasuredExcitation.Size = new System.Drawing.Size(119, 20);
            this.lblMeasuredExcitation.Text = "Measured Excitation";
            // 
            // lblMeasuredSupply
            // 
            this.lblMeasuredSupply.Location = new System.Drawing.Point(4, 58);
            this.lblMeasuredSupply.Name = "lblMeasuredSupply";
            this.lblMeasuredSupply.Size = new System.Drawing.Size(97, 20);
            this.lblMeasuredSupply.Text = "Measured Supply";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(206, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 20);
            this.label6.Text = "VDC";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(204, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 20);
            this.label7.Text = "VDC";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.BackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(160, 228);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ISACMonitorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblMeasuredSupply);
            this.Controls.Add(this.lblMeasuredExcitation);
            this.Controls.Add(this.lblISACTemperture);
            this.Controls.Add(this.lblExcitationVoltage);
            this.Controls.Add(this.lblVReference);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtTemperature);
            this.Controls.Add(this.txtVotage);
            this.Controls.Add(this.txtVReference);
            this.Controls.Add(this.txtMeasuredSupply);
            this.Controls.Add(this.txtMeasuredExitation);
            this.Name = "ISACMonitorControl";
            this.Size = new System.Drawing.Size(234, 256);
            this.ResumeLayout(false);

        }

        #endregion
        public override void Initialize()
        {
            // The read has to come first, or the boxes would show the instance's values from
            // before any read.
            ReadISACMonitor();
            DisplayISACMonitor();
        }

        public ISACMonitor ISACMonitor
        {
            get { return m_ISACMonitor; }
        }

        private void DisplayISACMonitor()
        {
            // Values are shown with plain ToString; the VDC labels next to the first two boxes
            // supply the units on screen.
            txtMeasuredExitation.Text = m_ISACMonitor.Excitation.ToString();
            txtMeasuredSupply.Text = m_ISACMonitor.Supply.ToString();
            txtVReference.Text = m_ISACMonitor.Reference.ToString();
            txtTemperature.Text = m_ISACMonitor.Temperature.ToString();
            txtVotage.Text = m_ISACMonitor.Votage.ToString();
        }

        private void ReadISACMonitor()
        {
            // The finally block resumes the timer even when the read throws, so this screen never
            // leaves polling suspended.
            try
            {
                // polling is paused while the monitor is read, as the other screens pause it
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.ReadISACMonitor(m_ISACMonitor);
            }
            catch (Exception ex)
            {
                // After a failure Initialize still goes on to display, showing the values the
                // instance already held.
                RaiseStatusChangedEvent(this, ex.Message);          
            }
            finally { AppManager.WeighManager.WeighAccessTimer.Resume(250); }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the form that hosts this control, which assumes the top-level control is a
            // Form.
            Form frm = (this.TopLevelControl as Form);
            frm.Close();
        }
	}
}
