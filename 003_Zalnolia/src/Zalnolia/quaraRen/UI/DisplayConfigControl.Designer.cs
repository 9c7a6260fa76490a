namespace Zalnolia.quaraRen.UI
{
    partial class DisplayConfigControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfigControl));
            this.lblISACName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblScaleF1 = new System.Windows.Forms.Label();
            this.lblScaleF2 = new System.Windows.Forms.Label();
            this.lblScaleF3 = new System.Windows.Forms.Label();
            this.lblScaleF4 = new System.Windows.Forms.Label();
            this.chkView1 = new System.Windows.Forms.CheckBox();
            this.chkView2 = new System.Windows.Forms.CheckBox();
            this.chkView3 = new System.Windows.Forms.CheckBox();
            this.chkView4 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblScaleG1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblScaleG2 = new System.Windows.Forms.Label();
            this.lblScaleG3 = new System.Windows.Forms.Label();
            this.lblScaleG4 = new System.Windows.Forms.Label();
            this.myContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemStore = new System.Windows.Forms.MenuItem();
            this.menuItemGet = new System.Windows.Forms.MenuItem();
            this.btnFile = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.btnSave = new Zalnolia.Controls.ImageButtom();
            this.cboSecondUnit4 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit3 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit4 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit2 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit3 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal4 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit2 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal3 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit1 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal2 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit1 = new Zalnolia.Controls.CustomCombo();
            this.cboGraduation4 = new Zalnolia.Controls.CustomCombo();
            this.cboGraduation3 = new Zalnolia.Controls.CustomCombo();
            this.cboGraduation2 = new Zalnolia.Controls.CustomCombo();
            this.cboGraduation1 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal1 = new Zalnolia.Controls.CustomCombo();
            this.lblConversion = new System.Windows.Forms.Label();
            this.txtConversion1 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtConversion2 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtConversion3 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtConversion4 = new Zalnolia.Controls.NumericTextBoxControl();
            this.SuspendLayout();
            // 
            // lblISACName
            // 
            this.lblISACName.Location = new System.Drawing.Point(2, 5);
            this.lblISACName.Name = "lblISACName";
            this.lblISACName.Size = new System.Drawing.Size(34, 17);
            this.lblISACName.Text = "Scale";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(39, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 17);
            this.label1.Text = "Decimal";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(100, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 17);
            this.label2.Text = "Unit P";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(160, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 17);
            this.label3.Text = "Unit S";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(208, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 17);
            this.label4.Text = "View";
            // 
            // lblScaleF1
            // 
            this.lblScaleF1.Location = new System.Drawing.Point(10, 26);
            this.lblScaleF1.Name = "lblScaleF1";
            this.lblScaleF1.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF1.Text = "1";
            // 
            // lblScaleF2
            // 
            this.lblScaleF2.Location = new System.Drawing.Point(10, 50);
            this.lblScaleF2.Name = "lblScaleF2";
            this.lblScaleF2.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF2.Text = "2";
            // 
            // lblScaleF3
            // 
            this.lblScaleF3.Location = new System.Drawing.Point(10, 74);
            this.lblScaleF3.Name = "lblScaleF3";
            this.lblScaleF3.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF3.Text = "3";
            // 
            // lblScaleF4
            // 
            this.lblScaleF4.Location = new System.Drawing.Point(10, 98);
            this.lblScaleF4.Name = "lblScaleF4";
            this.lblScaleF4.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF4.Text = "4";
            // 
            // chkView1
            // 
            this.chkView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkView1.Location = new System.Drawing.Point(212, 21);
            this.chkView1.Name = "chkView1";
            this.chkView1.Size = new System.Drawing.Size(29, 20);
            this.chkView1.TabIndex = 3;
            // 
            // chkView2
            // 
            this.chkView2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkView2.Location = new System.Drawing.Point(212, 45);
            this.chkView2.Name = "chkView2";
            this.chkView2.Size = new System.Drawing.Size(29, 20);
            this.chkView2.TabIndex = 7;
            // 
            // chkView3
            // 
            this.chkView3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkView3.Location = new System.Drawing.Point(212, 69);
            this.chkView3.Name = "chkView3";
            this.chkView3.Size = new System.Drawing.Size(29, 20);
            this.chkView3.TabIndex = 11;
            // 
            // chkView4
            // 
            this.chkView4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkView4.Location = new System.Drawing.Point(212, 93);
            this.chkView4.Name = "chkView4";
            this.chkView4.Size = new System.Drawing.Size(29, 20);
            this.chkView4.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 119);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 17);
            this.label9.Text = "Scale";
            // 
            // lblScaleG1
            // 
            this.lblScaleG1.Location = new System.Drawing.Point(11, 141);
            this.lblScaleG1.Name = "lblScaleG1";
            this.lblScaleG1.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG1.Text = "1";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(129, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 17);
            this.label11.Text = "Graduations";
            // 
            // lblScaleG2
            // 
            this.lblScaleG2.Location = new System.Drawing.Point(11, 165);
            this.lblScaleG2.Name = "lblScaleG2";
            this.lblScaleG2.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG2.Text = "2";
            // 
            // lblScaleG3
            // 
            this.lblScaleG3.Location = new System.Drawing.Point(11, 189);
            this.lblScaleG3.Name = "lblScaleG3";
            this.lblScaleG3.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG3.Text = "3";
            // 
            // lblScaleG4
            // 
            this.lblScaleG4.Location = new System.Drawing.Point(11, 213);
            this.lblScaleG4.Name = "lblScaleG4";
            this.lblScaleG4.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG4.Text = "4";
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
            this.btnFile.Location = new System.Drawing.Point(2, 244);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 25);
            this.btnFile.TabIndex = 26;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(169, 244);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 28;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(103, 244);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 25);
            this.btnSave.TabIndex = 27;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cboSecondUnit4
            // 
            this.cboSecondUnit4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSecondUnit4.Location = new System.Drawing.Point(151, 93);
            this.cboSecondUnit4.Name = "cboSecondUnit4";
            this.cboSecondUnit4.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit4.TabIndex = 14;
            // 
            // cboSecondUnit3
            // 
            this.cboSecondUnit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSecondUnit3.Location = new System.Drawing.Point(151, 69);
            this.cboSecondUnit3.Name = "cboSecondUnit3";
            this.cboSecondUnit3.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit3.TabIndex = 10;
            // 
            // cboPrimaryUnit4
            // 
            this.cboPrimaryUnit4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrimaryUnit4.Location = new System.Drawing.Point(90, 93);
            this.cboPrimaryUnit4.Name = "cboPrimaryUnit4";
            this.cboPrimaryUnit4.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit4.TabIndex = 13;
            // 
            // cboSecondUnit2
            // 
            this.cboSecondUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSecondUnit2.Location = new System.Drawing.Point(151, 45);
            this.cboSecondUnit2.Name = "cboSecondUnit2";
            this.cboSecondUnit2.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit2.TabIndex = 6;
            // 
            // cboPrimaryUnit3
            // 
            this.cboPrimaryUnit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrimaryUnit3.Location = new System.Drawing.Point(90, 69);
            this.cboPrimaryUnit3.Name = "cboPrimaryUnit3";
            this.cboPrimaryUnit3.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit3.TabIndex = 9;
            // 
            // cboDecimal4
            // 
            this.cboDecimal4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDecimal4.Items.Add("0");
            this.cboDecimal4.Items.Add("1");
            this.cboDecimal4.Items.Add("2");
            this.cboDecimal4.Items.Add("3");
            this.cboDecimal4.Items.Add("4");
            this.cboDecimal4.Items.Add("5");
            this.cboDecimal4.Items.Add("6");
            this.cboDecimal4.Items.Add("7");
            this.cboDecimal4.Items.Add("8");
            this.cboDecimal4.Location = new System.Drawing.Point(39, 93);
            this.cboDecimal4.Name = "cboDecimal4";
            this.cboDecimal4.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal4.TabIndex = 12;
            // 
            // cboPrimaryUnit2
            // 
            this.cboPrimaryUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrimaryUnit2.Location = new System.Drawing.Point(90, 45);
            this.cboPrimaryUnit2.Name = "cboPrimaryUnit2";
            this.cboPrimaryUnit2.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit2.TabIndex = 5;
            // 
            // cboDecimal3
            // 
            this.cboDecimal3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDecimal3.Items.Add("0");
            this.cboDecimal3.Items.Add("1");
            this.cboDecimal3.Items.Add("2");
            this.cboDecimal3.Items.Add("3");
            this.cboDecimal3.Items.Add("4");
            this.cboDecimal3.Items.Add("5");
            this.cboDecimal3.Items.Add("6");
            this.cboDecimal3.Items.Add("7");
            this.cboDecimal3.Items.Add("8");
            this.cboDecimal3.Location = new System.Drawing.Point(39, 69);
            this.cboDecimal3.Name = "cboDecimal3";
            this.cboDecimal3.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal3.TabIndex = 8;
            // 
            // cboSecondUnit1
            // 
            this.cboSecondUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSecondUnit1.Location = new System.Drawing.Point(151, 21);
            this.cboSecondUnit1.Name = "cboSecondUnit1";
            this.cboSecondUnit1.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit1.TabIndex = 2;
            // 
            // cboDecimal2
            // 
            this.cboDecimal2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDecimal2.Items.Add("0");
            this.cboDecimal2.Items.Add("1");
            this.cboDecimal2.Items.Add("2");
            this.cboDecimal2.Items.Add("3");
            this.cboDecimal2.Items.Add("4");
            this.cboDecimal2.Items.Add("5");
            this.cboDecimal2.Items.Add("6");
            this.cboDecimal2.Items.Add("7");
            this.cboDecimal2.Items.Add("8");
            this.cboDecimal2.Location = new System.Drawing.Point(39, 45);
            this.cboDecimal2.Name = "cboDecimal2";
            this.cboDecimal2.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal2.TabIndex = 4;
            // 
            // cboPrimaryUnit1
            // 
            this.cboPrimaryUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrimaryUnit1.Location = new System.Drawing.Point(90, 21);
            this.cboPrimaryUnit1.Name = "cboPrimaryUnit1";
            this.cboPrimaryUnit1.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit1.TabIndex = 1;
            // 
            // cboGraduation4
            // 
            this.cboGraduation4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGraduation4.Items.Add("1000");
            this.cboGraduation4.Items.Add("2000");
            this.cboGraduation4.Items.Add("3000");
            this.cboGraduation4.Items.Add("5000");
            this.cboGraduation4.Items.Add("8000");
            this.cboGraduation4.Items.Add("12000");
            this.cboGraduation4.Items.Add("30000");
            this.cboGraduation4.Items.Add("50000");
            this.cboGraduation4.Location = new System.Drawing.Point(129, 208);
            this.cboGraduation4.Name = "cboGraduation4";
            this.cboGraduation4.Size = new System.Drawing.Size(102, 22);
            this.cboGraduation4.TabIndex = 23;
            // 
            // cboGraduation3
            // 
            this.cboGraduation3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGraduation3.Items.Add("1000");
            this.cboGraduation3.Items.Add("2000");
            this.cboGraduation3.Items.Add("3000");
            this.cboGraduation3.Items.Add("5000");
            this.cboGraduation3.Items.Add("8000");
            this.cboGraduation3.Items.Add("12000");
            this.cboGraduation3.Items.Add("30000");
            this.cboGraduation3.Items.Add("50000");
            this.cboGraduation3.Location = new System.Drawing.Point(129, 184);
            this.cboGraduation3.Name = "cboGraduation3";
            this.cboGraduation3.Size = new System.Drawing.Size(102, 22);
            this.cboGraduation3.TabIndex = 21;
            // 
            // cboGraduation2
            // 
            this.cboGraduation2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGraduation2.Items.Add("1000");
            this.cboGraduation2.Items.Add("2000");
            this.cboGraduation2.Items.Add("3000");
            this.cboGraduation2.Items.Add("5000");
            this.cboGraduation2.Items.Add("8000");
            this.cboGraduation2.Items.Add("12000");
            this.cboGraduation2.Items.Add("30000");
            this.cboGraduation2.Items.Add("50000");
            this.cboGraduation2.Location = new System.Drawing.Point(129, 160);
            this.cboGraduation2.Name = "cboGraduation2";
            this.cboGraduation2.Size = new System.Drawing.Size(102, 22);
            this.cboGraduation2.TabIndex = 19;
            // 
            // cboGraduation1
            // 
            this.cboGraduation1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGraduation1.Items.Add("1000");
            this.cboGraduation1.Items.Add("2000");
            this.cboGraduation1.Items.Add("3000");
            this.cboGraduation1.Items.Add("5000");
            this.cboGraduation1.Items.Add("8000");
            this.cboGraduation1.Items.Add("12000");
            this.cboGraduation1.Items.Add("30000");
            this.cboGraduation1.Items.Add("50000");
            this.cboGraduation1.Location = new System.Drawing.Point(129, 135);
            this.cboGraduation1.Name = "cboGraduation1";
            this.cboGraduation1.Size = new System.Drawing.Size(102, 22);
            this.cboGraduation1.TabIndex = 17;
            // 
            // cboDecimal1
            // 
            this.cboDecimal1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDecimal1.Items.Add("0");
            this.cboDecimal1.Items.Add("1");
            this.cboDecimal1.Items.Add("2");
            this.cboDecimal1.Items.Add("3");
            this.cboDecimal1.Items.Add("4");
            this.cboDecimal1.Items.Add("5");
            this.cboDecimal1.Items.Add("6");
            this.cboDecimal1.Items.Add("7");
            this.cboDecimal1.Items.Add("8");
            this.cboDecimal1.Location = new System.Drawing.Point(39, 21);
            this.cboDecimal1.Name = "cboDecimal1";
            this.cboDecimal1.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal1.TabIndex = 0;
            // 
            // lblConversion
            // 
            this.lblConversion.Location = new System.Drawing.Point(38, 119);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(73, 17);
            this.lblConversion.Text = "Conversion";
            // 
            // txtConversion1
            // 
            this.txtConversion1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConversion1.Location = new System.Drawing.Point(37, 136);
            this.txtConversion1.Name = "txtConversion1";
            this.txtConversion1.Size = new System.Drawing.Size(87, 21);
            this.txtConversion1.TabIndex = 16;
            this.txtConversion1.Text = "1";
            // 
            // txtConversion2
            // 
            this.txtConversion2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConversion2.Location = new System.Drawing.Point(37, 160);
            this.txtConversion2.Name = "txtConversion2";
            this.txtConversion2.Size = new System.Drawing.Size(87, 21);
            this.txtConversion2.TabIndex = 18;
            this.txtConversion2.Text = "1";
            // 
            // txtConversion3
            // 
            this.txtConversion3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConversion3.Location = new System.Drawing.Point(37, 184);
            this.txtConversion3.Name = "txtConversion3";
            this.txtConversion3.Size = new System.Drawing.Size(87, 21);
            this.txtConversion3.TabIndex = 20;
            this.txtConversion3.Text = "1";
            // 
            // txtConversion4
            // 
            this.txtConversion4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtConversion4.Location = new System.Drawing.Point(37, 208);
            this.txtConversion4.Name = "txtConversion4";
            this.txtConversion4.Size = new System.Drawing.Size(87, 21);
            this.txtConversion4.TabIndex = 22;
            this.txtConversion4.Text = "1";
            // 
            // DisplayConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.txtConversion4);
            this.Controls.Add(this.txtConversion3);
            this.Controls.Add(this.txtConversion2);
            this.Controls.Add(this.txtConversion1);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkView4);
            this.Controls.Add(this.cboSecondUnit4);
            this.Controls.Add(this.chkView3);
            this.Controls.Add(this.cboSecondUnit3);
            this.Controls.Add(this.chkView2);
            this.Controls.Add(this.cboPrimaryUnit4);
            this.Controls.Add(this.cboSecondUnit2);
            this.Controls.Add(this.cboPrimaryUnit3);
            this.Controls.Add(this.chkView1);
            this.Controls.Add(this.cboDecimal4);
            this.Controls.Add(this.cboPrimaryUnit2);
            this.Controls.Add(this.cboDecimal3);
            this.Controls.Add(this.cboSecondUnit1);
            this.Controls.Add(this.cboDecimal2);
            this.Controls.Add(this.cboPrimaryUnit1);
            this.Controls.Add(this.cboGraduation4);
            this.Controls.Add(this.cboGraduation3);
            this.Controls.Add(this.cboGraduation2);
            this.Controls.Add(this.cboGraduation1);
            this.Controls.Add(this.cboDecimal1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblConversion);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblScaleG4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblScaleG3);
            this.Controls.Add(this.lblScaleF4);
            this.Controls.Add(this.lblScaleG2);
            this.Controls.Add(this.lblScaleF3);
            this.Controls.Add(this.lblScaleG1);
            this.Controls.Add(this.lblScaleF2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblScaleF1);
            this.Controls.Add(this.lblISACName);
            this.Name = "DisplayConfigControl";
            this.Size = new System.Drawing.Size(240, 284);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblISACName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblScaleF1;
        private System.Windows.Forms.Label lblScaleF2;
        private System.Windows.Forms.Label lblScaleF3;
        private System.Windows.Forms.Label lblScaleF4;
        private Zalnolia.Controls.CustomCombo cboDecimal1;
        private Zalnolia.Controls.CustomCombo cboPrimaryUnit1;
        private Zalnolia.Controls.CustomCombo cboSecondUnit1;
        private System.Windows.Forms.CheckBox chkView1;
        private Zalnolia.Controls.CustomCombo cboDecimal2;
        private Zalnolia.Controls.CustomCombo cboPrimaryUnit2;
        private Zalnolia.Controls.CustomCombo cboSecondUnit2;
        private System.Windows.Forms.CheckBox chkView2;
        private Zalnolia.Controls.CustomCombo cboDecimal3;
        private Zalnolia.Controls.CustomCombo cboPrimaryUnit3;
        private Zalnolia.Controls.CustomCombo cboSecondUnit3;
        private System.Windows.Forms.CheckBox chkView3;
        private Zalnolia.Controls.CustomCombo cboDecimal4;
        private Zalnolia.Controls.CustomCombo cboPrimaryUnit4;
        private Zalnolia.Controls.CustomCombo cboSecondUnit4;
        private System.Windows.Forms.CheckBox chkView4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblScaleG1;
        private System.Windows.Forms.Label label11;
        private Zalnolia.Controls.CustomCombo cboGraduation1;
        private System.Windows.Forms.Label lblScaleG2;
        private Zalnolia.Controls.CustomCombo cboGraduation2;
        private System.Windows.Forms.Label lblScaleG3;
        private Zalnolia.Controls.CustomCombo cboGraduation3;
        private System.Windows.Forms.Label lblScaleG4;
        private Zalnolia.Controls.CustomCombo cboGraduation4;
        private Zalnolia.Controls.ImageButtom btnSave;
        private Zalnolia.Controls.ImageButtom btnClose;
        private Zalnolia.Controls.ImageButtom btnFile;
        private System.Windows.Forms.ContextMenu myContextMenu;
        private System.Windows.Forms.MenuItem menuItemStore;
        private System.Windows.Forms.MenuItem menuItemGet;
        private System.Windows.Forms.Label lblConversion;
        private Zalnolia.Controls.NumericTextBoxControl txtConversion1;
        private Zalnolia.Controls.NumericTextBoxControl txtConversion2;
        private Zalnolia.Controls.NumericTextBoxControl txtConversion3;
        private Zalnolia.Controls.NumericTextBoxControl txtConversion4;
    }
}
