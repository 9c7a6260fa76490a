/*
 * User control that shows a two-column Weight/Output grid bound to an internal list of GridItem
 * rows. The constructor builds the designer controls, then Init binds the BindingSource to the
 * list. Except on Windows CE, Init also hides the caption and row headers, sets the font and makes
 * both columns read-only. Add appends a row and refreshes the grid; changes made directly through
 * Rows appear only after ReBindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    public partial class CalibrationTableGrid : UserControl
    {
        public CalibrationTableGrid()
        {
            InitializeComponent();

            Init();
        }

        public void Init()
        {
            // Replaces the designer's type-only DataSource with the live list, so the grid shows
            // actual rows.
            myBindingSource.DataSource = m_lstItems;

            //if the OS is WM6, don't set the following, it will crash the control!
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                // Each property is looked up by name at run time; if it does not exist,
                // GetProperty returns null and SetValue throws.
                PropertyInfo pinfo = myDataGrid.GetType().GetProperty("CaptionVisible");
                pinfo.SetValue(myDataGrid, false, null);

                pinfo = dgStyle.GetType().GetProperty("RowHeadersVisible");
                pinfo.SetValue(dgStyle, false, null);

                // Keeps the control's font family but fixes the size at 8.75 points.
                myDataGrid.Font = new Font(this.Font.Name, 8.75f, FontStyle.Regular);

                pinfo = dgOutputCol.GetType().GetProperty("ReadOnly");
                pinfo.SetValue(dgOutputCol, true, null);

                pinfo = dgWeightCol.GetType().GetProperty("ReadOnly");
                pinfo.SetValue(dgWeightCol, true, null);
            }
        }

        public List<GridItem> Rows
        {
            get
            {
                return m_lstItems;
            }
        }

        public void Add(string weight, string output)
        {
            GridItem item = new GridItem(weight, output);
            m_lstItems.Add(item);

            // ResetBindings(false) makes the grid reread the list's items without rereading its
            // schema.
            myBindingSource.ResetBindings(false);
        }

        public void ReBindings()
        {
            myBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Both values are held as strings, so the grid shows them exactly as passed to Add.
        /// </summary>
        public class GridItem
        {
            public GridItem(string weight, string output)
            {
                m_fWeight = weight;
                m_fOutput = output;
            }

            private string m_fWeight;
            private string m_fOutput;

            public string Weight
            {
                get { return m_fWeight; }
                set { m_fWeight = value; }
            }

            public string Output
            {
                get { return m_fOutput; }
                set { m_fOutput = value; }
            }
        }

        /// <summary>
        /// Created once and never replaced, so the binding set up in Init stays valid.
        /// </summary>
        private List<GridItem> m_lstItems = new List<GridItem>();
    }
}
