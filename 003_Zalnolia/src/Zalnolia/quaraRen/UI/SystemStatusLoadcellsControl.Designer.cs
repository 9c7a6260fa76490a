namespace Zalnolia.quaraRen.UI
{
    partial class  SystemStatusLoadcellsControl 
    {
        #region Windows Form Designer generated code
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
            this.components = new System.ComponentModel.Container();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.gridItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.attributeColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cell1Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cell2Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cell3Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cell4Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // gridItemBindingSource
            // 
            this.gridItemBindingSource.DataSource = typeof(Zalnolia.quaraRen.UI.SystemStatusLoadcellsControl.GridItem);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dataGrid1.DataSource = this.gridItemBindingSource;
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.Gainsboro;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(229, 77);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.Add(this.gridTableStyle);
            // 
            // gridTableStyle
            // 
            this.gridTableStyle.GridColumnStyles.Add(this.attributeColumn);
            this.gridTableStyle.GridColumnStyles.Add(this.cell1Column);
            this.gridTableStyle.GridColumnStyles.Add(this.cell2Column);
            this.gridTableStyle.GridColumnStyles.Add(this.cell3Column);
            this.gridTableStyle.GridColumnStyles.Add(this.cell4Column);
            this.gridTableStyle.MappingName = "GridItem";
            // 
            // attributeColumn
            // 
            this.attributeColumn.HeaderText = "Load cells-Error ";
            this.attributeColumn.MappingName = "Attribute";
            this.attributeColumn.Width = 96;
            // 
            // cell1Column
            // 
            this.cell1Column.HeaderText = "Cell-1";
            this.cell1Column.MappingName = "Cell1";
            this.cell1Column.Width = 38;
            // 
            // cell2Column
            // 
            this.cell2Column.HeaderText = " 2 ";
            this.cell2Column.MappingName = "Cell2";
            this.cell2Column.Width = 24;
            // 
            // cell3Column
            // 
            this.cell3Column.HeaderText = " 3 ";
            this.cell3Column.MappingName = "Cell3";
            this.cell3Column.Width = 24;
            // 
            // cell4Column
            // 
            this.cell4Column.HeaderText = " 4 ";
            this.cell4Column.MappingName = "Cell4";
            this.cell4Column.Width = 24;
            // 
            // SystemStatusLoadcellsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataGrid1);
            this.Name = "SystemStatusLoadcellsControl";
            this.Size = new System.Drawing.Size(229, 77);
            this.ResumeLayout(false);

        }

		#endregion
		#endregion
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGrid dataGrid1;
       
        private System.Windows.Forms.BindingSource gridItemBindingSource;
        private System.Windows.Forms.DataGridTableStyle gridTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn attributeColumn;
        private System.Windows.Forms.DataGridTextBoxColumn cell1Column;
        private System.Windows.Forms.DataGridTextBoxColumn cell2Column;
        private System.Windows.Forms.DataGridTextBoxColumn cell3Column;
        private System.Windows.Forms.DataGridTextBoxColumn cell4Column;
	}
}
