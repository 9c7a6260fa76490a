/*
 * Hosts four analog-output tabs (voltage, current, test and calibrate) and funnels status messages
 * from all four child controls into this control's own status event. Initialize wires every
 * child's OnStatusChanged to one forwarding handler. It then hands the voltage and current pages
 * the Voltage and Current parts of one shared AnalogOutputsConfig and initializes the test and
 * calibrate pages. Layout is set entirely in InitializeComponent.
 */
namespace Zalnolia.quaraRen.UI
{
    using System;
    using System.Windows.Forms;
    using System.Net.Sockets ;
    using Zalnolia.quaraRen.Util;
    using Zalnolia.quaraRen.Data ;
    using Zalnolia.quaraRen.Process;


    /// <summary>
    /// Summary description for AnalogOuputControl.
    /// </summary>
    public class AnalogOuputControl : BaseUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabAnalog;
        private System.Windows.Forms.TabPage pgeVoltage;
        /// <summary>
        /// The voltage and current pages both use VoltageControl; they differ only in the
        /// configuration part and flag passed to Init.
        /// </summary>
        private VoltageControl myVoltageControl;
        private System.Windows.Forms.TabPage pgeCurrent;
        private VoltageControl myCurrentVoltageControl;
        private System.Windows.Forms.TabPage pgeTest;
        private AnalogTestControl myAnalogTestControl;
        private System.Windows.Forms.TabPage pgeCalibrate;
        private AnalogCalibrateControl myAnalogCalibrateControl;

        public AnalogOuputControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer component container is disposed only when called through Dispose(), not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 创造设置
        /// </summary>
        private AnalogOutputsConfig m_AnalogOutputsConfig = new AnalogOutputsConfig();

