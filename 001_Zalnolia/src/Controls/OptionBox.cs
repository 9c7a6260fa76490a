using System.Drawing;
using System.Windows.Forms;

namespace Zalnolia.Controls
{
    /// <summary>
    /// A row of CellCount check boxes, one per load cell, spread evenly over the width.
    /// </summary>
    public class OptionBox : System.Windows.Forms.Control
    {
        // one check box per cell
        private CheckBox[] m_Cells = new CheckBox[0];

        // get or set the number of cells; setting it makes a new, unchecked row
        public int CellCount
        {
            get
            {
                return m_Cells.Length;
            }

            set
            {
                Controls.Clear();
                m_Cells = new CheckBox[value];
                for (int i = 0; i < value; i++)
                {
                    m_Cells[i] = new CheckBox();
                    Controls.Add(m_Cells[i]);
                }
                LayoutCells();
            }
        }

        // the check box of each cell, from 0
        public CheckBox[] Cells
        {
            get
            {
                return m_Cells;
            }
        }

        /// <summary>
        /// check or uncheck one cell, counted from 0
        /// </summary>
        public void SetCheckedCell(int cell, bool check)
        {
            m_Cells[cell].Checked = check;
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            LayoutCells();
        }

        private void LayoutCells()
        {
            for (int i = 0; i < m_Cells.Length; i++)
            {
                int left = i * Width / m_Cells.Length;
                m_Cells[i].Bounds = new Rectangle(left, 0, (i + 1) * Width / m_Cells.Length - left, Height);
            }
        }
    }
}
