/*
 * Two grid controls list status rows as text, with a check mark where a flag is set: one has an
 * attribute column and four per-scale columns, the other an attribute and one value column. Each
 * control keeps a List of its GridItem as the binding source's data, so the DataGrid shows
 * whatever that list holds. Add appends a row and resets the bindings so the grid re-reads the
 * list. Columns find their data through MappingName, which must equal a GridItem property name,
 * and the table style's MappingName "GridItem" ties the style to the row type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    #region Scale

    /// <summary>
    /// Summary description for SystemStatusControl.
    /// </summary>
    public class SystemStatusScaleControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One row of the scale grid. The property names Attribute and Scale1 to Scale4 are the
        /// columns' MappingName values, so renaming a property empties its column.
        /// </summary>
        public class GridItem
        {
            string m_sAttribute;
            string m_sScale1;
            string m_sScale2;
            string m_sScale3;
            string m_sScale4;
            public GridItem(string sAttribute, string sScale1, string sScale2, string sScale3, string sScale4)
            {
                m_sAttribute = sAttribute;
                m_sScale1 = sScale1;
                m_sScale2 = sScale2;
                m_sScale3 = sScale3;
                m_sScale4 = sScale4;
            }
            /// <summary>
            /// Each flag becomes a check mark string when true and an empty string when false.
            /// Scale1 gets more leading spaces than the others; its column is 46 wide against 24
            /// for the rest. For example, (att, true, false, false, true) gives Scale1 "   √",
            /// Scale2 "", Scale3 "" and Scale4 " √".
            /// </summary>
            public GridItem(string sAttribute, bool bScale1, bool bScale2, bool bScale3, bool bScale4)
            {
                m_sAttribute = sAttribute;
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
                get {return m_sAttribute;}
                set {m_sAttribute = value;}
            }
            public string Scale1
            {
                get {return m_sScale1;}
                set {m_sScale1 = value;}
            }
            public string Scale2
            {
                get {return m_sScale2;}
                set {m_sScale2 = value;}
            }
            public string Scale3
            {
                get {return m_sScale3;}
                set {m_sScale3 = value;}
            }
            public string Scale4
            {
                get { return m_sScale4; }
                set { m_sScale4 = value; }
            }

            }

        private System.ComponentModel.IContainer components;
        private DataGrid myDataGrid;
        private BindingSource myBindingSource;
        /// <summary>
        /// Holds the rows shown in the grid. Rows are added only through Add, which appends in
        /// order, so rows appear in the order they were added.
        /// </summary>
        private List<GridItem> m_lstItems = new List<GridItem>();
        private DataGridTableStyle myGridTableStyle;
        private DataGridTextBoxColumn attributeColumn;
        private DataGridTextBoxColumn scale1Column;
        private DataGridTextBoxColumn scale2Column;
        private DataGridTextBoxColumn scale3Column;
        private DataGridTextBoxColumn scale4Column;

        public SystemStatusScaleControl()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses the binding source, grid, table
        /// style and columns created there.
        /// </summary>
        private void Init()

        {
            // Replaces the design-time type set in InitializeComponent with the live list, so the
            // grid binds to actual rows.
            myBindingSource.DataSource = m_lstItems;
            // Caption, row headers and read-only columns are set only when the platform is not
            // WinCE. Each property is looked up by name at run time and then set through
            // PropertyInfo.SetValue.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo info =  myDataGrid.GetType().GetProperty("CaptionVisible");
                info.SetValue(myDataGrid, false, null);
                info = myGridTableStyle.GetType().GetProperty("RowHeadersVisible");
                info.SetValue(myGridTableStyle,false,null);
                // The font keeps the control's font family but is set to 8.75 points, regular.
                myDataGrid.Font = new Font(Font.Name, Convert.ToSingle(8.75), FontStyle.Regular);
                info = attributeColumn.GetType().GetProperty("ReadOnly");
                info.SetValue(attributeColumn,true,null);
                info = scale1Column.GetType().GetProperty("ReadOnly");
                info.SetValue(scale1Column,true,null);
                info = scale2Column.GetType().GetProperty("ReadOnly");
                info.SetValue(scale2Column,true,null);
                info = scale3Column.GetType().GetProperty("ReadOnly");
                info.SetValue(scale3Column,true,null);
                info = scale4Column.GetType().GetProperty("ReadOnly");
                info.SetValue(scale4Column, true, null);
            }

        }

        /// <summary>
        /// Stores the four strings unchanged, so callers choose the exact cell text.
        /// </summary>
        public void Add(string att, string scale1, string scale2, string scale3, string scale4)
        {
            GridItem item = new GridItem(att, scale1, scale2, scale3, scale4);
            m_lstItems.Add(item);
            // ResetBindings(false) makes the bound grid re-read the list's values; false tells it
            // the row schema is unchanged.
            myBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Same as the string overload, but each flag becomes a check mark or an empty cell through
        /// the bool constructor.
        /// </summary>
        public void Add(string att, bool scale1, bool scale2, bool scale3, bool scale4)
        {
            GridItem item = new GridItem(att, scale1, scale2, scale3, scale4);
            m_lstItems.Add(item);
            myBindingSource.ResetBindings(false);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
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
            this.myBindingSource.DataSource = typeof(SystemStatusScaleControl.GridItem);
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
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myDataGrid);
            this.Name = "SystemStatusScaleControl";
            this.Size = new System.Drawing.Size(229, 77);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion

    #region ISAC

    /// <summary>
    /// Summary description for SystemStatusControl.
    /// </summary>
    public class SystemStatusISACControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One row of the ISAC grid. The column MappingName values "Atrribute" and "Value" must
        /// match these property names exactly as spelled.
        /// </summary>
        public class GridItem
        {
            string m_sAttribute;
            string m_sValue;
            public string Atrribute
            {
                get { return m_sAttribute; }
                set { m_sAttribute = value; }
            }
            public string Value
            {
                get { return m_sValue; }
                set { m_sValue = value; }
            }
            /// <summary>
            /// The attribute is stored in both branches; only the value differs, "  √" when the
            /// flag is true and an empty string when false.
            /// </summary>
            public GridItem(string att, bool value)
            {
                if (value)
                {
                    m_sAttribute = att;
                    m_sValue = "  √";
                }
                else
                {
                    m_sAttribute = att;
                    m_sValue = "";
                }
            }

        }

        private IContainer components;
        private DataGrid myDataGrid;
        private BindingSource gridItemBindingSource;
        private List<GridItem> m_lstItems = new List<GridItem>();
        private DataGridTableStyle gridTableStyle;
        private DataGridTextBoxColumn atrributeColumn;
        private DataGridTextBoxColumn valueColumn;

        public SystemStatusISACControl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()

        {
            // Rebinds the source from the design-time type to the row list, as in the scale grid.
            gridItemBindingSource.DataSource = m_lstItems;
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo info = myDataGrid.GetType().GetProperty("CaptionVisible");
                info.SetValue(myDataGrid, false, null);
                info = gridTableStyle.GetType().GetProperty("RowHeadersVisible");
                info.SetValue(gridTableStyle, false, null);
                myDataGrid.Font = new Font(Font.Name, Convert.ToSingle(8.75), FontStyle.Regular);
                info = atrributeColumn.GetType().GetProperty("ReadOnly");
                info.SetValue(atrributeColumn, true, null);
                info = valueColumn.GetType().GetProperty("ReadOnly");
                info.SetValue(valueColumn, true, null);
            }

        }

        /// <summary>
        /// Appends one row and resets the bindings so the new row appears in the grid.
        /// </summary>
        public void Add(string att, bool value)
        {
            GridItem item = new GridItem(att, value);
            m_lstItems.Add(item);
            gridItemBindingSource.ResetBindings(false);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.gridItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myDataGrid = new System.Windows.Forms.DataGrid();
            this.gridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.atrributeColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // gridItemBindingSource
            // 
            this.gridItemBindingSource.DataSource = typeof(SystemStatusISACControl.GridItem);
            // 
            // myDataGrid
            // 
            this.myDataGrid.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.DataSource = this.gridItemBindingSource;
            this.myDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDataGrid.HeaderBackColor = System.Drawing.Color.Gainsboro;
            this.myDataGrid.Location = new System.Drawing.Point(0, 0);
            this.myDataGrid.Name = "myDataGrid";
            this.myDataGrid.RowHeadersVisible = false;
            this.myDataGrid.Size = new System.Drawing.Size(224, 65);
            this.myDataGrid.TabIndex = 0;
            this.myDataGrid.TableStyles.Add(this.gridTableStyle);
            // 
            // gridTableStyle
            // 
            this.gridTableStyle.GridColumnStyles.Add(this.atrributeColumn);
            this.gridTableStyle.GridColumnStyles.Add(this.valueColumn);
            this.gridTableStyle.MappingName = "GridItem";
            // 
            // atrributeColumn
            // 
            this.atrributeColumn.HeaderText = "ISAC-Error";
            this.atrributeColumn.MappingName = "Atrribute";
            this.atrributeColumn.Width = 80;
            // 
            // valueColumn
            // 
            this.valueColumn.HeaderText = "Value";
            this.valueColumn.MappingName = "Value";
            // 
            // SystemStatusISACControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myDataGrid);
            this.Name = "SystemStatusISACControl";
            this.Size = new System.Drawing.Size(224, 65);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion
}
