/*
 * Read-only grid with one row per attribute and one cell for each of four scales. Rows are
 * GridItem objects kept in a plain list behind a BindingSource, and each Add appends a row and
 * then resets the bindings so the DataGrid shows it. The designer binds the grid and its columns
 * to GridItem through mapping names. Init then points the BindingSource at the actual list. On
 * platforms other than Windows CE, Init also hides the caption and row headers and makes every
 * column read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public class SystemStatusScaleControl : UserControl
    {
        /// <summary>
        /// Backing list for the grid; List&lt;T&gt; raises no change notifications, which is why
        /// each Add calls ResetBindings.
        /// </summary>
        List<GridItem> m_lstItems = new List<GridItem>();

        public SystemStatusScaleControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the binding source, grid and
            // columns used here.
            Init();
        }

        private void Init()
        {
            // Replaces the designer's typeof(GridItem) data source, which gave the binding an
            // empty list shaped like GridItem, with the live list.
            myBindingSource.DataSource = m_lstItems;

            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                //Set to visible property for desktop.

                //Hide caption.
                PropertyInfo pi;
                // These properties are looked up by name through reflection at run time, and only
                // on platforms other than Windows CE.
                Type type = myDataGrid.GetType();
                pi = type.GetProperty("CaptionVisible");
                pi.SetValue(myDataGrid, false, null);

                //Hide row header.
                type = myGridTableStyle.GetType();
                pi = type.GetProperty("RowHeadersVisible");
                pi.SetValue(myGridTableStyle, false, null);

                // Keeps the control's font family but sets the grid to 8.75 points on the desktop.
                myDataGrid.Font = new Font(Font.Name, 8.75F, FontStyle.Regular);

                //Disable editation.
               type = attributeColumn.GetType();
               pi = type.GetProperty("ReadOnly");
               pi.SetValue(attributeColumn, true, null);


                type = scale1Column.GetType();
                pi = type.GetProperty("ReadOnly");
                pi.SetValue(scale1Column, true, null);

                type = scale2Column.GetType();
                pi = type.GetProperty("ReadOnly");
                pi.SetValue(scale2Column, true, null);

                type = scale3Column.GetType();
                pi = type.GetProperty("ReadOnly");
                pi.SetValue(scale3Column, true, null);

                type = scale4Column.GetType();
                pi = type.GetProperty("ReadOnly");
                pi.SetValue(scale4Column, true, null);
            }
        }

        public void Add(string att, string scale1, string scale2, string scale3, string scale4)
        {
            GridItem gridItem = new GridItem(att, scale1, scale2, scale3, scale4);
            m_lstItems.Add(gridItem);
            // Passing false means only the data changed, not the columns, so the grid re-reads the
            // list, new row included.
            myBindingSource.ResetBindings(false);
        }
        /// <summary>
        /// Shows a check mark for true and an empty cell for false, as built by the GridItem bool
        /// constructor.
        /// </summary>
        public void Add(string att, bool scale1, bool scale2, bool scale3, bool scale4)
        {
            GridItem gridItem = new GridItem(att, scale1, scale2, scale3, scale4);
            m_lstItems.Add(gridItem);
            myBindingSource.ResetBindings(false);
        }
        #region Generated code
        /// <summary>
        /// Created in InitializeComponent with the BindingSource added to it, and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGrid myDataGrid;
        private System.Windows.Forms.BindingSource myBindingSource;
        private System.Windows.Forms.DataGridTableStyle myGridTableStyle;
        /// <summary>
        /// Column styles find their GridItem properties through their MappingName strings, so
        /// renaming a property leaves its column unbound.
        /// </summary>
        private System.Windows.Forms.DataGridTextBoxColumn attributeColumn;
        private System.Windows.Forms.DataGridTextBoxColumn scale1Column;
        private System.Windows.Forms.DataGridTextBoxColumn scale2Column;
        private System.Windows.Forms.DataGridTextBoxColumn scale3Column;
        private System.Windows.Forms.DataGridTextBoxColumn scale4Column;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container(); ;
            this.myBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myDataGrid = new System.Windows.Forms.DataGrid();
            this.myGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.attributeColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scale1Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scale2Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scale3Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scale4Column = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // myBindingSource
            // 
            this.myBindingSource.DataSource = typeof(Zalnolia.quaraRen.UI.SystemStatusScaleControl.GridItem);
            // 
            // myDataGrid
            // 
            this.myDataGrid.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.DataSource = this.myBindingSource;
            this.myDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDataGrid.HeaderBackColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.Location = new System.Drawing.Point(0, 0);
            this.myDataGrid.Name = "myDataGrid";
            this.myDataGrid.RowHeadersVisible = false;
            this.myDataGrid.Size = new System.Drawing.Size(229, 77);
            this.myDataGrid.TabIndex = 0;
            this.myDataGrid.TableStyles.Add(this.myGridTableStyle);
            // 
            // myGridTableStyle
            // 
            this.myGridTableStyle.GridColumnStyles.Add(this.attributeColumn);
            this.myGridTableStyle.GridColumnStyles.Add(this.scale1Column);
            this.myGridTableStyle.GridColumnStyles.Add(this.scale2Column);
            this.myGridTableStyle.GridColumnStyles.Add(this.scale3Column);
            this.myGridTableStyle.GridColumnStyles.Add(this.scale4Column);
            this.myGridTableStyle.MappingName = "GridItem";
            // 
            // attributeColumn
            // 
            this.attributeColumn.HeaderText = "Scales-Error";
            this.attributeColumn.MappingName = "Attribute";
            this.attributeColumn.Width = 84;
            // 
            // scale1Column
            // 
            this.scale1Column.HeaderText = "Scale-1";
            this.scale1Column.MappingName = "Scale1";
            this.scale1Column.Width = 46;
            // 
            // scale2Column
            // 
            this.scale2Column.HeaderText = " 2 ";
            this.scale2Column.MappingName = "Scale2";
            this.scale2Column.Width = 24;
            // 
            // scale3Column
            // 
            this.scale3Column.HeaderText = " 3 ";
            this.scale3Column.MappingName = "Scale3";
            this.scale3Column.Width = 24;
            // 
            // scale4Column
            // 
            this.scale4Column.HeaderText = " 4 ";
            this.scale4Column.MappingName = "Scale4";
            this.scale4Column.Width = 24;
            // 
            // SystemStatusScaleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myDataGrid);
            this.Name = "SystemStatusScaleControl";
            this.Size = new System.Drawing.Size(229, 77);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One grid row. The table style's MappingName "GridItem" and the column MappingNames
        /// Attribute and Scale1 to Scale4 point to this class and its properties by name.
        /// </summary>
        public class GridItem
        {
            private string m_sAttribute;
            private string m_sScale1;
            private string m_sScale2;
            private string m_sScale3;
            private string m_sScale4;
            public GridItem(string sAttribute, string sScale1, string sScale2, string sScale3, string sScale4)
            {
                m_sAttribute = sAttribute;
                m_sScale1 = sScale1;
                m_sScale2 = sScale2;
                m_sScale3 = sScale3;
                m_sScale4 = sScale4;
            }

            public GridItem(string sAttribute, bool bScale1, bool bScale2, bool bScale3, bool bScale4)
            {
                m_sAttribute = sAttribute;

                // Scale1's mark has more leading spaces than the others, to match its wider
                // column: 46 pixels against 24 for columns 2 to 4.
                if (bScale1)
                {
                    m_sScale1 = "   √";
                }
                else
                {
                    m_sScale1 = "";
                }

                if (bScale2)
                {
                    m_sScale2 = " √";
                }
                else
                {
                    m_sScale2 = "";
                }

                if (bScale3)
                {
                    m_sScale3 = " √";
                }
                else
                {
                    m_sScale3 = "";
                }
                if (bScale4)
                {
                    m_sScale4 = " √";
                }
                else
                {
                    m_sScale4 = "";
                }
            }

            public string Attribute
            {
                get
                {
                    return m_sAttribute;
                }
                set
                {
                    m_sAttribute = value;
                }
            }

            public string Scale1
            {
                get
                {
                    return m_sScale1;
                }
                set
                {
                    m_sScale1 = value;
                }
            }
            public string Scale2
            {
                get
                {
                    return m_sScale2;
                }
                set
                {
                    m_sScale2 = value;
                }
            }

            public string Scale3
            {
                get
                {
                    return m_sScale3;
                }
                set
                {
                    m_sScale3 = value;
                }
            }
            public string Scale4
            {
                get
                {
                    return m_sScale4;
                }
                set
                {
                    m_sScale4 = value;
                }
            }
        }
    }
}
