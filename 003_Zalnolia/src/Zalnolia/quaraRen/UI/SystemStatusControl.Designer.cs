namespace Zalnolia.quaraRen.UI
{

    partial class  SystemStatusControl 
    {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStatusControl));
            this.mySystemStatusISAC = new Zalnolia.quaraRen.UI.SystemStatusISACControl();
            this.mySystemStatusScale = new Zalnolia.quaraRen.UI.SystemStatusScaleControl();
            this.mySystemStatusLoadCellsGrid = new Zalnolia.quaraRen.UI.SystemStatusLoadcellsControl();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            // 
            // mySystemStatusISAC
            // 
            this.mySystemStatusISAC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mySystemStatusISAC.BackColor = System.Drawing.Color.Gainsboro;
            this.mySystemStatusISAC.Location = new System.Drawing.Point(6, 154);
            this.mySystemStatusISAC.Name = "mySystemStatusISAC";
            this.mySystemStatusISAC.Size = new System.Drawing.Size(220, 70);
            this.mySystemStatusISAC.TabIndex = 2;
            // 
            // mySystemStatusScale
            // 
            this.mySystemStatusScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mySystemStatusScale.BackColor = System.Drawing.Color.Gainsboro;
            this.mySystemStatusScale.Location = new System.Drawing.Point(6, 78);
            this.mySystemStatusScale.Name = "mySystemStatusScale";
            this.mySystemStatusScale.Size = new System.Drawing.Size(220, 70);
            this.mySystemStatusScale.TabIndex = 1;
            // 
            // mySystemStatusLoadCellsGrid
            // 
            this.mySystemStatusLoadCellsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mySystemStatusLoadCellsGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.mySystemStatusLoadCellsGrid.Location = new System.Drawing.Point(6, 3);
            this.mySystemStatusLoadCellsGrid.Name = "mySystemStatusLoadCellsGrid";
            this.mySystemStatusLoadCellsGrid.Size = new System.Drawing.Size(220, 70);
            this.mySystemStatusLoadCellsGrid.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(163, 259);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SystemStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.mySystemStatusISAC);
            this.Controls.Add(this.mySystemStatusScale);
            this.Controls.Add(this.mySystemStatusLoadCellsGrid);
            this.Name = "SystemStatusControl";
            this.Size = new System.Drawing.Size(232, 287);
            this.ResumeLayout(false);

        }
        
		#endregion
        private System.ComponentModel.IContainer components = null;
        private Zalnolia.quaraRen.UI.SystemStatusISACControl mySystemStatusISAC;
        private Zalnolia.quaraRen.UI.SystemStatusLoadcellsControl mySystemStatusLoadCellsGrid;
        private Zalnolia.quaraRen.UI.SystemStatusScaleControl mySystemStatusScale;
        private Zalnolia.Controls.ImageButtom btnClose;
        
    }
}
