/*
 * Shows calibration points as Weight and Output columns in a DataGrid bound through a
 * BindingSource to a list of GridItem rows. On Windows CE, releasing the mouse over a cell in
 * either column opens a numeric keypad prefilled with the cell text, and the entered text is
 * written back to that cell. On other platforms, desktop-only grid properties are set through
 * reflection. Add and ReBindings keep the grid in step with the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.Controls.Input;

namespace Zalnolia.quaraRen.UI
{
    public partial class CalibrationTableGrid : UserControl
    {
        /// <summary>
        /// Rows returns this same list. After changing it directly, call ReBindings so the grid
        /// shows the change.
        /// </summary>
        List<GridItem> m_lstItems = new List<GridItem>();

        public class GridItem
        {
            byte m_nPoint;
            /// <summary>
            /// Weight and output are kept as text, exactly as shown in the grid.
            /// </summary>
            string m_fWeight;
            string m_fOutput;

            public GridItem(byte point, string weight, string output)
            {
                m_fWeight = weight;
                m_fOutput = output;
                m_nPoint = point;
            }

            public byte Point
            {
                get{return m_nPoint;}
                set{m_nPoint=value;}
            }

            public string Weight
            {
                get{return m_fWeight;}
                set{m_fWeight=value;}
            }

            public string Output
            {
                get{return m_fOutput;}
                set{m_fOutput=value;}
            }
        }

        public CalibrationTableGrid()
        {
            InitializeComponent();

            Init();
            InitKeypad();
        }

        public void Init()
        {
            myBindingSource.DataSource = m_lstItems;
            // Set through reflection so the calls need no compile-time reference to these
            // properties; this branch runs only off Windows CE.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                System.Reflection.PropertyInfo p = myDataGrid.GetType().GetProperty("CaptionVisible");
                p.SetValue(myDataGrid, false, null);

                p = dgStyle.GetType().GetProperty("RowHeadersVisible");
                p.SetValue(dgStyle, false, null);
                this.myDataGrid.Font = new Font(this.Font.Name, 8.75f, FontStyle.Regular);
            }
        }

        #region Keypad
        Zalnolia.Controls.Input.NumericKeypadControl myKeypad = new Zalnolia.Controls.Input.NumericKeypadControl();

        private void InitKeypad()
        {
            // The keypad handler is attached only on Windows CE, the only platform where MouseUp
            // shows the keypad.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                myKeypad.OnEntered += new EventHandler(OnKeypadEntered);
                myKeypad.Visible = false;
            }
        }

        private void OnKeypadEntered(object sender, EventArgs e)
        {
            // Writes to the cell saved by the last MouseUp, so the target is fixed when the keypad
            // opens.
            myDataGrid[m_HitTest.Row, m_HitTest.Column] = myKeypad.TextEntered;
        }
        #endregion

        private void myDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (myDataGrid.TableStyles.Count == 0) return;
            DataGrid.HitTestInfo ht = myDataGrid.HitTest(e.X, e.Y);
            // Clicks on headers or empty space leave the saved cell unchanged.
            if (ht.Type != DataGrid.HitTestType.Cell) return;

            m_HitTest = ht;

            if (ht.Column == 0 || ht.Column == 1)
            {
                if (Environment.OSVersion.Platform != PlatformID.WinCE) return;
                myKeypad.Show(this, myDataGrid[ht.Row, ht.Column].ToString());
            }
        }

        public List<GridItem> Rows
        {
            get { return m_lstItems; }
        }

        /// <summary>
        /// ResetBindings is needed because List&lt;T&gt; raises no change events for the binding
        /// source; the grid is bound again afterwards, as Mono's grid cannot move its current cell
        /// to a row it gets from a reset.
        /// </summary>
        public void Add(byte point, string weight, string output)
        {
            GridItem g = new GridItem(point, weight, output);
            myDataGrid.DataSource = null;
            m_lstItems.Add(g);
            myBindingSource.ResetBindings(false);
            myDataGrid.DataSource = myBindingSource;
        }

        public void ReBindings()
        {
            myBindingSource.ResetBindings(false);
        }
    }
}
