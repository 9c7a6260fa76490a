/*
 * Drives analog-output calibration from two panels, one for voltage and one for current. Set Low
 * or Set High selects analog function 2 or 3 through the shared ISACProcess, moves focus to the
 * matching reading box and enables Complete. When a reading is entered, it is sent as algorithm
 * value 1 for low or 2 for high. Complete sends CalibrateAnalogOutput and then disables itself.
 * Initialize must run after construction, because the reading boxes send nothing until it attaches
 * their handlers. Failures are reported through the status change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using AlvaRia.TMR.Manager;
using Zalnolia.Controls;

namespace Zalnolia.quaraRen.UI
{
	public class AnalogCalibrateControl : BaseUserControl
	{
		/// <summary>
		/// Released in Dispose when it has been set.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.RadioButton optVDC;
		private Zalnolia.Controls.BorderPanelControl pnlVoltage;
		private Zalnolia.Controls.ImageButtom btnVoltageLow;
		private Zalnolia.Controls.ImageButtom btnVoltageComplete;
		private Zalnolia.Controls.ImageButtom btnVoltageHigh;
		private System.Windows.Forms.Label lblUnit11;
		private System.Windows.Forms.Label lblUnit12;
		private Zalnolia.Controls.BorderPanelControl pnlCurrent;
		private Zalnolia.Controls.ImageButtom btnCurrentComplete;
		private Zalnolia.Controls.ImageButtom btnCurrentHigh;
		private Zalnolia.Controls.ImageButtom btnCurrentLow;
		private System.Windows.Forms.RadioButton optmV;
		private System.Windows.Forms.Label lblUnitReading;
		private System.Windows.Forms.Label lblUnitReading2;
		private Zalnolia.Controls.NumericTextBoxControl txtLowVoltage;
		private Zalnolia.Controls.NumericTextBoxControl txtHighVoltage;
		private Zalnolia.Controls.NumericTextBoxControl txtLowCurrent;
		private Zalnolia.Controls.NumericTextBoxControl txtHighCurrent;
		private System.Windows.Forms.Label lblUnit22;
		private System.Windows.Forms.Label lblUnit21;
		/// <summary>
		/// Focus sink placed at x 152, beyond the voltage panel's 135-pixel width, so it is clipped
		/// from view; handlers move focus here when a reading ends.
		/// </summary>
		private System.Windows.Forms.TextBox txtHide;

		/// <summary>
		/// Disposes components only on explicit disposal, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogCalibrateControl));
			this.pnlCurrent = new Zalnolia.Controls.BorderPanelControl();
			this.txtHighCurrent = new Zalnolia.Controls.NumericTextBoxControl();
			this.txtLowCurrent = new Zalnolia.Controls.NumericTextBoxControl();
			this.btnCurrentComplete = new Zalnolia.Controls.ImageButtom();
			this.btnCurrentHigh = new Zalnolia.Controls.ImageButtom();
			this.btnCurrentLow = new Zalnolia.Controls.ImageButtom();
			this.lblUnit22 = new System.Windows.Forms.Label();
			this.lblUnit21 = new System.Windows.Forms.Label();
			this.pnlVoltage = new Zalnolia.Controls.BorderPanelControl();
			this.optmV = new System.Windows.Forms.RadioButton();
			this.optVDC = new System.Windows.Forms.RadioButton();
			this.txtHighVoltage = new Zalnolia.Controls.NumericTextBoxControl();
			this.txtLowVoltage = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblUnitReading2 = new System.Windows.Forms.Label();
			this.lblUnitReading = new System.Windows.Forms.Label();
			this.lblUnit12 = new System.Windows.Forms.Label();
			this.lblUnit11 = new System.Windows.Forms.Label();
			this.btnVoltageComplete = new Zalnolia.Controls.ImageButtom();
			this.btnVoltageHigh = new Zalnolia.Controls.ImageButtom();
			this.btnVoltageLow = new Zalnolia.Controls.ImageButtom();
			this.txtHide = new System.Windows.Forms.TextBox();
			this.pnlCurrent.SuspendLayout();
			this.pnlVoltage.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCurrent
			// 
			this.pnlCurrent.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlCurrent.Controls.Add(this.txtHighCurrent);
			this.pnlCurrent.Controls.Add(this.txtLowCurrent);
			this.pnlCurrent.Controls.Add(this.btnCurrentComplete);
			this.pnlCurrent.Controls.Add(this.btnCurrentHigh);
			this.pnlCurrent.Controls.Add(this.btnCurrentLow);
			this.pnlCurrent.Controls.Add(this.lblUnit22);
			this.pnlCurrent.Controls.Add(this.lblUnit21);
			this.pnlCurrent.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.pnlCurrent.FrameText = "Current";
			this.pnlCurrent.Location = new System.Drawing.Point(142, 3);
			this.pnlCurrent.Name = "pnlCurrent";
			this.pnlCurrent.Size = new System.Drawing.Size(87, 202);
			// 
			// txtHighCurrent
			// 
			this.txtHighCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtHighCurrent.Location = new System.Drawing.Point(5, 136);
			this.txtHighCurrent.Name = "txtHighCurrent";
			this.txtHighCurrent.Size = new System.Drawing.Size(59, 21);
			this.txtHighCurrent.TabIndex = 9;
			// 
			// txtLowCurrent
			// 
			this.txtLowCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLowCurrent.Location = new System.Drawing.Point(5, 76);
			this.txtLowCurrent.Name = "txtLowCurrent";
			this.txtLowCurrent.Size = new System.Drawing.Size(59, 21);
			this.txtLowCurrent.TabIndex = 8;
			// 
			// btnCurrentComplete
			// 
			this.btnCurrentComplete.Enabled = false;
			this.btnCurrentComplete.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCurrentComplete.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentComplete.Image")));
			this.btnCurrentComplete.Location = new System.Drawing.Point(5, 166);
			this.btnCurrentComplete.Name = "btnCurrentComplete";
			this.btnCurrentComplete.Size = new System.Drawing.Size(59, 25);
			this.btnCurrentComplete.TabIndex = 0;
			this.btnCurrentComplete.Text = "Complete";
			this.btnCurrentComplete.Click += new System.EventHandler(this.btnCurrentComplete_Click);
			// 
			// btnCurrentHigh
			// 
			this.btnCurrentHigh.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCurrentHigh.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentHigh.Image")));
			this.btnCurrentHigh.Location = new System.Drawing.Point(5, 106);
			this.btnCurrentHigh.Name = "btnCurrentHigh";
			this.btnCurrentHigh.Size = new System.Drawing.Size(59, 25);
			this.btnCurrentHigh.TabIndex = 0;
			this.btnCurrentHigh.Text = "Set High";
			this.btnCurrentHigh.Click += new System.EventHandler(this.btnCurrentHigh_Click);
			// 
			// btnCurrentLow
			// 
			this.btnCurrentLow.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCurrentLow.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrentLow.Image")));
			this.btnCurrentLow.Location = new System.Drawing.Point(5, 46);
			this.btnCurrentLow.Name = "btnCurrentLow";
			this.btnCurrentLow.Size = new System.Drawing.Size(59, 25);
			this.btnCurrentLow.TabIndex = 0;
			this.btnCurrentLow.Text = "Set Low";
			this.btnCurrentLow.Click += new System.EventHandler(this.btnCurrentLow_Click);
			// 
			// lblUnit22
			// 
			this.lblUnit22.Location = new System.Drawing.Point(64, 137);
			this.lblUnit22.Name = "lblUnit22";
			this.lblUnit22.Size = new System.Drawing.Size(22, 20);
			this.lblUnit22.Text = "mA";
			// 
			// lblUnit21
			// 
			this.lblUnit21.Location = new System.Drawing.Point(64, 77);
			this.lblUnit21.Name = "lblUnit21";
			this.lblUnit21.Size = new System.Drawing.Size(22, 20);
			this.lblUnit21.Text = "mA";
			// 
			// pnlVoltage
			// 
			this.pnlVoltage.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlVoltage.Controls.Add(this.optmV);
			this.pnlVoltage.Controls.Add(this.optVDC);
			this.pnlVoltage.Controls.Add(this.txtHighVoltage);
			this.pnlVoltage.Controls.Add(this.txtLowVoltage);
			this.pnlVoltage.Controls.Add(this.lblUnitReading2);
			this.pnlVoltage.Controls.Add(this.lblUnitReading);
			this.pnlVoltage.Controls.Add(this.lblUnit12);
			this.pnlVoltage.Controls.Add(this.lblUnit11);
			this.pnlVoltage.Controls.Add(this.btnVoltageComplete);
			this.pnlVoltage.Controls.Add(this.btnVoltageHigh);
			this.pnlVoltage.Controls.Add(this.btnVoltageLow);
			this.pnlVoltage.Controls.Add(this.txtHide);
			this.pnlVoltage.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.pnlVoltage.FrameText = "Voltage";
			this.pnlVoltage.Location = new System.Drawing.Point(3, 3);
			this.pnlVoltage.Name = "pnlVoltage";
			this.pnlVoltage.Size = new System.Drawing.Size(135, 202);
			// 
			// optmV
			// 
			this.optmV.Checked = true;
			this.optmV.Location = new System.Drawing.Point(79, 20);
			this.optmV.Name = "optmV";
			this.optmV.Size = new System.Drawing.Size(46, 20);
			this.optmV.TabIndex = 0;
			this.optmV.Text = "mV";
			// 
			// optVDC
			// 
			this.optVDC.Location = new System.Drawing.Point(22, 20);
			this.optVDC.Name = "optVDC";
			this.optVDC.Size = new System.Drawing.Size(57, 20);
			this.optVDC.TabIndex = 0;
			this.optVDC.TabStop = false;
			this.optVDC.Text = "VDC";
			this.optVDC.CheckedChanged += new System.EventHandler(this.OnUnitChanged);
			// 
			// txtHighVoltage
			// 
			this.txtHighVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtHighVoltage.Location = new System.Drawing.Point(52, 136);
			this.txtHighVoltage.Name = "txtHighVoltage";
			this.txtHighVoltage.Size = new System.Drawing.Size(59, 21);
			this.txtHighVoltage.TabIndex = 8;
			// 
			// txtLowVoltage
			// 
			this.txtLowVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLowVoltage.Location = new System.Drawing.Point(52, 76);
			this.txtLowVoltage.Name = "txtLowVoltage";
			this.txtLowVoltage.Size = new System.Drawing.Size(59, 21);
			this.txtLowVoltage.TabIndex = 5;
			// 
			// lblUnitReading2
			// 
			this.lblUnitReading2.Location = new System.Drawing.Point(3, 137);
			this.lblUnitReading2.Name = "lblUnitReading2";
			this.lblUnitReading2.Size = new System.Drawing.Size(59, 20);
			this.lblUnitReading2.Text = "Reading";
			// 
			// lblUnitReading
			// 
			this.lblUnitReading.Location = new System.Drawing.Point(3, 77);
			this.lblUnitReading.Name = "lblUnitReading";
			this.lblUnitReading.Size = new System.Drawing.Size(59, 20);
			this.lblUnitReading.Text = "Reading";
			// 
			// lblUnit12
			// 
			this.lblUnit12.Location = new System.Drawing.Point(112, 137);
			this.lblUnit12.Name = "lblUnit12";
			this.lblUnit12.Size = new System.Drawing.Size(22, 20);
			this.lblUnit12.Text = "mV";
			// 
			// lblUnit11
			// 
			this.lblUnit11.Location = new System.Drawing.Point(112, 77);
			this.lblUnit11.Name = "lblUnit11";
			this.lblUnit11.Size = new System.Drawing.Size(22, 20);
			this.lblUnit11.Text = "mV";
			// 
			// btnVoltageComplete
			// 
			this.btnVoltageComplete.Enabled = false;
			this.btnVoltageComplete.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnVoltageComplete.Image = ((System.Drawing.Image)(resources.GetObject("btnVoltageComplete.Image")));
			this.btnVoltageComplete.Location = new System.Drawing.Point(52, 166);
			this.btnVoltageComplete.Name = "btnVoltageComplete";
			this.btnVoltageComplete.Size = new System.Drawing.Size(59, 25);
			this.btnVoltageComplete.TabIndex = 0;
			this.btnVoltageComplete.Text = "Complete";
			this.btnVoltageComplete.Click += new System.EventHandler(this.btnVoltageComplete_Click);
			// 
			// btnVoltageHigh
			// 
			this.btnVoltageHigh.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnVoltageHigh.Image = ((System.Drawing.Image)(resources.GetObject("btnVoltageHigh.Image")));
			this.btnVoltageHigh.Location = new System.Drawing.Point(52, 106);
			this.btnVoltageHigh.Name = "btnVoltageHigh";
			this.btnVoltageHigh.Size = new System.Drawing.Size(59, 25);
			this.btnVoltageHigh.TabIndex = 0;
			this.btnVoltageHigh.Text = "Set High";
			this.btnVoltageHigh.Click += new System.EventHandler(this.btnVoltageHigh_Click);
			// 
			// btnVoltageLow
			// 
			this.btnVoltageLow.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnVoltageLow.Image = ((System.Drawing.Image)(resources.GetObject("btnVoltageLow.Image")));
			this.btnVoltageLow.Location = new System.Drawing.Point(52, 46);
			this.btnVoltageLow.Name = "btnVoltageLow";
			this.btnVoltageLow.Size = new System.Drawing.Size(59, 25);
			this.btnVoltageLow.TabIndex = 0;
			this.btnVoltageLow.Text = "Set Low";
			this.btnVoltageLow.Click += new System.EventHandler(this.btnVoltageLow_Click);
			// 
			// txtHide
			// 
			this.txtHide.Location = new System.Drawing.Point(152, 15);
			this.txtHide.Name = "txtHide";
			this.txtHide.Size = new System.Drawing.Size(52, 21);
			this.txtHide.TabIndex = 13;
			// 
			// AnalogCalibrateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.pnlCurrent);
			this.Controls.Add(this.pnlVoltage);
			this.Name = "AnalogCalibrateControl";
			this.Size = new System.Drawing.Size(234, 210);
			this.pnlCurrent.ResumeLayout(false);
			this.pnlVoltage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Control Events
		/// <summary>
		/// Moves focus off a canceled reading box without sending anything.
		/// </summary>
		void OnNumericCanceled(object sender, EventArgs e)
		{
			txtHide.Focus();
		}
		/// <summary>
		/// Sends the high current reading as algorithm value 2. Text that isn't a number makes
		/// float.Parse throw, and that error is reported through RaiseErrorEvent.
		/// </summary>
		private void txtHighCurrent_OnNumericEntered(object sender, System.EventArgs e)
		{
			try
			{
				// Empty text only shows a prompt; the finally still moves focus to txtHide after
				// the return.
				if(txtHighCurrent.Text == string.Empty)
				{
					MessageBox.Show("Please enter reading value.", "quaraRen", MessageBoxButtons.OK,MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
				float value = float.Parse(txtHighCurrent.Text);

				AppManager.WeighManager.ISACProcess.SetAlgorithmValue(2, value);
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				txtHide.Focus();
			}
		}
		/// <summary>
		/// Same as the high handler, but the low reading goes out as algorithm value 1.
		/// </summary>
		private void txtLowCurrent_OnNumericEntered(object sender, System.EventArgs e)
		{
			try
			{
				if(txtLowCurrent.Text == string.Empty)
				{
					MessageBox.Show("Please enter reading value.", "quaraRen", MessageBoxButtons.OK,MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
				float value = float.Parse(txtLowCurrent.Text);

				AppManager.WeighManager.ISACProcess.SetAlgorithmValue(1, value);
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				txtHide.Focus();
			}
		}
		/// <summary>
		/// Voltage uses the same indices as current, 2 for high, so only the analog function chosen
		/// earlier tells the two apart.
		/// </summary>
		private void txtHighVoltage_OnNumericEntered(object sender, System.EventArgs e)
		{
			try
			{
				if(txtHighVoltage.Text == string.Empty)
				{
					MessageBox.Show("Please enter reading value.", "quaraRen", MessageBoxButtons.OK,MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
				float value = float.Parse(txtHighVoltage.Text);

				AppManager.WeighManager.ISACProcess.SetAlgorithmValue(2, value);
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				txtHide.Focus();
			}
		}
		/// <summary>
		/// The low voltage reading goes out as algorithm value 1, the same index as low current.
		/// </summary>
		private void txtLowVoltage_OnNumericEntered(object sender, System.EventArgs e)
		{
			try
			{
				if(txtLowVoltage.Text == string.Empty)
				{
					MessageBox.Show("Please enter reading value.", "quaraRen", MessageBoxButtons.OK,MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
				float value = float.Parse(txtLowVoltage.Text);

				AppManager.WeighManager.ISACProcess.SetAlgorithmValue(1, value);
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				txtHide.Focus();
			}

		}
		#endregion
		/// <summary>
		/// Error event
		/// </summary>
		private event ErrorEventHandler m_eErrorHandler;
		/// <summary>
		/// Error event handler
		/// </summary>
		public event ErrorEventHandler OnError
		{
			add
			{
				m_eErrorHandler+=value;
			}
			remove
			{
				m_eErrorHandler-=value;
			}
		}
		/// <summary>
		/// Selects analog function 2 for the low point. If that call throws, focus and the Complete
		/// button stay unchanged.
		/// </summary>
		private void btnVoltageLow_Click(object sender, System.EventArgs e)
		{
			try
			{
                AppManager.WeighManager.ISACProcess.SetAnalogFunction(2);
				txtLowVoltage.Focus();

				btnVoltageComplete.Enabled = true;
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Shows the message through the status change event.
		/// </summary>
		private void RaiseErrorEvent(string msg)
		{
			RaiseStatusChangedEvent(this, msg);
		}

		/// <summary>
		/// Selects analog function 3 for the high point, then enables Complete.
		/// </summary>
		private void btnVoltageHigh_Click(object sender, System.EventArgs e)
		{
			try
			{
                AppManager.WeighManager.ISACProcess.SetAnalogFunction(3);
				txtHighVoltage.Focus();

				btnVoltageComplete.Enabled = true;
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Uses code 5 when VDC is checked and 4 for mV. The finally disables Complete even on
		/// failure, so Set Low or Set High must be pressed again before it can run.
		/// </summary>
		private void btnVoltageComplete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(optVDC.Checked)
					AppManager.WeighManager.ISACProcess.CalibrateAnalogOutput(5);
				else
					AppManager.WeighManager.ISACProcess.CalibrateAnalogOutput(4);
			}
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				btnVoltageComplete.Enabled = false;
			}
		}

		/// <summary>
		/// Same flow as the voltage Set Low, using function 2 and enabling the current panel's
		/// Complete.
		/// </summary>
		private void btnCurrentLow_Click(object sender, System.EventArgs e)
		{
			try
			{
                AppManager.WeighManager.ISACProcess.SetAnalogFunction(2);
				txtLowCurrent.Focus();
				btnCurrentComplete.Enabled = true;
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Selects function 3 for the high current point.
		/// </summary>
		private void btnCurrentHigh_Click(object sender, System.EventArgs e)
		{
			try
			{
                AppManager.WeighManager.ISACProcess.SetAnalogFunction(3);
				txtHighCurrent.Focus();
				btnCurrentComplete.Enabled = true;
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Current always completes with code 6, whatever unit option is chosen.
		/// </summary>
		private void btnCurrentComplete_Click(object sender, System.EventArgs e)
		{
			try
			{
                AppManager.WeighManager.ISACProcess.CalibrateAnalogOutput(6);
			} 
			catch(Exception ex)
			{
				RaiseErrorEvent(ex.Message);
			}
			finally
			{
				btnCurrentComplete.Enabled = false;
			}
		}

		/// <summary>
		/// Wired only to optVDC, but both radio buttons share a panel, so switching either way
		/// fires it. For example, choosing VDC unchecks optmV and sets both voltage unit labels to
		/// V.
		/// </summary>
		private void OnUnitChanged(object sender, System.EventArgs e)
		{
			if(optmV.Checked)
			{
				lblUnit11.Text = "mV";
				lblUnit12.Text = "mV";
			} 
			else
			{
				lblUnit11.Text = "V";
				lblUnit12.Text = "V";
			}
		}

		/// <summary>
		/// Builds the layout only; the reading handlers are attached later by Initialize.
		/// </summary>
		public AnalogCalibrateControl()
		{
			InitializeComponent();
		}

		#region BaseUserControl Implementation

		/// <summary>
		/// On WinCE each box reports through OnNumericEntered. Elsewhere the boxes report through
		/// LostFocus, so leaving a box sends its reading.
		/// </summary>
		public override void Initialize()
		{
			if(Environment.OSVersion.Platform != PlatformID.WinCE) 
			{
				txtLowVoltage.LostFocus += new EventHandler(txtLowVoltage_OnNumericEntered);
				txtHighVoltage.LostFocus += new EventHandler(txtHighVoltage_OnNumericEntered);
				txtLowCurrent.LostFocus += new EventHandler(txtLowCurrent_OnNumericEntered);
				txtHighCurrent.LostFocus += new EventHandler(txtHighCurrent_OnNumericEntered);
			}
			else 
			{
				txtLowVoltage.OnNumericEntered += new EventHandler(txtLowVoltage_OnNumericEntered);
				txtHighVoltage.OnNumericEntered += new EventHandler(txtHighVoltage_OnNumericEntered);
				txtLowCurrent.OnNumericEntered += new EventHandler(txtLowCurrent_OnNumericEntered);
				txtHighCurrent.OnNumericEntered += new EventHandler(txtHighCurrent_OnNumericEntered);

			}
			// Cancel handling is attached on every platform.
			txtLowVoltage.OnNumericCanceled += new EventHandler(OnNumericCanceled);
			txtHighVoltage.OnNumericCanceled += new EventHandler(OnNumericCanceled);
			txtLowCurrent.OnNumericCanceled += new EventHandler(OnNumericCanceled);
			txtHighCurrent.OnNumericCanceled += new EventHandler(OnNumericCanceled);
		}

		public override void UnInitialize()
		{
		}
		#endregion
	}
}
