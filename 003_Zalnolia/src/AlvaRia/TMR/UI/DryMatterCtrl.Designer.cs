namespace AlvaRia.TMR.UI
{
    partial class DryMatterCtrl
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
            this.components = new System.ComponentModel.Container();
            this.myBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdPens = new System.Windows.Forms.DataGrid();
            this.styleGrid = new System.Windows.Forms.DataGridTableStyle();
            this.colName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colDryMatter = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colDryMatterFed = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            // 
            // myBindingSource
            // 
            this.myBindingSource.DataSource = typeof(AlvaRia.TMR.Data.IngredientConfig);
            // 
            // grdPens
            // 
            this.grdPens.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPens.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.grdPens.DataSource = this.myBindingSource;
            this.grdPens.Location = new System.Drawing.Point(3, 3);
            this.grdPens.Name = "grdPens";
            this.grdPens.RowHeadersVisible = false;
            this.grdPens.Size = new System.Drawing.Size(314, 172);
            this.grdPens.TabIndex = 1;
            this.grdPens.TableStyles.Add(this.styleGrid);
            this.grdPens.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdPens_MouseUp);
            // 
            // styleGrid
            // 
            this.styleGrid.GridColumnStyles.Add(this.colName);
            this.styleGrid.GridColumnStyles.Add(this.colDryMatter);
            this.styleGrid.GridColumnStyles.Add(this.colDryMatterFed);
            this.styleGrid.MappingName = "IngredientConfig";
            // 
            // colName
            // 
            this.colName.HeaderText = "Ingredient Name";
            this.colName.MappingName = "Name";
            this.colName.Width = 130;
            // 
            // colDryMatter
            // 
            this.colDryMatter.HeaderText = "Dry Matter";
            this.colDryMatter.MappingName = "DryMatter";
            this.colDryMatter.Width = 72;
            // 
            // colDryMatterFed
            // 
            this.colDryMatterFed.HeaderText = "Dry Matter Fed";
            this.colDryMatterFed.MappingName = "ActualDryMatter";
            this.colDryMatterFed.Width = 90;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Silver;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = null;
            this.btnClose.Location = new System.Drawing.Point(248, 178);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(69, 24);
            this.btnClose.TabIndex = 11;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DryMatterCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grdPens);
            this.Name = "DryMatterCtrl";
            this.Size = new System.Drawing.Size(320, 205);
            this.ResumeLayout(false);

        }

        #endregion

    
        private System.Windows.Forms.DataGrid grdPens;
        private System.Windows.Forms.DataGridTableStyle styleGrid;
        private System.Windows.Forms.BindingSource myBindingSource;
        private System.Windows.Forms.DataGridTextBoxColumn colName;
        private System.Windows.Forms.DataGridTextBoxColumn colDryMatter;
        private System.Windows.Forms.DataGridTextBoxColumn colDryMatterFed;
        private Zalnolia.Controls.ImageButtom btnClose;
        private System.Windows.Forms.DataGrid.HitTestInfo m_HitTest;
    }
}
