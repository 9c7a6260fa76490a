namespace Zalnolia.quaraRen.UI
{
    partial class LoadCellGridControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdStyle = new System.Windows.Forms.DataGridTableStyle();
            this.colCell = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colCapacity = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colmV = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colPGA = new System.Windows.Forms.DataGridTextBoxColumn();
            this.myBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myDataGrid = new System.Windows.Forms.DataGrid();
            this.SuspendLayout();
            // 
            // grdStyle
            // 
            this.grdStyle.GridColumnStyles.Add(this.colCell);
            this.grdStyle.GridColumnStyles.Add(this.colCapacity);
            this.grdStyle.GridColumnStyles.Add(this.colmV);
            this.grdStyle.GridColumnStyles.Add(this.colPGA);
            this.grdStyle.MappingName = "GridItem";
            // 
            // colCell
            // 
            this.colCell.HeaderText = "Cell";
            this.colCell.MappingName = "Cell";
            this.colCell.Width = 32;
            // 
            // colCapacity
            // 
            this.colCapacity.HeaderText = "Capacity";
            this.colCapacity.MappingName = "Capacity";
            this.colCapacity.Width = 80;
            // 
            // colmV
            // 
            this.colmV.HeaderText = "mV/V";
            this.colmV.MappingName = "mV";
            this.colmV.Width = 55;
            // 
            // colPGA
            // 
            this.colPGA.HeaderText = "PGA Gain";
            this.colPGA.MappingName = "PGAGain";
            this.colPGA.Width = 60;
            // 
            // myBindingSource
            // 
            this.myBindingSource.AllowNew = false;
            this.myBindingSource.DataSource = typeof(Zalnolia.quaraRen.UI.LoadCellGridControl.GridItem);
            // 
            // myDataGrid
            // 
            this.myDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.myDataGrid.DataSource = this.myBindingSource;
            this.myDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDataGrid.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular);
            this.myDataGrid.Location = new System.Drawing.Point(0, 0);
            this.myDataGrid.Name = "myDataGrid";
            this.myDataGrid.RowHeadersVisible = false;
            this.myDataGrid.Size = new System.Drawing.Size(252, 118);
            this.myDataGrid.TabIndex = 0;
            this.myDataGrid.TableStyles.Add(this.grdStyle);
            // 
            // LoadCellGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.myDataGrid);
            this.Name = "LoadCellGridControl";
            this.Size = new System.Drawing.Size(252, 118);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource myBindingSource;
        private System.Windows.Forms.DataGridTableStyle grdStyle;
        private System.Windows.Forms.DataGridTextBoxColumn colCell;
        private System.Windows.Forms.DataGridTextBoxColumn colCapacity;
        private System.Windows.Forms.DataGridTextBoxColumn colmV;
        private System.Windows.Forms.DataGridTextBoxColumn colPGA;
        private System.Windows.Forms.DataGrid myDataGrid;
    }
}
