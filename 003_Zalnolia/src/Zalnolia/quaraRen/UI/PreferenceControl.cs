/*
 * Edits three start-up options stored in AppManager.WeighManager.ISACConfig using check boxes. The
 * constructor builds the controls, then Init copies the stored values into them. The Save button
 * copies the check states back, calls Write and tells the user a restart is needed. Close shuts
 * the form that hosts the control. The auto-connect box depends on the discovery box: it is
 * enabled only while discovery is checked, both on load and whenever the discovery box changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for PreferenceControl.
	/// </summary>
	public class PreferenceControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblGroupOption;
		private System.Windows.Forms.Label lblLine;
		private System.Windows.Forms.CheckBox chkDiscoverISACDevice;
		private System.Windows.Forms.CheckBox chkAutoConnectLastUsedDevice;
		private System.Windows.Forms.CheckBox chkDisplaySingleScale;
		private System.Windows.Forms.Label lblLine4;
		private System.Windows.Forms.Label lblLine2;
		private System.Windows.Forms.Label lblline3;
		private Zalnolia.Controls.ImageButtom btnSave;
		private Zalnolia.Controls.ImageButtom btnClose;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferenceControl));
			this.lblGroupOption = new System.Windows.Forms.Label();
			this.lblLine = new System.Windows.Forms.Label();
			this.chkDiscoverISACDevice = new System.Windows.Forms.CheckBox();
			this.chkAutoConnectLastUsedDevice = new System.Windows.Forms.CheckBox();
			this.chkDisplaySingleScale = new System.Windows.Forms.CheckBox();
			this.lblLine4 = new System.Windows.Forms.Label();
			this.lblLine2 = new System.Windows.Forms.Label();
			this.lblline3 = new System.Windows.Forms.Label();
			this.btnSave = new Zalnolia.Controls.ImageButtom();
			this.btnClose = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			// 
			// lblGroupOption
			// 
			this.lblGroupOption.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.lblGroupOption.Location = new System.Drawing.Point(8, 13);
			this.lblGroupOption.Name = "lblGroupOption";
			this.lblGroupOption.Size = new System.Drawing.Size(150, 20);
			this.lblGroupOption.Text = "When start up PDAWeigh";
			// 
			// lblLine
			// 
			this.lblLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblLine.Location = new System.Drawing.Point(152, 24);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(86, 1);
			this.lblLine.Text = "label2";
			// 
			// chkDiscoverISACDevice
			// 
			this.chkDiscoverISACDevice.Checked = true;
			this.chkDiscoverISACDevice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDiscoverISACDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.chkDiscoverISACDevice.Location = new System.Drawing.Point(24, 37);
			this.chkDiscoverISACDevice.Name = "chkDiscoverISACDevice";
			this.chkDiscoverISACDevice.Size = new System.Drawing.Size(184, 20);
			this.chkDiscoverISACDevice.TabIndex = 1;
			this.chkDiscoverISACDevice.Text = "Discover ISAC device first";
			this.chkDiscoverISACDevice.CheckStateChanged += new System.EventHandler(this.chkDiscoverISACDevice_CheckStateChanged);
			// 
			// chkAutoConnectLastUsedDevice
			// 
			this.chkAutoConnectLastUsedDevice.Checked = true;
			this.chkAutoConnectLastUsedDevice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoConnectLastUsedDevice.Enabled = true;
			this.chkAutoConnectLastUsedDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.chkAutoConnectLastUsedDevice.Location = new System.Drawing.Point(24, 63);
			this.chkAutoConnectLastUsedDevice.Name = "chkAutoConnectLastUsedDevice";
			this.chkAutoConnectLastUsedDevice.Size = new System.Drawing.Size(209, 20);
			this.chkAutoConnectLastUsedDevice.TabIndex = 2;
			this.chkAutoConnectLastUsedDevice.Text = "Auto connect to last used device";
			// 
			// chkDisplaySingleScale
			// 
			this.chkDisplaySingleScale.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.chkDisplaySingleScale.Location = new System.Drawing.Point(24, 90);
			this.chkDisplaySingleScale.Name = "chkDisplaySingleScale";
			this.chkDisplaySingleScale.Size = new System.Drawing.Size(209, 20);
			this.chkDisplaySingleScale.TabIndex = 3;
			this.chkDisplaySingleScale.Text = "Display single scale screen";
			// 
			// lblLine4
			// 
			this.lblLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblLine4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblLine4.Location = new System.Drawing.Point(6, 122);
			this.lblLine4.Name = "lblLine4";
			this.lblLine4.Size = new System.Drawing.Size(232, 1);
			this.lblLine4.Text = "label2";
			// 
			// lblLine2
			// 
			this.lblLine2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblLine2.Location = new System.Drawing.Point(6, 24);
			this.lblLine2.Name = "lblLine2";
			this.lblLine2.Size = new System.Drawing.Size(1, 98);
			this.lblLine2.Text = "label2";
			// 
			// lblline3
			// 
			this.lblline3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblline3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblline3.Location = new System.Drawing.Point(237, 24);
			this.lblline3.Name = "lblline3";
			this.lblline3.Size = new System.Drawing.Size(1, 98);
			this.lblline3.Text = "label3";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(110, 129);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(62, 25);
			this.btnSave.TabIndex = 25;
			this.btnSave.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(176, 129);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(62, 25);
			this.btnClose.TabIndex = 32;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// PreferenceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblline3);
			this.Controls.Add(this.lblLine2);
			this.Controls.Add(this.lblLine4);
			this.Controls.Add(this.chkDisplaySingleScale);
			this.Controls.Add(this.chkAutoConnectLastUsedDevice);
			this.Controls.Add(this.chkDiscoverISACDevice);
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.lblGroupOption);
			this.Name = "PreferenceControl";
			this.Size = new System.Drawing.Size(243, 170);
			this.ResumeLayout(false);
		}

		public PreferenceControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Init();
		}

		public void Init()
		{
			// With no configuration loaded, the boxes keep their designer defaults: discovery and
			// auto-connect checked, single scale unchecked.
			if( AppManager.WeighManager.ISACConfig == null) 
			{
				return;
			}

			this.chkAutoConnectLastUsedDevice.Checked = AppManager.WeighManager.ISACConfig.AutoConnectISAC;
			this.chkDiscoverISACDevice.Checked = AppManager.WeighManager.ISACConfig.DiscoverISAC;
			this.chkDisplaySingleScale.Checked = AppManager.WeighManager.ISACConfig.SingleScaleMode;
			// Set after the three Checked values, so auto-connect is enabled or greyed to match
			// the discovery setting just loaded.
			this.chkAutoConnectLastUsedDevice.Enabled = this.chkDiscoverISACDevice.Checked;
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Set each item individually
			AppManager.WeighManager.ISACConfig.AutoConnectISAC = this.chkAutoConnectLastUsedDevice.Checked;
			AppManager.WeighManager.ISACConfig.DiscoverISAC = this.chkDiscoverISACDevice.Checked;
			AppManager.WeighManager.ISACConfig.SingleScaleMode = this.chkDisplaySingleScale.Checked;		
			// Write runs only after all three fields are assigned, so the config is persisted with
			// the new values together.
			AppManager.WeighManager.ISACConfig.Write();
			MessageBox.Show("Your setting will not be effected until PDAWeight is restarted.", "PDAWeight", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		private void chkDiscoverISACDevice_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.chkAutoConnectLastUsedDevice.Enabled = this.chkDiscoverISACDevice.Checked;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Form dialog = this.TopLevelControl as Form;
			dialog.Close();
		}
	}
}
