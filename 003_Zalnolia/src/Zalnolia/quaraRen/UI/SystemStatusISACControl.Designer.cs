using System;
using System.Collections.Generic;

namespace Zalnolia.quaraRen.UI
{
    partial class  SystemStatusISACControl 
    {
        #region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.myGridItem = new System.Windows.Forms.BindingSource(this.components);
            this.myTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.myCheckStyle = new System.Windows.Forms.DataGridBoolColumn();
            this.myColStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGrid1.BeginInit();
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
            this.myGridItem.DataSource = typeof(Zalnolia.quaraRen.UI.SystemStatusISACControl.GridItem);
            // 
            // myTableStyle
            // 
            this.myTableStyle.AlternatingBackColor = System.Drawing.Color.Plum;
            this.myTableStyle.GridColumnStyles.Add(this.myCheckStyle);
            this.myTableStyle.GridColumnStyles.Add(this.myColStyle);
            this.myTableStyle.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.myTableStyle.MappingName = "GridItem";
            // 
            // myCheckStyle
            // 
            this.myCheckStyle.FalseValue = false;
            this.myCheckStyle.HeaderText = "ISAC Module Error";
            this.myCheckStyle.MappingName = "IsSetCell1";
            this.myCheckStyle.Width = 115;
            this.myCheckStyle.TrueValue = true;
            this.myCheckStyle.NullValue = ((byte)(2));
            // 
            // myColStyle
            // 
            this.myColStyle.MappingName = "Attribute";
            this.myColStyle.Width = 100;
            // 
            // SystemStatusISACControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataGrid1);
            this.Name = "SystemStatusISACControl";
            this.Size = new System.Drawing.Size(150, 76);
            this.dataGrid1.EndInit();
            this.ResumeLayout(false);

        }

		#endregion
		#endregion
        private System.Windows.Forms.DataGrid dataGrid1;
        private List<GridItem> m_lstItem = new List<GridItem>();
        private System.Windows.Forms.BindingSource myGridItem;
        private System.Windows.Forms.DataGridTableStyle myTableStyle;
        private System.Windows.Forms.DataGridBoolColumn myCheckStyle;
        private System.Windows.Forms.DataGridTextBoxColumn myColStyle;
        public class GridItem
        {
            private string m_sAttribute = String.Empty;
            private System.Boolean m_sCell1 = false;

            public GridItem(string sAttribute, bool cell1)
            {
                m_sAttribute = sAttribute;
                m_sCell1 = cell1;
            }
            public string Attribute
            {
                get { return m_sAttribute; }
                set { m_sAttribute = value; }
            }
            public System.Boolean IsSetCell1
            {
                get { return m_sCell1; }
                set { m_sCell1 = value; }
            }


        }
	}
}
