/*
 * Edits one analog output's weight range and averaging settings for the selected scale, in voltage
 * or current mode as chosen by the flag passed to Init. Init reads the settings from the ISAC
 * device into a VoltageOutputs object and shows them in four numeric boxes. Save validates the
 * boxes, parses them back into that object and sends it to the device. The File menu can store
 * that object into an AnalogOutputsConfig and write it, or load it back and optionally push it to
 * the device. Init must run before Save, Cancel or the menu items, because they all use the object
 * it keeps.
 */
using System;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using Zalnolia.quaraRen.Data;
using System.Windows.Forms;
using Zalnolia.Controls;
using AlvaRia.TMR.Manager;


namespace Zalnolia.quaraRen.UI
{
	public class VoltageControl : BaseUserControl
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Controls
		private Zalnolia.Controls.BorderPanelControl borderPanelControl1;
		private System.Windows.Forms.Label lblWeight;
		private Zalnolia.Controls.BorderPanelControl borderPanelControl2;
		private System.Windows.Forms.Label lblUnit1;
		private System.Windows.Forms.Label label5;
        private Zalnolia.Controls.BorderPanelControl borderPanelControl3;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
		private Zalnolia.Controls.NumericTextBoxControl txtZeroWeight;
		private Zalnolia.Controls.NumericTextBoxControl txtFullscaleWeigh;
		private Zalnolia.Controls.NumericTextBoxControl txtFullscaleValue;
        private Zalnolia.Controls.NumericTextBoxControl txtAveragingSamples;
        private Zalnolia.Controls.NumericTextBoxControl txtDeactivation;
        private Zalnolia.Controls.ImageButtom btnCancel;
        private Zalnolia.Controls.ImageButtom btnSave;
        private System.Windows.Forms.TextBox txtHide;
        private Zalnolia.Controls.ImageButtom btnClose;
        private System.Windows.Forms.Label lblUnit0;
        private Zalnolia.Controls.ImageButtom btnFile;
        private System.Windows.Forms.ContextMenu myContextMenu;
        private System.Windows.Forms.MenuItem menuItemStore;
        private System.Windows.Forms.MenuItem menuItemGet;
		#endregion


		
		/// <summary>
		/// InitializeComponent must run first, because Initialize writes to unit labels that it
		/// creates.
		/// </summary>
		public VoltageControl()
		{
			// This call is required by the Windows.Forms 


			InitializeComponent();
			Initialize();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoltageControl));
			this.txtHide = new System.Windows.Forms.TextBox();
			this.myContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemStore = new System.Windows.Forms.MenuItem();
			this.menuItemGet = new System.Windows.Forms.MenuItem();
			this.btnFile = new Zalnolia.Controls.ImageButtom();
			this.btnClose = new Zalnolia.Controls.ImageButtom();
			this.btnSave = new Zalnolia.Controls.ImageButtom();
			this.borderPanelControl3 = new Zalnolia.Controls.BorderPanelControl();
			this.txtDeactivation = new Zalnolia.Controls.NumericTextBoxControl();
			this.txtAveragingSamples = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblUnit2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.borderPanelControl2 = new Zalnolia.Controls.BorderPanelControl();
			this.txtFullscaleWeigh = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblUnit1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.borderPanelControl1 = new Zalnolia.Controls.BorderPanelControl();
			this.lblUnit0 = new System.Windows.Forms.Label();
			this.txtZeroWeight = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblWeight = new System.Windows.Forms.Label();
			this.btnCancel = new Zalnolia.Controls.ImageButtom();
			this.txtFullscaleValue = new Zalnolia.Controls.NumericTextBoxControl();
			this.borderPanelControl3.SuspendLayout();
			this.borderPanelControl2.SuspendLayout();
			this.borderPanelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtHide
			// 
			this.txtHide.Location = new System.Drawing.Point(25, 144);
			this.txtHide.Name = "txtHide";
			this.txtHide.Size = new System.Drawing.Size(100, 21);
			this.txtHide.TabIndex = 8;
			// 
			// myContextMenu
			// 
			this.myContextMenu.MenuItems.Add(this.menuItemStore);
			this.myContextMenu.MenuItems.Add(this.menuItemGet);
			// 
			// menuItemStore
			// 
			this.menuItemStore.Text = "Store Configuration";
			this.menuItemStore.Click += new System.EventHandler(this.menuItemStore_Click);
			// 
			// menuItemGet
			// 
			this.menuItemGet.Text = "Get Configuration";
			this.menuItemGet.Click += new System.EventHandler(this.menuItemGet_Click);
			// 
			// btnFile
			// 
			this.btnFile.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
			this.btnFile.Location = new System.Drawing.Point(3, 203);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(62, 25);
			this.btnFile.TabIndex = 8;
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(172, 203);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(62, 25);
			this.btnClose.TabIndex = 4;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(107, 203);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(62, 25);
			this.btnSave.TabIndex = 3;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// borderPanelControl3
			// 
			this.borderPanelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.borderPanelControl3.BackColor = System.Drawing.Color.Gainsboro;
			this.borderPanelControl3.Controls.Add(this.txtDeactivation);
			this.borderPanelControl3.Controls.Add(this.txtAveragingSamples);
			this.borderPanelControl3.Controls.Add(this.lblUnit2);
			this.borderPanelControl3.Controls.Add(this.label8);
			this.borderPanelControl3.Controls.Add(this.label9);
			this.borderPanelControl3.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.borderPanelControl3.FrameText = "Averaging";
			this.borderPanelControl3.Location = new System.Drawing.Point(3, 124);
			this.borderPanelControl3.Name = "borderPanelControl3";
			this.borderPanelControl3.Size = new System.Drawing.Size(231, 50);
			// 
			// txtDeactivation
			// 
			this.txtDeactivation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDeactivation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtDeactivation.Location = new System.Drawing.Point(160, 22);
			this.txtDeactivation.Name = "txtDeactivation";
			this.txtDeactivation.Size = new System.Drawing.Size(41, 21);
			this.txtDeactivation.TabIndex = 5;
			this.txtDeactivation.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
			this.txtDeactivation.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
			// 
			// txtAveragingSamples
			// 
			this.txtAveragingSamples.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtAveragingSamples.Location = new System.Drawing.Point(53, 22);
			this.txtAveragingSamples.Name = "txtAveragingSamples";
			this.txtAveragingSamples.Size = new System.Drawing.Size(34, 21);
			this.txtAveragingSamples.TabIndex = 5;
			this.txtAveragingSamples.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
			this.txtAveragingSamples.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
			// 
			// lblUnit2
			// 
			this.lblUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnit2.Location = new System.Drawing.Point(202, 23);
			this.lblUnit2.Name = "lblUnit2";
			this.lblUnit2.Size = new System.Drawing.Size(28, 20);
			this.lblUnit2.Text = "LB";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(90, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(76, 20);
			this.label8.Text = "Deactivation";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(7, 23);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(55, 20);
			this.label9.Text = "Samples";
			// 
			// borderPanelControl2
			// 
			this.borderPanelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.borderPanelControl2.BackColor = System.Drawing.Color.Gainsboro;
			this.borderPanelControl2.Controls.Add(this.txtFullscaleWeigh);
			this.borderPanelControl2.Controls.Add(this.lblUnit1);
			this.borderPanelControl2.Controls.Add(this.label5);
			this.borderPanelControl2.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.borderPanelControl2.FrameText = "At Fullscale";
			this.borderPanelControl2.Location = new System.Drawing.Point(3, 62);
			this.borderPanelControl2.Name = "borderPanelControl2";
			this.borderPanelControl2.Size = new System.Drawing.Size(231, 51);
			// 
			// txtFullscaleWeigh
			// 
			this.txtFullscaleWeigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFullscaleWeigh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtFullscaleWeigh.Location = new System.Drawing.Point(55, 21);
			this.txtFullscaleWeigh.Name = "txtFullscaleWeigh";
			this.txtFullscaleWeigh.Size = new System.Drawing.Size(124, 21);
			this.txtFullscaleWeigh.TabIndex = 5;
			this.txtFullscaleWeigh.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
			this.txtFullscaleWeigh.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
			// 
			// lblUnit1
			// 
			this.lblUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnit1.Location = new System.Drawing.Point(181, 22);
			this.lblUnit1.Name = "lblUnit1";
			this.lblUnit1.Size = new System.Drawing.Size(28, 20);
			this.lblUnit1.Text = "LB";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 20);
			this.label5.Text = "Weight";
			// 
			// borderPanelControl1
			// 
			this.borderPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.borderPanelControl1.BackColor = System.Drawing.Color.Gainsboro;
			this.borderPanelControl1.Controls.Add(this.lblUnit0);
			this.borderPanelControl1.Controls.Add(this.txtZeroWeight);
			this.borderPanelControl1.Controls.Add(this.lblWeight);
			this.borderPanelControl1.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.borderPanelControl1.FrameText = "At Zero";
			this.borderPanelControl1.Location = new System.Drawing.Point(3, 4);
			this.borderPanelControl1.Name = "borderPanelControl1";
			this.borderPanelControl1.Size = new System.Drawing.Size(231, 49);
			// 
			// lblUnit0
			// 
			this.lblUnit0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnit0.Location = new System.Drawing.Point(181, 19);
			this.lblUnit0.Name = "lblUnit0";
			this.lblUnit0.Size = new System.Drawing.Size(28, 20);
			this.lblUnit0.Text = "LB";
			// 
			// txtZeroWeight
			// 
			this.txtZeroWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtZeroWeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtZeroWeight.Location = new System.Drawing.Point(55, 18);
			this.txtZeroWeight.Name = "txtZeroWeight";
			this.txtZeroWeight.Size = new System.Drawing.Size(124, 21);
			this.txtZeroWeight.TabIndex = 5;
			this.txtZeroWeight.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
			this.txtZeroWeight.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
			// 
			// lblWeight
			// 
			this.lblWeight.Location = new System.Drawing.Point(9, 19);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(48, 20);
			this.lblWeight.Text = "Weight";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.Location = new System.Drawing.Point(107, 203);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(62, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtFullscaleValue
			// 
			this.txtFullscaleValue.Location = new System.Drawing.Point(0, 0);
			this.txtFullscaleValue.Name = "txtFullscaleValue";
			this.txtFullscaleValue.Size = new System.Drawing.Size(100, 21);
			this.txtFullscaleValue.TabIndex = 0;
			// 
			// VoltageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.borderPanelControl3);
			this.Controls.Add(this.borderPanelControl2);
			this.Controls.Add(this.borderPanelControl1);
			this.Controls.Add(this.txtHide);
			this.Controls.Add(this.btnCancel);
			this.Name = "VoltageControl";
			this.Size = new System.Drawing.Size(237, 240);
			this.borderPanelControl3.ResumeLayout(false);
			this.borderPanelControl2.ResumeLayout(false);
			this.borderPanelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Base related functions

		/// <summary>
		/// Runs from the constructor, so the labels show the unit of the scale selected when the
		/// control is built, not when Init is later called.
		/// </summary>
		public override void Initialize()
		{
            // All three unit labels show the selected scale's primary unit. If no scale is
            // selected, the default labels are kept, as Init allows for that case.
            if (AppManager.WeighManager.SelectedScale != null)
            {
                lblUnit0.Text = AppManager.WeighManager.SelectedScale.PrimaryUnit;
                lblUnit1.Text = AppManager.WeighManager.SelectedScale.PrimaryUnit;
                lblUnit2.Text = AppManager.WeighManager.SelectedScale.PrimaryUnit;
            }
		}

		public override void UnInitialize()
		{
		}
		#endregion
		

		#region Voltage output related
		/// <summary>
		/// Init replaces this default instance with the caller's config.
		/// </summary>
		private AnalogOutputsConfig		m_AnalogOutputsConfig = new AnalogOutputsConfig();
		/// <summary>
		/// Stays null until Init runs, and is then shared by Save, Cancel, Store and Get.
		/// </summary>
		private AnalogOutputsConfig.VoltageOutputs m_VoltageOutputs;
        /// <summary>
        /// False routes reads and writes to the voltage calls and the config's Voltage slot; true
        /// routes them to the current calls and the Current slot.
        /// </summary>
        private bool                    m_bCurrent;

		public void Init(AnalogOutputsConfig.VoltageOutputs voltageOutputs, AnalogOutputsConfig analogOutputsConfig, bool bCurrent)
		{
			m_AnalogOutputsConfig = analogOutputsConfig;
            m_bCurrent = bCurrent;
			
			// get the configuration on the ISAC.
			try 
			{
                // Scale 1 is used when no scale is selected.
                byte scaleNum = 1;

                if (AppManager.WeighManager.SelectedScale != null)
                    scaleNum = (byte)AppManager.WeighManager.SelectedScale.ScaleNum;

                if (!m_bCurrent)
                    AppManager.WeighManager.ISACProcess.GetAnalogVoltage(scaleNum, voltageOutputs);
                else
                    AppManager.WeighManager.ISACProcess.GetAnalogCurrent(scaleNum, voltageOutputs);
			}
			catch(Exception ex)
			{
                // A failed read is only reported, and the code goes on to display whatever values
                // the passed object already holds.
                RaiseStatusChangedEvent(this, ex.Message);
			}

			// Kept after the read so that Cancel can call Init again with this same object.
			m_VoltageOutputs = voltageOutputs;

			DisplayVoltageOutput(m_VoltageOutputs);
		}
 
		public void DisplayVoltageOutput(AnalogOutputsConfig.VoltageOutputs voltageOutputs)
		{
			txtZeroWeight.Text				= voltageOutputs.WeightAtZero.ToString();
			txtFullscaleWeigh.Text			= voltageOutputs.WeightAtFullscale.ToString();
            txtAveragingSamples.Text        = voltageOutputs.Samples.ToString();
            txtDeactivation.Text            = voltageOutputs.Deactivation.ToString();
		}

		/// <summary>
		/// Each text is parsed into the matching field. Non-numeric text throws FormatException,
		/// and a Samples value outside 0–255 throws OverflowException. Every caller catches these
		/// exceptions and reports them.
		/// </summary>
		private void UpdateVoltageOutput(AnalogOutputsConfig.VoltageOutputs voltageOutputs)
		{
			voltageOutputs.WeightAtZero						= float.Parse(txtZeroWeight.Text);
			voltageOutputs.WeightAtFullscale				= float.Parse(txtFullscaleWeigh.Text);
            voltageOutputs.Samples                          = Byte.Parse(txtAveragingSamples.Text);
            voltageOutputs.Deactivation                     = float.Parse(txtDeactivation.Text);
		}

		/// <summary>
		/// Checks only for empty boxes, not for valid numbers. It stops at the first empty box and
		/// shows one message for it, so parse errors surface later in UpdateVoltageOutput.
		/// </summary>
		public bool IsValidData()
		{
			if(txtZeroWeight.Text.Equals(String.Empty))
			{
				MessageBox.Show("Weight at Zero cannot be empty.", "eWeight");
				return false;
			}

            if (txtFullscaleWeigh.Text.Equals(String.Empty))
			{
				MessageBox.Show("Weight at Fullscale cannot be empty.", "eWeight");
				return false;
			}

            if (txtAveragingSamples.Text.Equals(String.Empty))
            {
                MessageBox.Show("Averaging Samples cannot be empty.", "eWeight");
                return false;
            }

            if (txtDeactivation.Text.Equals(String.Empty))
            {
                MessageBox.Show("Deactivation cannot be empty.", "eWeight");
                return false;
            }

			return true;
		}

		/// <summary>
		/// Takes the scale number straight from SelectedScale, with no fallback to scale 1 as in
		/// Init. The success message appears only if the set call returns without throwing.
		/// </summary>
		private void WritetoISAC()
		{
			try 
			{
                if (!m_bCurrent)
                    AppManager.WeighManager.ISACProcess.SetAnalogVoltage((byte)AppManager.WeighManager.SelectedScale.ScaleNum,
                                                        m_VoltageOutputs);
                else
                    AppManager.WeighManager.ISACProcess.SetAnalogCurrent((byte)AppManager.WeighManager.SelectedScale.ScaleNum,
                                                        m_VoltageOutputs);

				MessageBox.Show("Write Analog outputs voltage to ISAC device successfully", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			catch(Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
		}


		#region Bottom button and enter button should be the same function such as save, close.
		/// <summary>
		/// Calls Init again, which re-reads the device into the stored object and redisplays it,
		/// discarding any unsaved edits in the boxes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Init(m_VoltageOutputs, m_AnalogOutputsConfig, m_bCurrent);
		}

		/// <summary>
		/// The order matters: validate first, then copy the boxes into the object, then send it to
		/// the device. An empty box stops the sequence before anything is parsed or written.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!IsValidData())
					return;

				UpdateVoltageOutput(m_VoltageOutputs);

				WritetoISAC();
			}
			catch(System.Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
		}

		/// <summary>
		/// Shared by every numeric box for both entry and cancel. It moves focus onto the hidden
		/// text box so that the edited box loses focus.
		/// </summary>
		private void OnEnterCompleted(object sender, EventArgs e)
		{
			txtHide.Focus();
		}
		#endregion

		private event ErrorEventHandler m_eErrorHandler;

		public event ErrorEventHandler OnError
		{
			add
			{
				m_eErrorHandler += value;
			}
			remove
			{
				m_eErrorHandler -= value;
			}
		}
		#endregion

		/// <summary>
		/// Closes the whole form that hosts this control.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
            Form parentForm = this.TopLevelControl as Form;
            parentForm.Close();
		}

        private void btnFile_Click(object sender, EventArgs e)
        {
            Form parentForm = this.TopLevelControl as Form;

            // Shows the Store and Get menu at the File button's position.
            myContextMenu.Show(parentForm, btnFile.Location);
        }

        /// <summary>
        /// Validates and parses the boxes, places the object in the Voltage or Current slot
        /// according to the mode, and then persists the config with Write. The device itself is not
        /// touched.
        /// </summary>
        private void menuItemStore_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!IsValidData())
                    return;

                UpdateVoltageOutput(m_VoltageOutputs);

                if (!m_bCurrent)
                    m_AnalogOutputsConfig.Voltage = m_VoltageOutputs;
                else
                    m_AnalogOutputsConfig.Current = m_VoltageOutputs;

                m_AnalogOutputsConfig.Write();

                MessageBox.Show("Save Analog outputs calibration successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (System.Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private void menuItemGet_Click(object sender, System.EventArgs e)
        {

            try
            {
                // Nothing happens when Load returns false.
                if (m_AnalogOutputsConfig.Load())
                {
                    if (!m_bCurrent)
                        m_VoltageOutputs = m_AnalogOutputsConfig.Voltage;
                    else
                        m_VoltageOutputs = m_AnalogOutputsConfig.Current;

                    DisplayVoltageOutput(m_VoltageOutputs);

                    // The stored values go to the device only when ISAC reports it is ready and
                    // the user answers Yes. No is the default button.
                    if (AppManager.WeighManager.ISACProcess.IsReady)
                    {
                        if (MessageBox.Show("Would you like to override analog outputs in ISAC device?",
                            "quaraRen", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;

                        // Re-parses the boxes that were just filled from the loaded values, so the
                        // object written matches what is displayed.
                        UpdateVoltageOutput(m_VoltageOutputs);

                        WritetoISAC();
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }
	}
}
