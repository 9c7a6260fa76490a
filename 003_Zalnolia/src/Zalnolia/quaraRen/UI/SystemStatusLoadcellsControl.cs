/*
 * Shows load-cell flags as rows of a name plus four check-mark text columns. The constructor
 * builds the designer controls, then Init binds m_lstItem. Outside WinCE it hides the caption and
 * row headers, sets the font and makes all five columns read-only through reflection. Add turns
 * four bools into a GridItem and refreshes the grid. GridItem turns each bool into display text: a
 * check mark, or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    public partial class SystemStatusLoadcellsControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Rows in insertion order; this list is the binding source's data, so changes appear only
        /// after ResetBindings.
        /// </summary>
        private List<GridItem> m_lstItem = new List<GridItem>();

        public SystemStatusLoadcellsControl()
		{
			InitializeComponent();
            // Must follow InitializeComponent, since Init uses the designer-created grid, binding
            // source and columns.
            Init();
		}
        private void Init()
        {

            gridItemBindingSource.DataSource = m_lstItem;
            // WinCE keeps the designer defaults and skips the reflection-based styling below.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return;

            PropertyInfo pi = dataGrid1.GetType().GetProperty("CaptionVisible");
            pi.SetValue(dataGrid1, false, null);
            pi = gridTableStyle.GetType().GetProperty("RowHeadersVisible");
            pi.SetValue(gridTableStyle, false, null);

            dataGrid1.Font = new System.Drawing.Font(this.Font.Name, 8.75f, System.Drawing.FontStyle.Regular);

            // Making every column read-only stops users editing the check-mark text in the grid.
            pi = attributeColumn.GetType().GetProperty("ReadOnly");
            pi.SetValue(attributeColumn, true, null);
            pi = cell1Column.GetType().GetProperty("ReadOnly");
            pi.SetValue(cell1Column, true, null);
            pi = cell2Column.GetType().GetProperty("ReadOnly");
            pi.SetValue(cell2Column, true, null);
            pi = cell3Column.GetType().GetProperty("ReadOnly");
            pi.SetValue(cell3Column, true, null);
            pi = cell4Column.GetType().GetProperty("ReadOnly");
            pi.SetValue(cell4Column, true, null);
        }
        public void Add(string sAttribute,bool c1,bool c2,bool c3,bool c4)
		{
            GridItem item = new GridItem(sAttribute,c1,c2,c3,c4);
            m_lstItem.Add(item);
            // ResetBindings(false) re-reads the list but keeps the schema, because the List itself
            // raises no change notifications.
            gridItemBindingSource.ResetBindings(false);
        }


        /// <summary>
        /// Row model bound by property name: Attribute and Cell1 to Cell4 match the column
        /// MappingNames.
        /// </summary>
        public class  GridItem
        {
            private string m_sAttribute = String.Empty;
            private string m_sCell1 = String.Empty;
            private string m_sCell2 = String.Empty;
            private string m_sCell3 = String.Empty;
            private string m_sCell4= String.Empty;

            public GridItem(string sAttribute, bool cell1, bool cell2, bool cell3, bool cell4)
            {
                m_sAttribute = sAttribute;
                // Cell1 gets three leading spaces and the others one, matching the wider first
                // column (38 against 24). For example, (true, false, true, false) gives "   √",
                // "", " √", "".
                if (cell1)
                    m_sCell1 = "   √";
                else
                    m_sCell1 = "";
                if (cell2)
                    m_sCell2 = " √";
                else
                    m_sCell2 ="";
                if (cell3)
                    m_sCell3 = " √";
                else
                    m_sCell3 = "";
                if (cell4)
                    m_sCell4 = " √";
                else
                    m_sCell4 = "";
            }
            public string Attribute
            {
                get { return m_sAttribute; }
                set { m_sAttribute = value; }
            }
            public string Cell1
            {
                get { return m_sCell1; }
                set { m_sCell1 = value; }
            }
            public string Cell2
            {
                get { return m_sCell2; }
                set { m_sCell2 = value; }
            }
            public string Cell3
            {
                get { return m_sCell3; }
                set { m_sCell3 = value; }
            }
            public string Cell4
            {
                get { return m_sCell4; }
                set { m_sCell4 = value; }
            }
        }
	}
}
