namespace Zalnolia.quaraRen.UI
{
    partial class  SystemStatusScaleControl 
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.myGridItem = new System.Windows.Forms.BindingSource(this.components);
            this.myTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.myStyle1 = new System.Windows.Forms.DataGridBoolColumn();
            this.myStyle2 = new System.Windows.Forms.DataGridBoolColumn();
            this.myStyle3 = new System.Windows.Forms.DataGridBoolColumn();
            this.myStyle4 = new System.Windows.Forms.DataGridBoolColumn();
            this.myColStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowSorting = false;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dataGrid1.DataSource = this.myGridItem;
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.ForeColor = System.Drawing.Color.Black;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.Gainsboro;
            this.dataGrid1.HeaderForeColor = System.Drawing.Color.Black;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(150, 76);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.Add(this.myTableStyle);
            // 
            // myGridItem
            // 
            this.myGridItem.DataSource = typeof(Zalnolia.quaraRen.UI.SystemStatusScaleControl.GridItem);
            // 
            // myTableStyle
            // 
            this.myTableStyle.AlternatingBackColor = System.Drawing.Color.Plum;
            this.myTableStyle.GridColumnStyles.Add(this.myStyle1);
            this.myTableStyle.GridColumnStyles.Add(this.myStyle2);
            this.myTableStyle.GridColumnStyles.Add(this.myStyle3);
            this.myTableStyle.GridColumnStyles.Add(this.myStyle4);
            this.myTableStyle.GridColumnStyles.Add(this.myColStyle);
            this.myTableStyle.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.myTableStyle.MappingName = "GridItem";
            // 
            // myStyle1
            // 
            this.myStyle1.FalseValue = ((byte)(0));
            this.myStyle1.HeaderText = "Load cells Err";
            this.myStyle1.MappingName = "IsSetCell1";
            this.myStyle1.Width = 50;
            this.myStyle1.TrueValue = ((byte)(1));
            this.myStyle1.NullValue = ((byte)(2));
            // 
            // myStyle2
            // 
            this.myStyle2.FalseValue = ((byte)(0));
            this.myStyle2.HeaderText = "Zero Status";
            this.myStyle2.MappingName = "IsSetCell2";
            this.myStyle2.Width = 30;
            this.myStyle2.TrueValue = ((byte)(1));
            this.myStyle2.NullValue = ((byte)(2));
            // 
            // myStyle3
            // 
            this.myStyle3.FalseValue = ((byte)(0));
            this.myStyle3.HeaderText = "Scale Boundry Err";
            this.myStyle3.MappingName = "IsSetCell3";
            this.myStyle3.Width = 50;
            this.myStyle3.TrueValue = ((byte)(1));
            this.myStyle3.NullValue = ((byte)(2));
            // 
            // myStyle4
            // 
            this.myStyle4.FalseValue = ((byte)(0));
            this.myStyle4.HeaderText = "Is Scale Ready";
            this.myStyle4.MappingName = "IsSetCell4";
            this.myStyle4.Width = 50;
            this.myStyle4.TrueValue = ((byte)(1));
            this.myStyle4.NullValue = ((byte)(2));
            // 
            // myColStyle
            // 
            this.myColStyle.MappingName = "Attribute";
            this.myColStyle.Width = 90;
            // 
            // SystemStatusScaleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataGrid1);
            this.Name = "SystemStatusScaleControl";
            this.Size = new System.Drawing.Size(150, 76);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.BindingSource myGridItem;
        private System.Windows.Forms.DataGridTableStyle myTableStyle;
        private System.Windows.Forms.DataGridBoolColumn myStyle1;
        private System.Windows.Forms.DataGridBoolColumn myStyle2;
        private System.Windows.Forms.DataGridBoolColumn myStyle3;
        private System.Windows.Forms.DataGridBoolColumn myStyle4;
        private System.Windows.Forms.DataGridTextBoxColumn myColStyle;
    }
}
