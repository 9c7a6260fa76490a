/*
 * Groups the analog output screens into one tab control with four pages: voltage, current, test
 * and calibrate. Initialize wires every page's status event to this control, so their messages
 * surface as this control's own status. It then configures the voltage and current pages from one
 * shared AnalogOutputsConfig, told apart by a boolean flag.
 */
using System;
using System.Windows.Forms;


using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.UI
{
	public class AnalogOuputControl : BaseUserControl
	{
		private System.ComponentModel.IContainer components;
		private TabControl tabAnalog;
		private TabPage pgeVoltage;
		private VoltageControl myVoltageControl;
		private TabPage pgeCurrent;
		private VoltageControl myCurrentVoltageControl;
		private TabPage pgeTest;
		private AnalogTestControl myAnalogTestControl;
		private TabPage pgeCalibrate;
		private AnalogCalibrateControl myAnalogCalibrateControl;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tabAnalog = new TabControl();
			this.pgeVoltage = new TabPage();
			this.myVoltageControl = new VoltageControl();
			this.pgeCurrent = new TabPage();
			this.myCurrentVoltageControl = new VoltageControl();
			this.pgeTest = new TabPage();
			this.myAnalogTestControl = new AnalogTestControl();
			this.pgeCalibrate = new TabPage();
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
			this.tabAnalog.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tabAnalog.Controls.Add(this.pgeVoltage);
			this.tabAnalog.Controls.Add(this.pgeCurrent);
			this.tabAnalog.Controls.Add(this.pgeTest);
			this.tabAnalog.Controls.Add(this.pgeCalibrate);
			this.tabAnalog.Dock = DockStyle.None;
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
			this.myVoltageControl.Dock = DockStyle.Fill;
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
			this.myCurrentVoltageControl.Dock = DockStyle.Fill;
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
			this.myAnalogTestControl.Dock = DockStyle.Fill;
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
			this.AutoScaleMode = AutoScaleMode.Dpi;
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

		public AnalogOuputControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// A single config object is handed to both voltage-style pages, so they work on the same
		/// instance.
		/// </summary>
		AnalogOutputsConfig m_AnalogOutputsConfig = new AnalogOutputsConfig();

		public override void Initialize()
		{
			try
			{
				// Handlers are attached before any page is initialised, so a status message raised
				// during Init already reaches this control's listeners. Each call to Initialize
				// adds another subscription.
				myVoltageControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
				myCurrentVoltageControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
				myAnalogTestControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);
				myAnalogCalibrateControl.OnStatusChanged += new StatusChangeHandler(OnVoltageStatusChanged);

				// Both pages use VoltageControl; the final argument is false for the voltage page
				// and true for the current page.
				myVoltageControl.Init(m_AnalogOutputsConfig.Voltage, m_AnalogOutputsConfig, false);
				myCurrentVoltageControl.Init(m_AnalogOutputsConfig.Current, m_AnalogOutputsConfig, true);
				myAnalogTestControl.Initialize();
				myAnalogCalibrateControl.Initialize();
			}
			catch (Exception e)
			{
				// A failure in any step stops the remaining steps and is reported as a status
				// message rather than thrown.
				RaiseStatusChangedEvent(this, e.Message);
			}
		}
		
		public override void UnInitialize()
		{

		}

		private void OnVoltageStatusChanged(object sender, string msg)
		{
			RaiseStatusChangedEvent(this, msg);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{

		}
	}
}
