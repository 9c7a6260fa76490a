/*
 * Shows and edits a device configuration held in one shared ISACConfig instance. Initialize reads
 * the configuration from the device through ISACProcess and fills the controls with it. Save
 * validates the controls, copies them back into the instance, writes it to the device and, if the
 * name changed, offers a reset. The File menu saves or loads the same instance through
 * ISACConfig.Write and Load, and can push a loaded configuration to the device. Every device
 * access suspends the weigh access timer and resumes it with 250 in a finally block, so polling
 * restarts even when the access throws.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalnolia.quaraRen;
using Zalnolia.Controls;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
	public class ISACConfigControl: BaseUserControl
	{
		#region Data&Attributes
		/// <summary>
		/// Focus target used to pull focus out of an edit box once entry finishes.
		/// </summary>
		private System.Windows.Forms.TextBox txtHide;
		private Zalnolia.Controls.ImageButtom btnClose;
		private Zalnolia.Controls.ImageButtom btnFile;
        private System.Windows.Forms.ContextMenu myContextMenu;
        private System.Windows.Forms.MenuItem menuItemStore;
        private System.Windows.Forms.MenuItem menuItemGet;

        private Zalnolia.Controls.ImageButtom btnSave;
        /// <summary>
        /// The single configuration instance that display, update, write and the menu handlers all
        /// act on. Initialize creates it, and the menu handlers create it when it is still null.
        /// </summary>
        private Zalnolia.quaraRen.Data.ISACConfig m_ISACConfig;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSoftVersion;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblOptionCard;
        private System.Windows.Forms.Label lblScaleOverload;
        private System.Windows.Forms.Label lblCellOverloadFlags;
        private System.Windows.Forms.Label lblADCorrection;
        private Zalnolia.Controls.CustomCombo cboOptionCards;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblUnit3;
        /// <summary>
        /// Set by UpdateISACConfig when the name differs from the stored one, and cleared by
        /// ResetISAC; it decides whether Save offers a reset.
        /// </summary>
        private bool m_bChanged;
        private Zalnolia.Controls.BorderPanelControl pnlSysInfo;
        private Zalnolia.Controls.BorderPanelControl pnlOptions;
        private Zalnolia.Controls.NumericTextBoxControl txtScaleOverloadFlag;
        private Zalnolia.Controls.NumericTextBoxControl txtCellOverloadFlags;
        private Zalnolia.Controls.NumericTextBoxControl txtADCorrectionTime;
        private System.Windows.Forms.Label lblISACName;
        private Zalnolia.Controls.CustomTextBoxControl txtISACName;
        private System.Windows.Forms.NumericUpDown txtAddress;
		#endregion
		#region Construction and Termination
		public ISACConfigControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // With DropDownList the user can only pick listed items, so SelectedIndex maps
            // directly to the OptionCard byte.
            cboOptionCards.DropDownStyle = ComboBoxStyle.DropDownList;
            // Keeps Value within 0..255, so the (byte) cast in UpdateISACConfig stays in range.
            txtAddress.Maximum = byte.MaxValue;
            m_bChanged = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISACConfigControl));
            this.txtHide = new System.Windows.Forms.TextBox();
            this.lblSoftVersion = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblOptionCard = new System.Windows.Forms.Label();
            this.lblScaleOverload = new System.Windows.Forms.Label();
            this.lblCellOverloadFlags = new System.Windows.Forms.Label();
            this.lblADCorrection = new System.Windows.Forms.Label();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.myContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemStore = new System.Windows.Forms.MenuItem();
            this.menuItemGet = new System.Windows.Forms.MenuItem();
            this.lblISACName = new System.Windows.Forms.Label();
            this.btnFile = new Zalnolia.Controls.ImageButtom();
            this.pnlOptions = new Zalnolia.Controls.BorderPanelControl();
            this.txtCellOverloadFlags = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtAddress = new System.Windows.Forms.NumericUpDown();
            this.txtADCorrectionTime = new Zalnolia.Controls.NumericTextBoxControl();
            this.cboOptionCards = new Zalnolia.Controls.CustomCombo();
            this.txtScaleOverloadFlag = new Zalnolia.Controls.NumericTextBoxControl();
            this.pnlSysInfo = new Zalnolia.Controls.BorderPanelControl();
            this.txtISACName = new Zalnolia.Controls.CustomTextBoxControl();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.btnSave = new Zalnolia.Controls.ImageButtom();
            this.pnlOptions.SuspendLayout();
            this.pnlSysInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(24, 199);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(40, 21);
            this.txtHide.TabIndex = 0;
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
            this.btnFile.Location = new System.Drawing.Point(2, 246);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 25);
            this.btnFile.TabIndex = 15;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptions.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlOptions.Controls.Add(this.txtCellOverloadFlags);
            this.pnlOptions.Controls.Add(this.txtAddress);
            this.pnlOptions.Controls.Add(this.txtADCorrectionTime);
            this.pnlOptions.Controls.Add(this.lblAddress);
            this.pnlOptions.Controls.Add(this.lblUnit1);
            this.pnlOptions.Controls.Add(this.lblUnit2);
            this.pnlOptions.Controls.Add(this.cboOptionCards);
            this.pnlOptions.Controls.Add(this.lblUnit3);
            this.pnlOptions.Controls.Add(this.lblOptionCard);
            this.pnlOptions.Controls.Add(this.lblScaleOverload);
            this.pnlOptions.Controls.Add(this.lblCellOverloadFlags);
            this.pnlOptions.Controls.Add(this.txtScaleOverloadFlag);
            this.pnlOptions.Controls.Add(this.lblADCorrection);
            this.pnlOptions.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.pnlOptions.FrameText = "Options";
            this.pnlOptions.Location = new System.Drawing.Point(2, 103);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(235, 140);
            // 
            // txtCellOverloadFlags
            // 
            this.txtCellOverloadFlags.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCellOverloadFlags.Location = new System.Drawing.Point(119, 89);
            this.txtCellOverloadFlags.Name = "txtCellOverloadFlags";
            this.txtCellOverloadFlags.Size = new System.Drawing.Size(70, 21);
            this.txtCellOverloadFlags.TabIndex = 5;
            this.txtCellOverloadFlags.OnNumericCanceled += new System.EventHandler(this.OnTextCompleted);
            this.txtCellOverloadFlags.OnNumericEntered += new System.EventHandler(this.OnTextCompleted);
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(119, 15);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(70, 22);
            this.txtAddress.TabIndex = 2;
            // 
            // txtADCorrectionTime
            // 
            this.txtADCorrectionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtADCorrectionTime.Location = new System.Drawing.Point(119, 113);
            this.txtADCorrectionTime.Name = "txtADCorrectionTime";
            this.txtADCorrectionTime.Size = new System.Drawing.Size(70, 21);
            this.txtADCorrectionTime.TabIndex = 6;
            this.txtADCorrectionTime.OnNumericCanceled += new System.EventHandler(this.OnTextCompleted);
            this.txtADCorrectionTime.OnNumericEntered += new System.EventHandler(this.OnTextCompleted);
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(4, 18);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(100, 20);
            this.lblAddress.Text = "Address";
            // 
            // lblUnit1
            // 
            this.lblUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit1.Location = new System.Drawing.Point(190, 66);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(38, 20);
            this.lblUnit1.Text = "% FS";
            // 
            // lblUnit2
            // 
            this.lblUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit2.Location = new System.Drawing.Point(190, 90);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(38, 20);
            this.lblUnit2.Text = "% FS";
            // 
            // cboOptionCards
            // 
            this.cboOptionCards.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOptionCards.Items.Add("None");
            this.cboOptionCards.Items.Add("Bluetooth");
            this.cboOptionCards.Location = new System.Drawing.Point(119, 40);
            this.cboOptionCards.Name = "cboOptionCards";
            this.cboOptionCards.Size = new System.Drawing.Size(109, 22);
            this.cboOptionCards.TabIndex = 3;
            // 
            // lblUnit3
            // 
            this.lblUnit3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit3.Location = new System.Drawing.Point(196, 114);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(32, 20);
            this.lblUnit3.Text = "Sec";
            // 
            // lblOptionCard
            // 
            this.lblOptionCard.Location = new System.Drawing.Point(4, 42);
            this.lblOptionCard.Name = "lblOptionCard";
            this.lblOptionCard.Size = new System.Drawing.Size(100, 20);
            this.lblOptionCard.Text = "Option Card";
            // 
            // lblScaleOverload
            // 
            this.lblScaleOverload.Location = new System.Drawing.Point(4, 66);
            this.lblScaleOverload.Name = "lblScaleOverload";
            this.lblScaleOverload.Size = new System.Drawing.Size(115, 20);
            this.lblScaleOverload.Text = "Scale Overload Flag";
            // 
            // lblCellOverloadFlags
            // 
            this.lblCellOverloadFlags.Location = new System.Drawing.Point(4, 90);
            this.lblCellOverloadFlags.Name = "lblCellOverloadFlags";
            this.lblCellOverloadFlags.Size = new System.Drawing.Size(116, 20);
            this.lblCellOverloadFlags.Text = "Cell Overload Flag";
            // 
            // txtScaleOverloadFlag
            // 
            this.txtScaleOverloadFlag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtScaleOverloadFlag.Location = new System.Drawing.Point(119, 65);
            this.txtScaleOverloadFlag.Name = "txtScaleOverloadFlag";
            this.txtScaleOverloadFlag.Size = new System.Drawing.Size(70, 21);
            this.txtScaleOverloadFlag.TabIndex = 4;
            this.txtScaleOverloadFlag.OnNumericCanceled += new System.EventHandler(this.OnTextCompleted);
            this.txtScaleOverloadFlag.OnNumericEntered += new System.EventHandler(this.OnTextCompleted);
            // 
            // lblADCorrection
            // 
            this.lblADCorrection.Location = new System.Drawing.Point(4, 114);
            this.lblADCorrection.Name = "lblADCorrection";
            this.lblADCorrection.Size = new System.Drawing.Size(126, 20);
            this.lblADCorrection.Text = "A/D Correction Time";
            // 
            // pnlSysInfo
            // 
            this.pnlSysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSysInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlSysInfo.Controls.Add(this.txtISACName);
            this.pnlSysInfo.Controls.Add(this.lblSoftVersion);
            this.pnlSysInfo.Controls.Add(this.lblSerialNumber);
            this.pnlSysInfo.Controls.Add(this.lblTemperature);
            this.pnlSysInfo.Controls.Add(this.lblISACName);
            this.pnlSysInfo.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.pnlSysInfo.FrameText = "System Info";
            this.pnlSysInfo.Location = new System.Drawing.Point(2, 2);
            this.pnlSysInfo.Name = "pnlSysInfo";
            this.pnlSysInfo.Size = new System.Drawing.Size(235, 101);
            // 
            // txtISACName
            // 
            this.txtISACName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtISACName.Location = new System.Drawing.Point(72, 76);
            this.txtISACName.Name = "txtISACName";
            this.txtISACName.Size = new System.Drawing.Size(156, 21);
            this.txtISACName.TabIndex = 1;
            this.txtISACName.OnCanceled += new System.EventHandler(this.OnTextCompleted);
            this.txtISACName.OnEntered += new System.EventHandler(this.OnTextCompleted);
            // 
            // lblSoftVersion
            // 
            this.lblSoftVersion.Location = new System.Drawing.Point(6, 17);
            this.lblSoftVersion.Name = "lblSoftVersion";
            this.lblSoftVersion.Size = new System.Drawing.Size(225, 20);
            this.lblSoftVersion.Tag = "Software Version: ";
            this.lblSoftVersion.Text = "Software Version:";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Location = new System.Drawing.Point(6, 37);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(225, 20);
            this.lblSerialNumber.Tag = "Serial Number: ";
            this.lblSerialNumber.Text = "Serial Number:";
            // 
            // lblTemperature
            // 
            this.lblTemperature.Location = new System.Drawing.Point(6, 58);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(225, 20);
            this.lblTemperature.Tag = "ISAC Temperature: ";
            this.lblTemperature.Text = "ISAC Temperature:";
            // 
            // lblISACName
            // 
            this.lblISACName.Location = new System.Drawing.Point(6, 79);
            this.lblISACName.Name = "lblISACName";
            this.lblISACName.Size = new System.Drawing.Size(68, 20);
            this.lblISACName.Text = "ISAC Name";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(175, 246);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 8;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(107, 246);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ISACConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlSysInfo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtHide);
            this.Name = "ISACConfigControl";
            this.Size = new System.Drawing.Size(240, 277);
            this.pnlOptions.ResumeLayout(false);
            this.pnlSysInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Handles both the entered and the canceled events of the edit boxes, moving focus to
        /// txtHide so the edited box loses focus.
        /// </summary>
        private void OnTextCompleted(object sender, EventArgs e)
        {
            txtHide.Focus();
        }

		/// <summary>
		/// Rereads the device into the shared instance and redisplays it, which replaces any
		/// unsaved edits.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.ReadISACConfig(m_ISACConfig);
                DisplayISACConfig(m_ISACConfig);
            }
            catch (Exception ex) { RaiseStatusChangedEvent(this, ex.Message); }
            finally { AppManager.WeighManager.WeighAccessTimer.Resume(250); }
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
            // Validation runs before UpdateISACConfig, so empty fields never reach its Parse
            // calls.
            if (!IsValidData())
                return;
            try
            {
                UpdateISACConfig(m_ISACConfig);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
                return;
            }
            // The device is written first; the reset dialog appears only when the write succeeded
            // and the name changed.
            if (WritetoISAC() & m_bChanged)
                ResetISAC();
		}

        /// <summary>
        /// Checks only for empty text, not whether the text is numeric. Text that fails to parse
        /// throws in UpdateISACConfig, and each caller catches that and reports it through
        /// RaiseStatusChangedEvent.
        /// </summary>
        public bool IsValidData()
        {
            if (txtScaleOverloadFlag.Text.Equals(String.Empty))
            {
                MessageBox.Show("Scale Overload Flag cannot be empty.", "quaraRen");
                return false;
            }
            if (txtCellOverloadFlags.Text.Equals(String.Empty))
            {
                MessageBox.Show("Cell Overload Flag cannot be empty.", "quaraRen");
                return false;
            }
            if (txtADCorrectionTime.Text.Equals(String.Empty))
            {
                MessageBox.Show("A/D Correction Time cannot be empty.", "quaraRen");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The finally block clears m_bChanged whether the user reset, declined, or the reset
        /// threw.
        /// </summary>
        private void ResetISAC()
        {
            try
            {
                ResetISACFrm reset = new ResetISACFrm("If ISAC has a Bluetooth option board resetting ISAC is required to for the board to inherit a new name");
                // The device is reset only when the Reset button closed the dialog. Any other
                // result skips the reset.
                if (reset.ShowMyDialog() == ResetISACFrm.ModalResult.RESET)
                    AppManager.WeighManager.ISACProcess.ResetISAC();
            }
            catch (Exception ex) { RaiseStatusChangedEvent(this, ex.Message); }
            finally { m_bChanged = false; }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Closes the top-level form hosting this control.
            Form parentForm = this.TopLevelControl as Form;
            parentForm.Close();
        }

        private void btnFile_Click(object sender, System.EventArgs e)
        {
            Form parentForm = this.TopLevelControl as Form;
            // Pops up the Store/Get menu at the File button's location.
            myContextMenu.Show(parentForm, btnFile.Location);
        }
		#region Public Funcitons

        /// <summary>
        /// Each call builds a fresh ISACConfig, so edits from an earlier session are discarded
        /// before the device read.
        /// </summary>
        public override void Initialize()
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                m_ISACConfig = new ISACConfig();
                AppManager.WeighManager.ISACProcess.ReadISACConfig(m_ISACConfig);
                DisplayISACConfig(m_ISACConfig);
                txtHide.Focus();
            }
            catch (Exception ex) { RaiseStatusChangedEvent(this, ex.Message); }
            finally { AppManager.WeighManager.WeighAccessTimer.Resume(250); }
        }
		/// <summary>
		/// Copies the configuration into the controls without changing it.
		/// </summary>
		private void DisplayISACConfig(ISACConfig config)
		{
            // Tag holds the fixed label prefix, so the text is rebuilt rather than appended to.
            // For example, version 2 and sub-version 5 give "Software Version: 2-5".
            lblSoftVersion.Text = lblSoftVersion.Tag.ToString() + config.SoftwareVersion.ToString() + "-" + config.SoftwareSubVersion.ToString();
            lblSerialNumber.Text = lblSerialNumber.Tag.ToString() + config.SerialNumber;
            lblTemperature.Text = lblTemperature.Tag.ToString() + config.Temperature.ToString();
            txtISACName.Text = config.ISACName;
            txtAddress.Value = config.Address;
            // An OptionCard value outside the list falls back to index 0. With the two items, a
            // value of 3 shows "None", and a later save writes 0.
            if (cboOptionCards.Items.Count > config.OptionCard)
                cboOptionCards.SelectedIndex = config.OptionCard;
            else
                cboOptionCards.SelectedIndex = 0;
            txtScaleOverloadFlag.Text = config.ScaleOverload.ToString();
            txtCellOverloadFlags.Text = config.CellOverload.ToString();
            txtADCorrectionTime.Text = config.ADCorrectionTimer.ToString();
		}

		/// <summary>
		/// Copies the controls back into the configuration.
		/// </summary>
		private void UpdateISACConfig(ISACConfig config)
		{
            // The name is compared before it is assigned, so m_bChanged reflects a real
            // difference.
            if (config.ISACName != txtISACName.Text)
                m_bChanged = true;
            config.ISACName = txtISACName.Text;
            config.Address = (byte)txtAddress.Value;
            config.OptionCard = (byte)cboOptionCards.SelectedIndex;
            // Assignments run in order, so a Parse failure here leaves the name, address and
            // option card already updated.
            config.ScaleOverload = float.Parse(txtScaleOverloadFlag.Text);
            config.CellOverload = float.Parse(txtCellOverloadFlags.Text);
            config.ADCorrectionTimer = ushort.Parse(txtADCorrectionTime.Text);
		}

		/// <summary>
		/// Returns true only when WriteISACConfig did not throw. On failure it shows a message,
		/// raises the status event and returns false.
		/// </summary>
		private bool WritetoISAC()
		{
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend(); 
                AppManager.WeighManager.ISACProcess.WriteISACConfig(m_ISACConfig);
                MessageBox.Show("Save ISAC Config successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save ISAC Config unsuccessfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
                RaiseStatusChangedEvent(this, ex.Message);
                return false;
            }
            finally { AppManager.WeighManager.WeighAccessTimer.Resume(250); }
		}

        /// <summary>
        /// Saves through ISACConfig.Write without touching the device. m_bChanged may still be set
        /// by UpdateISACConfig here and is not cleared.
        /// </summary>
        private void menuItemStore_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_ISACConfig == null)
                    m_ISACConfig = new ISACConfig();
                if (!IsValidData())
                    return;
                UpdateISACConfig(m_ISACConfig);
                m_ISACConfig.Write();
                MessageBox.Show("Save ISAC config successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex) { RaiseStatusChangedEvent(this, ex.Message); }
        }

        private void menuItemGet_Click(object sender, EventArgs e)
        {
            if (m_ISACConfig == null)
                m_ISACConfig = new ISACConfig();
            try
            {
                // Load reports success as a bool; on false nothing is displayed or written.
                if (m_ISACConfig.Load())
                {
                    DisplayISACConfig(m_ISACConfig);
                    // The user is offered a device write only while ISACProcess reports ready. The
                    // question defaults to No.
                    if (AppManager.WeighManager.ISACProcess.IsReady)
                    {
                        if (MessageBox.Show("Would you like to override ISAC Config in ISAC device?", "quaraRen", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                            ==DialogResult.No)
                            return;
                        WritetoISAC();
                        // Called whatever WritetoISAC returned. ResetISAC still asks through its
                        // own dialog before resetting.
                        ResetISAC();
                    }
                }
            }
            catch (Exception ex) { RaiseStatusChangedEvent(this, ex.Message); }
        }
		#endregion
	}
}
