/*
 * Lets the user choose a COM port, baud rate, parity, data bits and drop address for the weighing
 * connection. Init fills the port list and preselects values from
 * AppManager.WeighManager.ISACConfig.PortConfig. Done reads the choices through private properties
 * that throw with a user-facing message, writes them to the config, reinitialises the weigh
 * manager and closes the hosting form with a DialogResult. Search probes each listed port with
 * CheckBluePort and selects the first that answers. Detail and Hide expand or collapse the
 * settings panel by moving the function panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Port;
using Zalnolia.Controls;

namespace Zalnolia.quaraRen.UI
{
	public class BTComPortControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblComPort;
		private System.Windows.Forms.ComboBox cboPorts;
		private BorderPanelControl pnlPort;
		private System.Windows.Forms.Label lblBoudRate;
		private System.Windows.Forms.ComboBox cboBoudRate;
		private System.Windows.Forms.ComboBox cboDatabits;
		private System.Windows.Forms.Label lblDatabits;
		private System.Windows.Forms.ComboBox cboParity;
		private System.Windows.Forms.Label lblParity;
		private System.Windows.Forms.Panel pnlFunction;
		private BorderPanelControl pnlPortSetting;
		private System.Windows.Forms.Label lblDropAddress;
		private System.Windows.Forms.NumericUpDown numDropAddress;
		private Zalnolia.Controls.ImageButtom btnSearch;
		private Zalnolia.Controls.ImageButtom btnDetail;
		private Zalnolia.Controls.ImageButtom btnDone;
		private Zalnolia.Controls.ImageButtom btnHide;

		/// <summary>
		/// Starts false, so Init shows the collapsed layout; Detail and Hide set it before
		/// redrawing the layout.
		/// </summary>
		private bool m_bShowPortSetting;

		#region Appplication Managing Method

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTComPortControl));
			this.lblDescription = new System.Windows.Forms.Label();
			this.pnlFunction = new System.Windows.Forms.Panel();
			this.pnlPortSetting = new BorderPanelControl();
			this.cboParity = new System.Windows.Forms.ComboBox();
			this.lblParity = new System.Windows.Forms.Label();
			this.cboBoudRate = new System.Windows.Forms.ComboBox();
			this.lblBoudRate = new System.Windows.Forms.Label();
			this.cboDatabits = new System.Windows.Forms.ComboBox();
			this.lblDatabits = new System.Windows.Forms.Label();
			this.btnDone = new Zalnolia.Controls.ImageButtom();
			this.pnlPort = new BorderPanelControl();
			this.btnHide = new Zalnolia.Controls.ImageButtom();
			this.btnDetail = new Zalnolia.Controls.ImageButtom();
			this.btnSearch = new Zalnolia.Controls.ImageButtom();
			this.numDropAddress = new System.Windows.Forms.NumericUpDown();
			this.cboPorts = new System.Windows.Forms.ComboBox();
			this.lblDropAddress = new System.Windows.Forms.Label();
			this.lblComPort = new System.Windows.Forms.Label();
			this.pnlFunction.SuspendLayout();
			this.pnlPortSetting.SuspendLayout();
			this.pnlPort.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDescription.Location = new System.Drawing.Point(3, 206);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(228, 104);
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			// 
			// pnlFunction
			// 
			this.pnlFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlFunction.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlFunction.Controls.Add(this.btnDone);
			this.pnlFunction.Location = new System.Drawing.Point(3, 158);
			this.pnlFunction.Name = "pnlFunction";
			this.pnlFunction.Size = new System.Drawing.Size(228, 25);
			// 
			// pnlPortSetting
			// 
			this.pnlPortSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPortSetting.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlPortSetting.Controls.Add(this.cboParity);
			this.pnlPortSetting.Controls.Add(this.lblParity);
			this.pnlPortSetting.Controls.Add(this.cboBoudRate);
			this.pnlPortSetting.Controls.Add(this.lblBoudRate);
			this.pnlPortSetting.Controls.Add(this.cboDatabits);
			this.pnlPortSetting.Controls.Add(this.lblDatabits);
			this.pnlPortSetting.Location = new System.Drawing.Point(3, 80);
			this.pnlPortSetting.Name = "pnlPortSetting";
			this.pnlPortSetting.Size = new System.Drawing.Size(228, 75);
			this.pnlPortSetting.TabIndex = 17;
			this.pnlPortSetting.Text = "Settings";
			// 
			// cboParity
			// 
            this.cboParity.Items.Add("N - None");
            this.cboParity.Items.Add("O - Odd");
            this.cboParity.Items.Add("E - Even");
			this.cboParity.Location = new System.Drawing.Point(69, 46);
			this.cboParity.Name = "cboParity";
			this.cboParity.Size = new System.Drawing.Size(60, 22);
			this.cboParity.TabIndex = 1;
			// 
			// lblParity
			// 
			this.lblParity.Location = new System.Drawing.Point(10, 46);
			this.lblParity.Name = "lblParity";
			this.lblParity.Size = new System.Drawing.Size(38, 20);
			this.lblParity.Text = "Parity";
			// 
			// cboBoudRate
			// 
            this.cboBoudRate.Items.Add("57600");
            this.cboBoudRate.Items.Add("38400");
			this.cboBoudRate.Items.Add("19200");
			this.cboBoudRate.Items.Add("9600");
			this.cboBoudRate.Items.Add("4800");
			this.cboBoudRate.Items.Add("2400");
			this.cboBoudRate.Items.Add("1200");
			this.cboBoudRate.Location = new System.Drawing.Point(69, 20);
			this.cboBoudRate.Name = "cboBoudRate";
			this.cboBoudRate.Size = new System.Drawing.Size(60, 22);
			this.cboBoudRate.TabIndex = 1;
			// 
			// lblBoudRate
			// 
			this.lblBoudRate.Location = new System.Drawing.Point(10, 21);
			this.lblBoudRate.Name = "lblBoudRate";
			this.lblBoudRate.Size = new System.Drawing.Size(58, 20);
			this.lblBoudRate.Text = "Boud rate";
			// 
			// cboDatabits
			// 
			this.cboDatabits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDatabits.Items.Add("8");
			this.cboDatabits.Items.Add("7");
			this.cboDatabits.Items.Add("6");
			this.cboDatabits.Items.Add("5");
			this.cboDatabits.Location = new System.Drawing.Point(184, 21);
			this.cboDatabits.Name = "cboDatabits";
			this.cboDatabits.Size = new System.Drawing.Size(39, 22);
			this.cboDatabits.TabIndex = 1;
			// 
			// lblDatabits
			// 
			this.lblDatabits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDatabits.Location = new System.Drawing.Point(131, 22);
			this.lblDatabits.Name = "lblDatabits";
			this.lblDatabits.Size = new System.Drawing.Size(56, 20);
			this.lblDatabits.Text = "Data bits";
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDone.BackColor = System.Drawing.Color.Gainsboro;
			this.btnDone.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnDone.Image = ((System.Drawing.Image)(resources.GetObject("btnDone.Image")));
			this.btnDone.Location = new System.Drawing.Point(150, 1);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(72, 23);
			this.btnDone.TabIndex = 0;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// pnlPort
			// 
			this.pnlPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPort.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlPort.Controls.Add(this.btnDetail);
			this.pnlPort.Controls.Add(this.btnSearch);
			this.pnlPort.Controls.Add(this.numDropAddress);
			this.pnlPort.Controls.Add(this.cboPorts);
			this.pnlPort.Controls.Add(this.lblDropAddress);
			this.pnlPort.Controls.Add(this.lblComPort);
			this.pnlPort.Controls.Add(this.btnHide);
			this.pnlPort.Location = new System.Drawing.Point(3, 4);
			this.pnlPort.Name = "pnlPort";
			this.pnlPort.Size = new System.Drawing.Size(228, 73);
			this.pnlPort.TabIndex = 14;
			this.pnlPort.Text = "Outbound";
			// 
			// btnHide
			// 
			this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHide.BackColor = System.Drawing.Color.Gainsboro;
			this.btnHide.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnHide.Image = ((System.Drawing.Image)(resources.GetObject("btnHide.Image")));
			this.btnHide.Location = new System.Drawing.Point(150, 46);
			this.btnHide.Name = "btnHide";
			this.btnHide.Size = new System.Drawing.Size(72, 23);
			this.btnHide.TabIndex = 19;
			this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
			// 
			// btnDetail
			// 
			this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDetail.BackColor = System.Drawing.Color.Gainsboro;
			this.btnDetail.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnDetail.Image")));
			this.btnDetail.Location = new System.Drawing.Point(150, 46);
			this.btnDetail.Name = "btnDetail";
			this.btnDetail.Size = new System.Drawing.Size(72, 23);
			this.btnDetail.TabIndex = 18;
			this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.BackColor = System.Drawing.Color.Gainsboro;
			this.btnSearch.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
			this.btnSearch.Location = new System.Drawing.Point(150, 19);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(72, 23);
			this.btnSearch.TabIndex = 15;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// numDropAddress
			// 
			this.numDropAddress.Location = new System.Drawing.Point(94, 46);
			this.numDropAddress.Name = "numDropAddress";
			this.numDropAddress.Size = new System.Drawing.Size(43, 22);
			this.numDropAddress.TabIndex = 6;
			// 
			// cboPorts
			// 
			this.cboPorts.Location = new System.Drawing.Point(69, 20);
			this.cboPorts.Name = "cboPorts";
			this.cboPorts.Size = new System.Drawing.Size(71, 22);
			this.cboPorts.TabIndex = 2;
			this.cboPorts.SelectedIndexChanged += new System.EventHandler(this.cboPorts_SelectedIndexChanged);
			// 
			// lblDropAddress
			// 
			this.lblDropAddress.Location = new System.Drawing.Point(12, 47);
			this.lblDropAddress.Name = "lblDropAddress";
			this.lblDropAddress.Size = new System.Drawing.Size(79, 20);
			this.lblDropAddress.Text = "Drop Address";
			// 
			// lblComPort
			// 
			this.lblComPort.Location = new System.Drawing.Point(12, 23);
			this.lblComPort.Name = "lblComPort";
			this.lblComPort.Size = new System.Drawing.Size(58, 20);
			this.lblComPort.Text = "COM Port";
			// 
			// BTComPortControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.pnlPortSetting);
			this.Controls.Add(this.pnlFunction);
			this.Controls.Add(this.pnlPort);
			this.Controls.Add(this.lblDescription);
			this.Name = "BTComPortControl";
			this.Size = new System.Drawing.Size(234, 316);
			this.pnlFunction.ResumeLayout(false);
			this.pnlPortSetting.ResumeLayout(false);
			this.pnlPort.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Constructor & Initiator

		public BTComPortControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// btnDetail and btnHide sit at the same spot (150,46), so only one of them may be
			// visible at a time.
			this.btnHide.Visible = false;
		}

		public void Init(string[] lstPorts)
		{
			try
			{
				foreach (string port in lstPorts)
				{
                    // On Windows CE only ports whose number from PortUtil.GetPortNumber is above 4
                    // are offered; on other platforms every given port is listed.
                    if (Environment.OSVersion.Platform != PlatformID.WinCE
                     || PortUtil.GetPortNumber(port) > 4)
                    {
                        this.cboPorts.Items.Add(port);
                    }
				}

                // Any exception from here on goes to the empty catch, so the remaining fields keep
                // their old values and the layout is not applied.
                this.cboPorts.Text = "COM" + AppManager.WeighManager.ISACConfig.PortConfig.Port;
                this.cboBoudRate.Text = AppManager.WeighManager.ISACConfig.PortConfig.BaudRate.ToString();
                // Stored parity is the index into the N/O/E items: 0 None, 1 Odd, 2 Even. A value
                // outside 0 to 2 throws.
                this.cboParity.SelectedIndex = AppManager.WeighManager.ISACConfig.PortConfig.Parity;
                this.cboDatabits.Text = AppManager.WeighManager.ISACConfig.PortConfig.DataBits.ToString();
				this.numDropAddress.Value = AppManager.WeighManager.ISACConfig.DropAddress;

                this.ShowPortSettingControl(this.m_bShowPortSetting);
                
            }
			catch
			{
			}
		}

		#endregion

		#region Event Handler

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Checked here so the user gets a focused prompt instead of the exception from the
                // Port getter.
                if (this.cboPorts.SelectedIndex == -1)
                {
                    MessageBox.Show("No port is selected.", "PDA");
                    this.cboPorts.Focus();
                    return;
                }

				// The access timer is suspended before the config is rewritten and the manager is
				// reinitialised with the new settings.
				AppManager.WeighManager.WeighAccessTimer.Suspend();

				// Each getter throws with a readable message when its box is unset or unparsable;
				// the catch below shows it.
				AppManager.WeighManager.ISACConfig.Write(this.Port, this.BoudRate, this.Parity, this.DataBits, this.DropAddress);
		        AppManager.WeighManager.Init(AppManager.WeighManager.ISACConfig.PortConfig);

                this.CloseForm(DialogResult.OK);
			}
			catch(Exception ex)
			{
				// Yes leaves the dialog open for another try; No disposes the weigh manager and
				// closes with Cancel.
				if(MessageBox.Show(ex.Message + "\nWould you like to select port again?"
                    , "PDAWeigh"
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Hand
                    , MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					AppManager.WeighManager.Dispose();
					this.CloseForm(DialogResult.Cancel);
				}
			}
		}

		private void CloseForm(DialogResult result)
		{
			// The control's top-level control must be a Form for the result to be set and the
			// dialog closed.
			Form frm = this.TopLevelControl as Form;
			frm.DialogResult = result;
			frm.Close();
		}

		#endregion

		#region Property

		private string Port
		{
			get
			{
				if (this.cboPorts.SelectedIndex == -1)
				{
					throw new Exception("Port is not selected.");
				}

				return this.cboPorts.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// The catch replaces every exception from the try, including the not-set one, with the
		/// must-be-a-number message.
		/// </summary>
		private int BoudRate
		{
			get
			{
				try
				{
					if (this.cboBoudRate.SelectedIndex == -1)
					{
						throw new Exception("BoudRate does not set.");
					}

					return int.Parse(this.cboBoudRate.SelectedItem.ToString());
				}
				catch
				{
					throw new Exception("BoudRate must be a number.");
				}
			}
		}

		/// <summary>
		/// Returns the item index, not the text, so the N/O/E item order must match the stored
		/// parity codes.
		/// </summary>
		private int Parity
		{
			get
			{
				if (this.cboParity.SelectedIndex == -1)
				{
					throw new Exception("Parity does not set.");
				}
                
				return this.cboParity.SelectedIndex;
			}
		}

		private int DataBits
		{
			get
			{
				try
				{
					if (this.cboDatabits.SelectedIndex == -1)
					{
						throw new Exception("Databits does not set.");
					}

					return int.Parse(this.cboDatabits.SelectedItem.ToString());
				}
				catch
				{
					throw new Exception("Databits must be a number.");
				}
			}
		}

		/// <summary>
		/// The decimal value is truncated to a byte.
		/// </summary>
		private byte DropAddress
		{
			get
			{
				return (byte)this.numDropAddress.Value;
			}
		}

		#endregion


        private void cboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detail is enabled once a port is chosen; nothing here disables it again.
            if (this.cboPorts.SelectedIndex != -1)
            {
                this.btnDetail.Enabled = true;
            }
        }

		#region Show Port Setting Control

        private void btnHide_Click(object sender, EventArgs e)
        {
            this.m_bShowPortSetting = false;
            this.ShowPortSettingControl(this.m_bShowPortSetting);
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            this.m_bShowPortSetting = true;
            this.ShowPortSettingControl(this.m_bShowPortSetting);
        }

        private void ShowPortSettingControl(bool bShow)
        {
            if (bShow)
            {
                this.pnlPortSetting.Visible = true;

                // Example with the designer sizes: pnlPort bottom is 4+73=77, the settings bottom
                // is 80+75=155, the gap is 80-77=3, so pnlFunction moves to Y 158.
                int nPortBottom = this.pnlPort.Location.Y + this.pnlPort.Size.Height;
                int nPortSettingBottom = this.pnlPortSetting.Location.Y + this.pnlPortSetting.Size.Height;

                this.pnlFunction.Location = new Point(
                    this.pnlFunction.Location.X
                    , nPortSettingBottom + (this.pnlPortSetting.Location.Y - nPortBottom));

                this.btnDetail.Visible = false;
                this.btnHide.Visible = true;
            }
            else
            {
                this.pnlPortSetting.Visible = false;
                // When collapsed, the function panel takes the hidden settings panel's place at Y
                // 80.
                this.pnlFunction.Location = this.pnlPortSetting.Location;

                this.btnDetail.Visible = true;
                this.btnHide.Visible = false;
            }
        }

		#endregion

		private void btnSearch_Click(object sender, EventArgs e)
		{
            MessageBox.Show("If Bluetooth Browser is popup, please select a Bluetooth device?", "PDAWeigh"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            // The settings are read once before probing; an unset or invalid value stops the
            // search with a message.
            int nBoudRate, nParity, nDataBits;
            try
            {
                nBoudRate = this.BoudRate;
                nParity = this.Parity;
                nDataBits = this.DataBits;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PDAWeigh"
                    , MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Ports are tried in list order, and the first one that CheckBluePort accepts becomes
            // the selection.
            foreach (string item in this.cboPorts.Items)
            {
                if (AppManager.WeighManager.CheckBluePort(item, nBoudRate, nParity, nDataBits))
                {
                    this.cboPorts.SelectedItem = item;
                    MessageBox.Show("Bluetooth device is found.", "PDAWeigh"
                        , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            
            MessageBox.Show("Bluetooth device is not found.", "PDAWeigh"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}
	}

}
