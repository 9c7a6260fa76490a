/*
 * Shows one row per load cell, holding capacity, mV/V and PGA gain, in a DataGrid bound through a
 * BindingSource to a private list. Clicks are hit-tested and the clicked cell is remembered. PGA
 * gain is edited through an overlaid combo of gains 1 to 7, and capacity and mV through a numeric
 * keypad on Windows CE. Both editors write back into the remembered cell. Add updates the row of a
 * known cell instead of adding a duplicate.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    public partial class LoadCellGridControl : UserControl
    {
        /// <summary>
        /// Its property names match the designer's column MappingName values (Cell, Capacity, mV,
        /// PGAGain), so renaming one unbinds its column.
        /// </summary>
        public class GridItem
        {
            private byte 	m_nCell;
            private float m_fCapacity;
            private float m_fmV;
            private byte m_bPGAGain;

            public GridItem(byte cell, float fCapacity,  float fMv, byte pgaGain)
            {
                m_nCell = cell;
                m_fCapacity = fCapacity;
                m_fmV = fMv;
                m_bPGAGain = pgaGain;
            }

            public byte Cell
            {
                get { return m_nCell; }
                set { m_nCell = value; }
            }

            public float Capacity
            {
                get { return m_fCapacity; }
                set { m_fCapacity = value; }
            }

            public float mV
            {
                get { return m_fmV; }
                set { m_fmV = value; }
            }
            public byte PGAGain
            {
                get { return m_bPGAGain; }
                set { m_bPGAGain = value; }
            }
        }

        private List<GridItem> m_lstItems = new List<GridItem>();
        /// <summary>
        /// Editor for the PGA gain column, hosted inside the grid and shown only over a clicked PGA
        /// cell.
        /// </summary>
        private ComboBox myCombo = new ComboBox();
        /// <summary>
        /// Holds the last clicked grid cell; the combo and keypad handlers read it to know where to
        /// write.
        /// </summary>
        private DataGrid.HitTestInfo m_HitTest;
        Zalnolia.Controls.Input.NumericKeypadControl myKeypad = new Zalnolia.Controls.Input.NumericKeypadControl();

        public LoadCellGridControl()
        {
            InitializeComponent();
            Init();
            InitPGAGain();
            InitKeypad();
        }

        private void InitKeypad()
        {
            // Off Windows CE the OnEntered handler is never attached, so keypad input is not taken
            // there.
            if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
            {
                return;
            }

            myKeypad.OnEntered += new EventHandler(OnKeypadEntered);
            myKeypad.Visible = false;
        }

        private void OnKeypadEntered(object sender, System.EventArgs e)
        {
            // Text that is not a number is not taken.
            float value;
            if (float.TryParse(myKeypad.TextEntered, out value))
            {
                // Writes through the grid indexer at the remembered cell; float.TryParse uses the
                // current culture, so the decimal separator follows device settings.
                myDataGrid[m_HitTest.Row, m_HitTest.Column] = value;
            }
        }

        private void Init()
        {
            myBindingSource.DataSource = m_lstItems;
            myDataGrid.MouseUp += new MouseEventHandler(OnDataGridClicked);

            if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
            {
                ///hide grid caption
                PropertyInfo pi = myDataGrid.GetType().GetProperty("CaptionVisible");
                pi.SetValue(myDataGrid, false, null);

                ///hide row headers
                pi = grdStyle.GetType().GetProperty("RowHeadersVisible");
                pi.SetValue(grdStyle, false, null);

                myDataGrid.Font = new Font(Font.Name, 8.75f, FontStyle.Regular);

                ///Make cell column read only on the desktop since we are manipulating 
                ///the value directly on the point model
                pi = colCell.GetType().GetProperty("ReadOnly");
                pi.SetValue(colCell, true, null);
            }
        }

        private void InitPGAGain()
        {
            myCombo.Visible = false;
            myCombo.LostFocus += new EventHandler(OnComboLostFocus);
            myDataGrid.Controls.Add(myCombo);
            // Gains are added as the ints 1 to 7, so the selected Text always parses as a byte.
            for (int idx = 1; idx <= 7; idx++)
            {
                myCombo.Items.Add(idx);
            }
        }

        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires only on user selection, because OnDataGridClicked detaches this handler while
            // it sets Text.
            myDataGrid[m_HitTest.Row, m_HitTest.Column] = byte.Parse(myCombo.Text);
            myCombo.Visible = false;
        }

        private void OnComboLostFocus(object sender, EventArgs e)
        {
            // Hides the combo without writing anything, so leaving the combo cancels the edit.
            myCombo.Visible = false;
        }

        private void OnDataGridClicked(object sender, MouseEventArgs e)
        {
            if (myDataGrid.TableStyles.Count == 0) return;
            DataGrid.HitTestInfo hitTest = myDataGrid.HitTest(e.X, e.Y);//this doesn't work on CE for DataGrid.

            if (hitTest.Type != DataGrid.HitTestType.Cell)
            {
                return;
            }
            m_HitTest = hitTest;

            // Column indexes follow the designer's column order: 0 Cell, 1 Capacity, 2 mV, 3 PGA
            // gain; reordering the columns changes which branch runs.
            if (hitTest.Column == 0) //Cell column
            {
                ///Treat cell column as a custom control without providing interface for editing
                ///It show as either checkbox or read only based on AllowNew property
                myCombo.Visible = false;

                myDataGrid.Select(hitTest.Row);
            }
            else if (hitTest.Column == 3) //PGA Gain column
            {
                Rectangle rect = myDataGrid.GetCellBounds(hitTest.Row, hitTest.Column);
                // Detaching first keeps the Text assignment below from writing the old value back,
                // and stops repeated clicks from attaching the handler twice.
                myCombo.SelectedIndexChanged -= new EventHandler(OnComboSelectedIndexChanged);
                myCombo.Location = rect.Location;
                myCombo.Size = rect.Size;
                myCombo.Visible = true;
                myCombo.Text = myDataGrid[hitTest.Row, hitTest.Column].ToString();
                myCombo.SelectedIndexChanged += new EventHandler(OnComboSelectedIndexChanged);
                myCombo.BringToFront();
            }
            else if (hitTest.Column == 2 || hitTest.Column == 1)//mV or Capacity
            {
                myCombo.Visible = false;

                // On the desktop the grid's own text box edits the value, so nothing more is done
                // here.
                if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
                {
                    return;
                }

                myKeypad.Show(this);
            }
        }

        /// <summary>
        /// Looks up the row by cell number: if one exists, every field is overwritten; otherwise a
        /// row is appended. A list filled only through Add therefore holds at most one row per
        /// cell.
        /// </summary>
        public void Add(byte cell, float capacity, float mV, byte pgaGain)
        {

            GridItem item = FindCell(cell);
            myDataGrid.DataSource = null;
            if (item == null)
            {
                item = new GridItem(cell, capacity, mV, pgaGain);
                m_lstItems.Add(item);
            }
            else
            {
                item.Cell = cell;
                item.Capacity = capacity;
                item.mV = mV;
                item.PGAGain = pgaGain;
            }

            // Needed because the list itself sends no change notice; the grid is bound again
            // afterwards, as Mono's grid cannot move its current cell to a row it gets from a reset.
            myBindingSource.ResetBindings(false);
            myDataGrid.DataSource = myBindingSource;
        }
        /// <summary>
        /// Remove and Clear change the list without resetting bindings, so the grid shows their
        /// effect only after this call.
        /// </summary>
        public void Rebindings()
        {
            myBindingSource.ResetBindings(false);
        }

        private GridItem FindCell(byte id)
        {
            foreach (GridItem item in m_lstItems)
            {
                if (item.Cell == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes only the first matching row and does nothing when the cell is absent.
        /// </summary>
        public void Remove(byte cell)
        {
            GridItem item = null;
            foreach (GridItem x in m_lstItems)
            {
                if (x.Cell == cell)
                {
                    item = x;
                    break;
                }
            }

            if (item != null)
            {
                m_lstItems.Remove(item);
            }
        }

        public void Clear()
        {
            m_lstItems.Clear();
        }

        /// <summary>
        /// Returns the live list, not a copy; changes made through it need Rebindings before the
        /// grid shows them.
        /// </summary>
        public List<GridItem> Rows
        {
            get { return m_lstItems; }
        }
    }
}
