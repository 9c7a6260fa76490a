/*
 * Edits one digital output of the weighing device, held as an Output object. ReadISAC fills Output
 * from AppManager.WeighManager.ISACProcess and WriteISAC sends it back. Between those calls,
 * DisplayControl copies Output into the combos and text boxes, and UpdateControl copies the
 * controls back into Output. IsValidData accepts any input in Host mode but rejects empty weight
 * or hysteresis text in Automatic mode. Mode index 0 (Host) enables only the on/off buttons; index
 * 1 (Automatic) enables the operator, weight and hysteresis fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Zalnolia.quaraRen.Data;
using static Zalnolia.quaraRen.Data.Setpoints;
using Zalnolia.quaraRen.Exceptions;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for SetpointsOutputControl.
	/// 
	/// Mode
	///		0	Host	(Force on/off)
	///		1	Automatic
	/// </summary>
	public class SetpointsOutputControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The model this control displays and updates; the Output setter replaces it, and
		/// DisplayControl and UpdateControl then act on the new object.
		/// </summary>
		private Output m_oOutput;
		private System.ComponentModel.IContainer components;
		private Zalnolia.Controls.CustomCombo cboOutput;
		private Zalnolia.Controls.NumericTextBoxControl textHysteresis;
		private System.Windows.Forms.Label labelHys;
		private Zalnolia.Controls.NumericTextBoxControl textWeight;
		private Zalnolia.Controls.CustomCombo comboOperator;
		private System.Windows.Forms.Label labelOutput;
		private Zalnolia.Controls.CustomCombo comboMode;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// bntOn and btnOff sit at the same position, and OnOff keeps exactly one of them visible;
		/// which one is visible holds the host-force state between DisplayControl and
		/// UpdateControl.
		/// </summary>
		private Zalnolia.Controls.ImageButtom bntOn;
		private Zalnolia.Controls.ImageButtom btnOff;

		public SetpointsOutputControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitComboBoxes();
			// Without an output number, the control edits output 1.
			m_oOutput = new Output(1);
		}

		public SetpointsOutputControl(byte num)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitComboBoxes();
			m_oOutput = new Output(num);
		}

		public Output Output
		{
			get
			{
				return m_oOutput;
			}
			set
			{
				m_oOutput = value;
			}
		}

		public void DisplayControl()
		{
			// A variable code with no match gives -1, and one past the listed outputs is shown as
			// -1 too, which leaves the output combo with no selection.
			int outputIndex = GetIndex( Output.DigitalVariable);
			cboOutput.SelectedIndex = outputIndex < cboOutput.Items.Count ? outputIndex : -1;

			// Display the on off
			OnOff( Output.DigitalHostForce == 1);

			// Need to remove this eventhandler when setting the control from
			// the xml file.
			this.comboMode.SelectedIndexChanged -= new EventHandler(comboMode_SelectedIndexChanged);

			// Any mode other than 0 selects Automatic in the combo.
			if( Output.DigitalMode.Equals((byte) 0))
			{
				comboMode.SelectedIndex = 0;
			}
			else
			{
				comboMode.SelectedIndex = 1;
			}

			// Reattached only after the selection is set, so loading does not run the handler;
			// SetVisible is called directly below instead.
			this.comboMode.SelectedIndexChanged += new EventHandler(comboMode_SelectedIndexChanged);

			SetVisible(Output.DigitalMode == 1);
			
			// An operator outside 0..2 leaves the combo's previous selection in place.
			if( Output.DigitalOperator < 3
				&& Output.DigitalOperator >= 0)
			{
				comboOperator.SelectedIndex = Output.DigitalOperator;
			}
			// A null setpoint is shown as an empty box; UpdateControl turns empty text back into
			// the null flag, so the round trip keeps the null.
			if( !Output.IsSetpointNull)
			{
				textWeight.Text = Output.DigitalSetpoints.ToString();
			}
			else
			{
				textWeight.Text = "";
			}
			if( !Output.IsHysterisisNull)
			{
				textHysteresis.Text = Output.DigitalHysterisis.ToString();
			}
			else
			{
				textHysteresis.Text = "";
			}
		}

		/// <summary>
		/// true means Automatic: the host on/off buttons are disabled and the comparison fields
		/// enabled; false does the reverse.
		/// </summary>
		private void SetVisible(bool mode)
		{
			this.bntOn.Enabled = !mode;
			this.btnOff.Enabled = !mode;

			this.labelOutput.Enabled = mode;
			this.comboOperator.Enabled =mode;
			this.textWeight.Enabled=mode;
			this.textHysteresis.Enabled = mode;
			this.labelHys.Enabled = mode;
		}

		/// <summary>
		/// Combo indices are cast to byte, so a combo with no selection (-1) stores 255.
		/// </summary>
		public void UpdateControl()
		{
			// Update output
			Output.DigitalMode = (byte) this.comboMode.SelectedIndex;
			Output.DigitalOperator = (byte) this.comboOperator.SelectedIndex;

			if( textHysteresis.Text == "")
			{
				Output.DigitalHysterisis = 0;
				Output.IsHysterisisNull = true;
			}
			else
			{
				// Single.Parse throws if the text is not a number; by then mode and operator have
				// already been written to Output.
				Output.DigitalHysterisis = System.Single.Parse(textHysteresis.Text);
				Output.IsHysterisisNull = false;
			}

			if( textWeight.Text == "")
			{
				Output.DigitalSetpoints = 0;
				Output.IsSetpointNull = true;
			}
			else
			{
				Output.IsSetpointNull = false;
				Output.DigitalSetpoints = System.Single.Parse(textWeight.Text);
			}
			
			// With no selection, GetVal falls back to the first code, 0x3d.
			Output.DigitalVariable = GetVal(cboOutput.SelectedIndex);

			// Can only be on if forced on
			Output.DigitalHostForce = bntOn.Visible ? (byte) 0x01 : (byte) 0x00; 
		}

		private void InitOutputComboBoxes()
		{
			this.cboOutput.Items.Add( "SCALE1_WEIGHT_GROSS");
			this.cboOutput.Items.Add( "SCALE2_WEIGHT_GROSS");
			this.cboOutput.Items.Add( "SCALE3_WEIGHT_GROSS");
			this.cboOutput.Items.Add( "SCALE4_WEIGHT_GROSS");
			this.cboOutput.Items.Add( "SCALE1_WEIGHT_NET");
			this.cboOutput.Items.Add( "SCALE2_WEIGHT_NET");
			this.cboOutput.Items.Add( "SCALE3_WEIGHT_NET");
			this.cboOutput.Items.Add( "SCALE4_WEIGHT_NET");
		}

		private void InitModeComboBoxes()
		{
			this.comboMode.Items.Add( "Host");
			this.comboMode.Items.Add( "Automatic");
		}

		private void InitOperatorComboBoxes()
		{
			this.comboOperator.Items.Add( ">");
			this.comboOperator.Items.Add( "<");
			this.comboOperator.Items.Add( "=");
		}

		private void InitComboBoxes()
		{
			this.cboOutput.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboMode.DropDownStyle = ComboBoxStyle.DropDownList;

			InitModeComboBoxes();
			InitOutputComboBoxes();
			InitOperatorComboBoxes();
		}
		
		/// <summary>
		/// Maps a device variable code to its combo position: 0x3d..0x44 give 0..7 and 0x1f1..0x1f4
		/// give 8..11, for example 0x42 gives 5; any other code gives -1.
		/// </summary>
		private int GetIndex( ushort val)
		{
			switch( val)
			{
				case 0x3d: return 0;
				case 0x3e: return 1;
				case 0x3f: return 2;
				case 0x40: return 3;
				case 0x41: return 4;
				case 0x42: return 5;
				case 0x43: return 6;
				case 0x44: return 7;
				case 0x1f1: return 8;
				case 0x1f2: return 9;
				case 0x1f3: return 10;
				case 0x1f4: return 11;
			}

			return -1;
			
		}

		/// <summary>
		/// Inverse of GetIndex for 0..11; any other index, including -1, returns 0x3d, so
		/// GetVal(GetIndex(x)) returns x only for the listed codes.
		/// </summary>
		private ushort GetVal( int index)
		{
			switch( index)
			{
				case 0: return 0x3d;
				case 1: return 0x3e;
				case 2: return 0x3f;
				case 3: return 0x40;
				case 4: return 0x41;
				case 5: return 0x42;
				case 6: return 0x43;
				case 7: return 0x44;
				case 8: return 0x1f1;
				case 9: return 0x1f2;
				case 10: return 0x1f3;
				case 11: return 0x1f4;
			}

			return 0x3d;
		}

		private void comboMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetVisible(this.comboMode.SelectedIndex == 1);
		}

		/// <summary>
		/// Reads each field for this OutputNum from the device and marks setpoint and hysteresis as
		/// present, so a later WriteISAC sends them back.
		/// </summary>
		public void ReadISAC()
		{
			Output.DigitalVariable = AppManager.WeighManager.ISACProcess.ReadDigitalVariable( 
				Output.OutputNum);

			Output.DigitalHostForce = AppManager.WeighManager.ISACProcess.ReadDigitalHostForce( 
				Output.OutputNum);

			Output.DigitalHostForce = AppManager.WeighManager.ISACProcess.ReadDigitalHostForce(
				Output.OutputNum);

			Output.DigitalHostForce = AppManager.WeighManager.ISACProcess.ReadDigitalHostForce( 
				Output.OutputNum);

			Output.DigitalMode = AppManager.WeighManager.ISACProcess.ReadDigitalMode( 
				Output.OutputNum);

			Output.DigitalOperator = AppManager.WeighManager.ISACProcess.ReadDigitalOperator( 
				Output.OutputNum);

			Output.DigitalSetpoints = AppManager.WeighManager.ISACProcess.ReadDigitalSetpoints( 
				Output.OutputNum);

			Output.DigitalHysterisis = AppManager.WeighManager.ISACProcess.ReadDigitalHysteresis( 
				Output.OutputNum);

			Output.IsHysterisisNull = false;
			Output.IsSetpointNull = false;
		}

		/// <summary>
		/// Setpoint and hysteresis are not written while flagged null, which is the case after
		/// UpdateControl saw an empty box.
		/// </summary>
		public void WriteISAC()
		{
			AppManager.WeighManager.ISACProcess.WriteDigitalMode( Output.DigitalMode, Output.OutputNum);
			AppManager.WeighManager.ISACProcess.WriteDigitalOperator( Output.DigitalOperator, Output.OutputNum);
			if( !Output.IsSetpointNull)
			{
				AppManager.WeighManager.ISACProcess.WriteDigitalSetpoints( Output.DigitalSetpoints, Output.OutputNum);
			}
			if( !Output.IsHysterisisNull)
			{
				AppManager.WeighManager.ISACProcess.WriteDigitalHysteresis( Output.DigitalHysterisis, Output.OutputNum);
			}
			AppManager.WeighManager.ISACProcess.WriteDigitalVariable( Output.DigitalVariable, Output.OutputNum);
			AppManager.WeighManager.ISACProcess.WriteDigitalHostForce( Output.OutputNum, Output.DigitalHostForce);
		}

		public bool IsValidData()
		{
			// Host mode uses no setpoint, so it passes without checking the text boxes.
			if( this.comboMode.SelectedIndex == 0)
			{
				return true;
			}
			// Only emptiness is checked; the first empty field is reported and ends the check.
			if( this.textWeight.Text == "")
			{
				MessageBox.Show( "Weigh value cannot be empty", "quaraRen");
				return false;
			}
			if( this.textHysteresis.Text =="")
			{
				MessageBox.Show( "Hysteresis value cannot be empty", "quaraRen");
				return false;
			}
			return true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointsOutputControl));
			this.cboOutput = new Zalnolia.Controls.CustomCombo();
			this.textHysteresis = new Zalnolia.Controls.NumericTextBoxControl();
			this.labelHys = new System.Windows.Forms.Label();
			this.textWeight = new Zalnolia.Controls.NumericTextBoxControl();
			this.comboOperator = new Zalnolia.Controls.CustomCombo();
			this.labelOutput = new System.Windows.Forms.Label();
			this.comboMode = new Zalnolia.Controls.CustomCombo();
			this.label3 = new System.Windows.Forms.Label();
			this.bntOn = new Zalnolia.Controls.ImageButtom();
			this.btnOff = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			// 
			// cboOutput
			// 
			this.cboOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboOutput.Location = new System.Drawing.Point(12, 13);
			this.cboOutput.Name = "cboOutput";
			this.cboOutput.Size = new System.Drawing.Size(184, 22);
			this.cboOutput.TabIndex = 31;
			// 
			// textHysteresis
			// 
			this.textHysteresis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textHysteresis.Location = new System.Drawing.Point(79, 160);
			this.textHysteresis.Name = "textHysteresis";
			this.textHysteresis.Size = new System.Drawing.Size(125, 21);
			this.textHysteresis.TabIndex = 30;
			// 
			// labelHys
			// 
			this.labelHys.Location = new System.Drawing.Point(12, 160);
			this.labelHys.Name = "labelHys";
			this.labelHys.Size = new System.Drawing.Size(61, 20);
			this.labelHys.Text = "Hysteresis";
			// 
			// textWeight
			// 
			this.textWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textWeight.Location = new System.Drawing.Point(79, 124);
			this.textWeight.Name = "textWeight";
			this.textWeight.Size = new System.Drawing.Size(124, 21);
			this.textWeight.TabIndex = 29;
			// 
			// comboOperator
			// 
			this.comboOperator.Location = new System.Drawing.Point(12, 123);
			this.comboOperator.Name = "comboOperator";
			this.comboOperator.Size = new System.Drawing.Size(61, 22);
			this.comboOperator.TabIndex = 28;
			// 
			// labelOutput
			// 
			this.labelOutput.Location = new System.Drawing.Point(12, 104);
			this.labelOutput.Name = "labelOutput";
			this.labelOutput.Size = new System.Drawing.Size(166, 20);
			this.labelOutput.Text = "Output on when weight is:";
			// 
			// comboMode
			// 
			this.comboMode.Location = new System.Drawing.Point(12, 66);
			this.comboMode.Name = "comboMode";
			this.comboMode.Size = new System.Drawing.Size(100, 22);
			this.comboMode.TabIndex = 26;
			this.comboMode.SelectedIndexChanged += new System.EventHandler(this.comboMode_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 20);
			this.label3.Text = "Mode";
			// 
			// bntOn
			// 
			this.bntOn.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.bntOn.HoverColor = System.Drawing.Color.DarkOrange;
			this.bntOn.Image = ((System.Drawing.Image)(resources.GetObject("bntOn.Image")));
			this.bntOn.Location = new System.Drawing.Point(134, 63);
			this.bntOn.Name = "bntOn";
			this.bntOn.Size = new System.Drawing.Size(62, 25);
			this.bntOn.TabIndex = 35;
			this.bntOn.Click += new System.EventHandler(this.bntOn_Click);
			// 
			// btnOff
			// 
			this.btnOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnOff.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnOff.Image = ((System.Drawing.Image)(resources.GetObject("btnOff.Image")));
			this.btnOff.Location = new System.Drawing.Point(134, 63);
			this.btnOff.Name = "btnOff";
			this.btnOff.Size = new System.Drawing.Size(62, 25);
			this.btnOff.TabIndex = 36;
			this.btnOff.Visible = false;
			this.btnOff.Click += new System.EventHandler(this.btnOff_Click);
			// 
			// SetpointsOutputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnOff);
			this.Controls.Add(this.bntOn);
			this.Controls.Add(this.cboOutput);
			this.Controls.Add(this.textHysteresis);
			this.Controls.Add(this.labelHys);
			this.Controls.Add(this.textWeight);
			this.Controls.Add(this.comboOperator);
			this.Controls.Add(this.labelOutput);
			this.Controls.Add(this.comboMode);
			this.Controls.Add(this.label3);
			this.Name = "SetpointsOutputControl";
			this.Size = new System.Drawing.Size(209, 198);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		private void bntOn_Click(object sender, System.EventArgs e)
		{
			OnOff( false);
		}

		private void btnOff_Click(object sender, System.EventArgs e)
		{
			OnOff( true);
		}

		/// <summary>
		/// on=true shows bntOn and hides btnOff. Clicking the visible button swaps them:
		/// bntOn_Click calls OnOff(false) and btnOff_Click calls OnOff(true). UpdateControl stores
		/// host force 1 when bntOn is visible.
		/// </summary>
		private void OnOff( bool on)
		{
			this.btnOff.Visible = !on;
			this.bntOn.Visible = on;
		}
	}
}
