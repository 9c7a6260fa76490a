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
      this.btnDown = new Zalnolia.Controls.ImageButtom();
      this.btnUp = new Zalnolia.Controls.ImageButtom();
      this.btnChange = new Zalnolia.Controls.ImageButtom();
      this.btnClose = new Zalnolia.Controls.ImageButtom();
      this.SuspendLayout();
      // 
      // myBindingSource
      // 
      this.myBindingSource.DataSource = typeof(AlvaRia.TMR.Data.IngredientConfig);
      // 
      // grdPens
      // 
      this.grdPens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.grdPens.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.grdPens.DataSource = this.myBindingSource;
      this.grdPens.Location = new System.Drawing.Point(3, 3);
      this.grdPens.Name = "grdPens";
      this.grdPens.RowHeadersVisible = false;
      this.grdPens.Size = new System.Drawing.Size(234, 203);
      this.grdPens.TabIndex = 1;
      this.grdPens.TableStyles.Add(this.styleGrid);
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
      this.colName.Width = 100;
      // 
      // colDryMatter
      // 
      this.colDryMatter.HeaderText = "DM";
      this.colDryMatter.MappingName = "DryMatter";
      this.colDryMatter.Width = 49;
      // 
      // colDryMatterFed
      // 
      this.colDryMatterFed.HeaderText = "DM Fed";
      this.colDryMatterFed.MappingName = "ActualDryMatter";
      this.colDryMatterFed.Width = 62;
      // 
      // btnDown
      // 
      this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDown.BackColor = System.Drawing.Color.Silver;
      this.btnDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.btnDown.HoverColor = System.Drawing.Color.DarkOrange;
      this.btnDown.Image = null;
      this.btnDown.Location = new System.Drawing.Point(82, 213);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(76, 44);
      this.btnDown.TabIndex = 13;
      this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
      // 
      // btnUp
      // 
      this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUp.BackColor = System.Drawing.Color.Silver;
      this.btnUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.btnUp.HoverColor = System.Drawing.Color.DarkOrange;
      this.btnUp.Image = null;
      this.btnUp.Location = new System.Drawing.Point(3, 213);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(76, 44);
      this.btnUp.TabIndex = 12;
      this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
      // 
      // btnChange
      // 
      this.btnChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnChange.BackColor = System.Drawing.Color.Silver;
      this.btnChange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.btnChange.HoverColor = System.Drawing.Color.DarkOrange;
      this.btnChange.Image = null;
      this.btnChange.Location = new System.Drawing.Point(161, 213);
      this.btnChange.Name = "btnChange";
      this.btnChange.Size = new System.Drawing.Size(76, 44);
      this.btnChange.TabIndex = 11;
      this.btnChange.Text = "Change";
      this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnClose.BackColor = System.Drawing.Color.Silver;
      this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
      this.btnClose.Location = new System.Drawing.Point(3, 213);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(76, 44);
      this.btnClose.TabIndex = 14;
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // DryMatterCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Gainsboro;
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnUp);
      this.Controls.Add(this.btnChange);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.grdPens);
      this.Name = "DryMatterCtrl";
      this.Size = new System.Drawing.Size(240, 265);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGrid grdPens;
    private System.Windows.Forms.DataGridTableStyle styleGrid;
    private System.Windows.Forms.BindingSource myBindingSource;
    private System.Windows.Forms.DataGridTextBoxColumn colName;
    private System.Windows.Forms.DataGridTextBoxColumn colDryMatter;
    private System.Windows.Forms.DataGridTextBoxColumn colDryMatterFed;
    private Zalnolia.Controls.ImageButtom btnDown;
    private Zalnolia.Controls.ImageButtom btnUp;
    private Zalnolia.Controls.ImageButtom btnChange;
    private Zalnolia.Controls.ImageButtom btnClose;
  }
}
