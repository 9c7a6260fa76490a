namespace Zalnolia.quaraRen.UI
{
    partial class ScaleConfigControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleConfigControl));
            this.tabScaleConfig = new System.Windows.Forms.TabControl();
            this.pgeDefinition = new System.Windows.Forms.TabPage();
            this.myScaleDefinitionControl = new ScaleDefinitionControl();
            this.pgeZero = new System.Windows.Forms.TabPage();
            this.myZeroScaleConfigControl = new ZeroScaleConfigControl();
            this.myContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemStore = new System.Windows.Forms.MenuItem();
            this.menuItemGet = new System.Windows.Forms.MenuItem();
            this.btnFile = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.btnSave = new Zalnolia.Controls.ImageButtom();
            this.btnCancel = new Zalnolia.Controls.ImageButtom();
            this.tabScaleConfig.SuspendLayout();
            this.pgeDefinition.SuspendLayout();
            this.pgeZero.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabScaleConfig
            // 
            this.tabScaleConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabScaleConfig.Controls.Add(this.pgeDefinition);
            this.tabScaleConfig.Controls.Add(this.pgeZero);
            this.tabScaleConfig.Dock = System.Windows.Forms.DockStyle.None;
            this.tabScaleConfig.Location = new System.Drawing.Point(0, 0);
            this.tabScaleConfig.Name = "tabScaleConfig";
            this.tabScaleConfig.SelectedIndex = 0;
            this.tabScaleConfig.Size = new System.Drawing.Size(240, 236);
            this.tabScaleConfig.TabIndex = 0;
            // 
            // pgeDefinition
            // 
            this.pgeDefinition.Controls.Add(this.myScaleDefinitionControl);
            this.pgeDefinition.Location = new System.Drawing.Point(0, 0);
            this.pgeDefinition.Name = "pgeDefinition";
            this.pgeDefinition.Size = new System.Drawing.Size(240, 213);
            this.pgeDefinition.Text = "Definition";
            // 
            // myScaleDefinitionControl
            // 
            this.myScaleDefinitionControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myScaleDefinitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myScaleDefinitionControl.Location = new System.Drawing.Point(0, 0);
            this.myScaleDefinitionControl.Name = "myScaleDefinitionControl";
            this.myScaleDefinitionControl.Size = new System.Drawing.Size(240, 213);
            this.myScaleDefinitionControl.TabIndex = 0;
            // 
            // pgeZero
            // 
            this.pgeZero.Controls.Add(this.myZeroScaleConfigControl);
            this.pgeZero.Location = new System.Drawing.Point(0, 0);
            this.pgeZero.Name = "pgeZero";
            this.pgeZero.Size = new System.Drawing.Size(232, 210);
            this.pgeZero.Text = "Zero";
            // 
            // myZeroScaleConfigControl
            // 
            this.myZeroScaleConfigControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myZeroScaleConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myZeroScaleConfigControl.Location = new System.Drawing.Point(0, 0);
            this.myZeroScaleConfigControl.Name = "myZeroScaleConfigControl";
            this.myZeroScaleConfigControl.Size = new System.Drawing.Size(232, 210);
            this.myZeroScaleConfigControl.TabIndex = 0;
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
            this.btnFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFile.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
            this.btnFile.Location = new System.Drawing.Point(0, 261);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 25);
            this.btnFile.TabIndex = 1;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(178, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 29;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(111, 261);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 25);
            this.btnSave.TabIndex = 28;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(111, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 25);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ScaleConfigControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabScaleConfig);
            this.Controls.Add(this.btnCancel);
            this.Name = "ScaleConfigControl";
            this.Size = new System.Drawing.Size(240, 291);
            this.tabScaleConfig.ResumeLayout(false);
            this.pgeDefinition.ResumeLayout(false);
            this.pgeZero.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabScaleConfig;
        private System.Windows.Forms.TabPage pgeDefinition;
        private System.Windows.Forms.TabPage pgeZero;
        private Zalnolia.Controls.ImageButtom btnCancel;
        private Zalnolia.Controls.ImageButtom btnSave;
        private ScaleDefinitionControl myScaleDefinitionControl;
        private ZeroScaleConfigControl myZeroScaleConfigControl;
        private Zalnolia.Controls.ImageButtom btnClose;
        private Zalnolia.Controls.ImageButtom btnFile;
        private System.Windows.Forms.ContextMenu myContextMenu;
        private System.Windows.Forms.MenuItem menuItemStore;
        private System.Windows.Forms.MenuItem menuItemGet;
    }
}