        /// <summary>
        /// Initiize Properties
        /// </summary>
        public override void Initialize()
        {
            // Any exception from wiring or child initialization is reported as a status message
            // with this control as sender instead of propagating, and the steps after the failing
            // one are skipped.
            try
            {
                // Handlers are attached before the Init calls, so any status a child raises during
                // its own initialization is already forwarded.
                myVoltageControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
                myCurrentVoltageControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
                myAnalogTestControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
                myAnalogCalibrateControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);

                // The third argument is false for the voltage page and true for the current page;
                // apart from the config part, it is the only difference between the two calls.
                this.myVoltageControl.Init(m_AnalogOutputsConfig.Voltage, m_AnalogOutputsConfig,false);
                this.myCurrentVoltageControl.Init(m_AnalogOutputsConfig.Current, m_AnalogOutputsConfig, true);
                this.myAnalogTestControl.Initialize();
                this.myAnalogCalibrateControl.Initialize(); 
            }
            catch (Exception ex)
            {
                this.RaiseStatusChangedEvent (this,ex.Message );
            }
        }
        /// <summary>
        /// Uninitiaize Properties
        /// </summary>
        public override void UnInitialize()
        {
        }
     
        /// <summary>
        /// Replaces the child as sender with this control, so listeners see one source for the
        /// messages of every analog page.
        /// </summary>
        private void OnVoltageStatusChanged(object sender, string msg)
        {
            this.RaiseStatusChangedEvent(this, msg);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabAnalog = new System.Windows.Forms.TabControl();
            this.pgeVoltage = new System.Windows.Forms.TabPage();
            this.myVoltageControl = new VoltageControl();
            this.pgeCurrent = new System.Windows.Forms.TabPage();
            this.myCurrentVoltageControl = new VoltageControl();
            this.pgeTest = new System.Windows.Forms.TabPage();
            this.myAnalogTestControl = new AnalogTestControl();
            this.pgeCalibrate = new System.Windows.Forms.TabPage();
            this.myAnalogCalibrateControl = new AnalogCalibrateControl();
            this.tabAnalog.SuspendLayout();
            this.pgeVoltage.SuspendLayout();
            this.pgeCurrent.SuspendLayout();
            this.pgeTest.SuspendLayout();
            this.pgeCalibrate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAnalog
            // 
            this.tabAnalog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabAnalog.Controls.Add(this.pgeVoltage);
            this.tabAnalog.Controls.Add(this.pgeCurrent);
            this.tabAnalog.Controls.Add(this.pgeTest);
            this.tabAnalog.Controls.Add(this.pgeCalibrate);
            this.tabAnalog.Dock = System.Windows.Forms.DockStyle.None;
            this.tabAnalog.Location = new System.Drawing.Point(0, 1);
            this.tabAnalog.Name = "tabAnalog";
            this.tabAnalog.SelectedIndex = 0;
            this.tabAnalog.Size = new System.Drawing.Size(240, 264);
            this.tabAnalog.TabIndex = 3;
            // 
            // pgeVoltage
            // 
            this.pgeVoltage.BackColor = System.Drawing.Color.LightGray;
            this.pgeVoltage.Controls.Add(this.myVoltageControl);
            this.pgeVoltage.Location = new System.Drawing.Point(0, 0);
            this.pgeVoltage.Name = "pgeVoltage";
            this.pgeVoltage.Size = new System.Drawing.Size(240, 269);
            this.pgeVoltage.Text = "Voltage";
            // 
            // myVoltageControl
            // 
            this.myVoltageControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myVoltageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myVoltageControl.Location = new System.Drawing.Point(0, 0);
            this.myVoltageControl.Name = "myVoltageControl";
            this.myVoltageControl.Size = new System.Drawing.Size(240, 269);
            this.myVoltageControl.TabIndex = 5;
            // 
            // pgeCurrent
            // 
            this.pgeCurrent.BackColor = System.Drawing.Color.Gainsboro;
            this.pgeCurrent.Controls.Add(this.myCurrentVoltageControl);
            this.pgeCurrent.Location = new System.Drawing.Point(0, 0);
            this.pgeCurrent.Name = "pgeCurrent";
            this.pgeCurrent.Size = new System.Drawing.Size(240, 269);
            this.pgeCurrent.Text = "Current";
            // 
            // myCurrentVoltageControl
            // 
            this.myCurrentVoltageControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myCurrentVoltageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myCurrentVoltageControl.Location = new System.Drawing.Point(0, 0);
            this.myCurrentVoltageControl.Name = "myCurrentVoltageControl";
            this.myCurrentVoltageControl.Size = new System.Drawing.Size(240, 269);
            this.myCurrentVoltageControl.TabIndex = 3;
            // 
            // pgeTest
            // 
            this.pgeTest.BackColor = System.Drawing.Color.Gainsboro;
            this.pgeTest.Controls.Add(this.myAnalogTestControl);
            this.pgeTest.Location = new System.Drawing.Point(0, 0);
            this.pgeTest.Name = "pgeTest";
            this.pgeTest.Size = new System.Drawing.Size(240, 269);
            this.pgeTest.Text = "Test";
            // 
            // myAnalogTestControl
            // 
            this.myAnalogTestControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myAnalogTestControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myAnalogTestControl.Location = new System.Drawing.Point(0, 0);
            this.myAnalogTestControl.Name = "myAnalogTestControl";
            this.myAnalogTestControl.Size = new System.Drawing.Size(240, 269);
            this.myAnalogTestControl.TabIndex = 4;
            // 
            // pgeCalibrate
            // 
            this.pgeCalibrate.BackColor = System.Drawing.Color.Gainsboro;
            this.pgeCalibrate.Controls.Add(this.myAnalogCalibrateControl);
            this.pgeCalibrate.Location = new System.Drawing.Point(0, 0);
            this.pgeCalibrate.Name = "pgeCalibrate";
            this.pgeCalibrate.Size = new System.Drawing.Size(240, 241);
            this.pgeCalibrate.Text = "Calibrate";
            // 
            // myAnalogCalibrateControl
            // 
            this.myAnalogCalibrateControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myAnalogCalibrateControl.Location = new System.Drawing.Point(0, 0);
            this.myAnalogCalibrateControl.Name = "myAnalogCalibrateControl";
            this.myAnalogCalibrateControl.Size = new System.Drawing.Size(240, 241);
            this.myAnalogCalibrateControl.TabIndex = 5;
            // 
            // AnalogOuputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabAnalog);
            this.Name = "AnalogOuputControl";
            this.Size = new System.Drawing.Size(240, 267);
            this.tabAnalog.ResumeLayout(false);
            this.pgeVoltage.ResumeLayout(false);
            this.pgeCurrent.ResumeLayout(false);
            this.pgeTest.ResumeLayout(false);
            this.pgeCalibrate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
