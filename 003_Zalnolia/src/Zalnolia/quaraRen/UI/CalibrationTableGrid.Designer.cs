namespace Zalnolia.quaraRen.UI
{
    partial class CalibrationTableGrid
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

            if (disposing && components != null)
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
            this.myDataGrid = new System.Windows.Forms.DataGrid();
            this.dgStyle = new System.Windows.Forms.DataGridTableStyle();
            this.dgWeightCol = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgOutputCol = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // myBindingSource
            // 
            this.myBindingSource.DataSource = typeof(Zalnolia.quaraRen.UI.CalibrationTableGrid.GridItem);
            // 
            // myDataGrid
            // 
            this.myDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.myDataGrid.DataSource = this.myBindingSource;
            this.myDataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.HeaderBackColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.Location = new System.Drawing.Point(0, 0);
            this.myDataGrid.Name = "myDataGrid";
            this.myDataGrid.RowHeadersVisible = false;
            this.myDataGrid.Size = new System.Drawing.Size(218, 96);
            this.myDataGrid.TabIndex = 0;
            this.myDataGrid.TableStyles.Add(this.dgStyle);
            // 
            // dgStyle
            // 
            this.dgStyle.GridColumnStyles.Add(this.dgWeightCol);
            this.dgStyle.GridColumnStyles.Add(this.dgOutputCol);
            this.dgStyle.MappingName = "GridItem";
            // 
            // dgWeightCol
            // 
            this.dgWeightCol.HeaderText = "Weight";
            this.dgWeightCol.MappingName = "Weight";
            this.dgWeightCol.Width = 90;
            // 
            // dgOutputCol
            // 
            this.dgOutputCol.HeaderText = "Output";
            this.dgOutputCol.MappingName = "Output";
            this.dgOutputCol.Width = 90;
            // 
            // CalibrationTableGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myDataGrid);
            this.Name = "CalibrationTableGrid";
            this.Size = new System.Drawing.Size(218, 99);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGrid myDataGrid;
        private System.Windows.Forms.BindingSource myBindingSource;
        private System.Windows.Forms.DataGridTextBoxColumn dgWeightCol;
        private System.Windows.Forms.DataGridTextBoxColumn dgOutputCol;
        private System.Windows.Forms.DataGridTableStyle dgStyle;

    }
}
