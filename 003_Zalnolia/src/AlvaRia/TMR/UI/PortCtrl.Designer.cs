namespace AlvaRia.TMR.UI
{
    partial class PortCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPortSetting = new Zalnolia.Controls.BorderPanelControl();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cboBoudRate = new System.Windows.Forms.ComboBox();
            this.lblBoudRate = new System.Windows.Forms.Label();
            this.cboDatabits = new System.Windows.Forms.ComboBox();
            this.lblDatabits = new System.Windows.Forms.Label();
            this.btnDone = new Zalnolia.Controls.ImageButtom();
            this.pnlPort = new Zalnolia.Controls.BorderPanelControl();
            this.btnDetail = new Zalnolia.Controls.ImageButtom();
            this.btnSearch = new Zalnolia.Controls.ImageButtom();
            this.numDropAddress = new System.Windows.Forms.NumericUpDown();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.lblDropAddress = new System.Windows.Forms.Label();
            this.lblComPort = new System.Windows.Forms.Label();
            this.btnHide = new Zalnolia.Controls.ImageButtom();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlPortSetting.SuspendLayout();
            this.pnlPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPortSetting
            // 
            this.pnlPortSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPortSetting.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlPortSetting.Controls.Add(this.cboParity);
            this.pnlPortSetting.Controls.Add(this.lblParity);
            this.pnlPortSetting.Controls.Add(this.cboBoudRate);
            this.pnlPortSetting.Controls.Add(this.lblBoudRate);
            this.pnlPortSetting.Controls.Add(this.cboDatabits);
            this.pnlPortSetting.Controls.Add(this.lblDatabits);
            this.pnlPortSetting.FrameFont = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
            this.pnlPortSetting.FrameText = null;
            this.pnlPortSetting.Location = new System.Drawing.Point(3, 72);
            this.pnlPortSetting.Name = "pnlPortSetting";
            this.pnlPortSetting.Size = new System.Drawing.Size(314, 61);
            // 
            // cboParity
            // 
            this.cboParity.Items.Add("N - None");
            this.cboParity.Items.Add("O - Odd");
            this.cboParity.Items.Add("E - Even");
            this.cboParity.Location = new System.Drawing.Point(220, 9);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(83, 22);
            this.cboParity.TabIndex = 1;
            // 
            // lblParity
            // 
            this.lblParity.Location = new System.Drawing.Point(176, 11);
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
            this.cboBoudRate.Location = new System.Drawing.Point(69, 9);
            this.cboBoudRate.Name = "cboBoudRate";
            this.cboBoudRate.Size = new System.Drawing.Size(88, 22);
            this.cboBoudRate.TabIndex = 1;
            // 
            // lblBoudRate
            // 
            this.lblBoudRate.Location = new System.Drawing.Point(5, 10);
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
            this.cboDatabits.Location = new System.Drawing.Point(69, 34);
            this.cboDatabits.Name = "cboDatabits";
            this.cboDatabits.Size = new System.Drawing.Size(56, 22);
            this.cboDatabits.TabIndex = 1;
            // 
            // lblDatabits
            // 
            this.lblDatabits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDatabits.Location = new System.Drawing.Point(5, 36);
            this.lblDatabits.Name = "lblDatabits";
            this.lblDatabits.Size = new System.Drawing.Size(56, 20);
            this.lblDatabits.Text = "Data bits";
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.BackColor = System.Drawing.Color.Silver;
            this.btnDone.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnDone.Image = null;
            this.btnDone.Location = new System.Drawing.Point(231, 37);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(72, 23);
            this.btnDone.TabIndex = 0;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pnlPort
            // 
            this.pnlPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPort.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlPort.Controls.Add(this.btnDone);
            this.pnlPort.Controls.Add(this.btnDetail);
            this.pnlPort.Controls.Add(this.btnSearch);
            this.pnlPort.Controls.Add(this.numDropAddress);
            this.pnlPort.Controls.Add(this.cboPorts);
            this.pnlPort.Controls.Add(this.lblDropAddress);
            this.pnlPort.Controls.Add(this.lblComPort);
            this.pnlPort.Controls.Add(this.btnHide);
            this.pnlPort.FrameFont = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
            this.pnlPort.FrameText = null;
            this.pnlPort.Location = new System.Drawing.Point(3, 4);
            this.pnlPort.Name = "pnlPort";
            this.pnlPort.Size = new System.Drawing.Size(314, 65);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetail.BackColor = System.Drawing.Color.Silver;
            this.btnDetail.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnDetail.Image = null;
            this.btnDetail.Location = new System.Drawing.Point(5, 37);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(72, 23);
            this.btnDetail.TabIndex = 18;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.Silver;
            this.btnSearch.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(84, 37);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(72, 23);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // numDropAddress
            // 
            this.numDropAddress.Location = new System.Drawing.Point(260, 9);
            this.numDropAddress.Name = "numDropAddress";
            this.numDropAddress.Size = new System.Drawing.Size(43, 22);
            this.numDropAddress.TabIndex = 6;
            // 
            // cboPorts
            // 
            this.cboPorts.Location = new System.Drawing.Point(63, 9);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(94, 22);
            this.cboPorts.TabIndex = 2;
            this.cboPorts.SelectedIndexChanged += new System.EventHandler(this.cboPorts_SelectedIndexChanged);
            // 
            // lblDropAddress
            // 
            this.lblDropAddress.Location = new System.Drawing.Point(176, 10);
            this.lblDropAddress.Name = "lblDropAddress";
            this.lblDropAddress.Size = new System.Drawing.Size(79, 20);
            this.lblDropAddress.Text = "Drop Address";
            // 
            // lblComPort
            // 
            this.lblComPort.Location = new System.Drawing.Point(5, 10);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(58, 20);
            this.lblComPort.Text = "COM Port";
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.BackColor = System.Drawing.Color.Silver;
            this.btnHide.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnHide.Image = null;
            this.btnHide.Location = new System.Drawing.Point(5, 37);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(72, 23);
            this.btnHide.TabIndex = 19;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(3, 136);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(314, 47);
            this.lblDescription.Text = "Select the COM port that is bound to your Bluetooth device. If you don't know which port is bound to the Bluetooth device, click 'Search'.";
            // 
            // PortCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.pnlPortSetting);
            this.Controls.Add(this.pnlPort);
            this.Controls.Add(this.lblDescription);
            this.Name = "PortCtrl";
            this.Size = new System.Drawing.Size(320, 183);
            this.pnlPortSetting.ResumeLayout(false);
            this.pnlPort.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.ComboBox cboPorts;
        private Zalnolia.Controls.BorderPanelControl pnlPort;
        private System.Windows.Forms.Label lblBoudRate;
        private System.Windows.Forms.ComboBox cboBoudRate;
        private System.Windows.Forms.ComboBox cboDatabits;
        private System.Windows.Forms.Label lblDatabits;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.Label lblParity;
        private Zalnolia.Controls.BorderPanelControl pnlPortSetting;
        private System.Windows.Forms.Label lblDropAddress;
        private System.Windows.Forms.NumericUpDown numDropAddress;
        private Zalnolia.Controls.ImageButtom btnSearch;
        private Zalnolia.Controls.ImageButtom btnDetail;
        private Zalnolia.Controls.ImageButtom btnDone;
        private Zalnolia.Controls.ImageButtom btnHide;
        private System.Windows.Forms.Label lblDescription;
    }
}
