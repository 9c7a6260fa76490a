/*
 * Shows a list of ingredient configs in a data grid with columns for name, dry matter and dry
 * matter fed, bound through a binding source. The list constructor stores the caller's list itself
 * and binds to it, so grid edits change that list. Off Windows CE, WinLayout hides the caption and
 * row headers and makes the first two columns read-only. On Windows CE, tapping a third-column
 * cell records the hit and opens a numeric keypad. The keypad's value is then written back into
 * that cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using AlvaRia.TMR.Data;
using AlvaRia.TMR.Util;

using Zalnolia.Controls.Input;
using Zalnolia.Controls;

namespace AlvaRia.TMR.UI
{
    public partial class DryMatterCtrl : UserControl
    {
        private List<IngredientConfig> m_lstIngredients = new List<IngredientConfig>();
        private LSNumericKeypadControl myKeypad = new LSNumericKeypadControl();

        public DryMatterCtrl()
        {
            InitializeComponent();

            SetImages();
            InitKeypad();
            WinLayout();
        }

        /// <summary>
        /// this() runs first so the grid and binding source exist before rebinding. AllowNew false
        /// stops new items being added through the binding.
        /// </summary>
        public DryMatterCtrl(List<IngredientConfig> lstIngredients) : this()
        {
            m_lstIngredients = lstIngredients;
            myBindingSource.DataSource = m_lstIngredients;
            myBindingSource.AllowNew = false;
        }

        private void WinLayout()
        {
            // The properties are set by name through reflection, and only when not running on
            // Windows CE.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo p = grdPens.GetType().GetProperty("CaptionVisible");
                p.SetValue(grdPens, false, null);

                p = styleGrid.GetType().GetProperty("RowHeadersVisible");
                p.SetValue(styleGrid, false, null);

                grdPens.Font = new System.Drawing.Font(this.Font.Name, 8.75F, FontStyle.Regular);

                p = colName.GetType().GetProperty("ReadOnly");
                p.SetValue(colName, true, null);

                p = colDryMatter.GetType().GetProperty("ReadOnly");
                p.SetValue(colDryMatter, true, null);
            }
        }

        private void SetImages()
        {
            ResourceHelper.LoadImage(
                btnClose,
                "AlvaRia.TMR.Images.btnClose69x24.gif");
        }

        private void InitKeypad()
        {
            // Elsewhere the event is never hooked, so OnKeypadEntered does not run.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
                return;

            myKeypad.OnEntered += new EventHandler(OnKeypadEntered);
            myKeypad.Visible = false;
        }

        /// <summary>
        /// Writes the keypad value into the cell recorded by the last tap; empty or non-numeric
        /// text is not taken.
        /// </summary>
        private void OnKeypadEntered(object sender, EventArgs e)
        {
            float value;
            if (float.TryParse(myKeypad.TextEntered, out value))
            {
                grdPens[m_HitTest.Row, m_HitTest.Column] = value;
            }
        }

        private void grdPens_MouseUp(object sender, MouseEventArgs e)
        {
            if (grdPens.TableStyles.Count == 0) return;

            DataGrid.HitTestInfo hit = grdPens.HitTest(e.X, e.Y);

            // Header or empty-area taps return here and leave the previous m_HitTest in place.
            if (hit.Type != DataGrid.HitTestType.Cell) return;
            
            m_HitTest = hit;
            // Column 2 is the third column, Dry Matter Fed, the only one not made read-only. The
            // keypad opens seeded with the cell's current text.
            if (hit.Column == 2)
            {
                if (Environment.OSVersion.Platform != PlatformID.WinCE)
                    return;

                myKeypad.Show(this, grdPens[hit.Row, hit.Column].ToString());
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // TopLevelControl is the outermost container, so the whole hosting form closes.
            Form frm = TopLevelControl as Form;
            frm.Close();
        }
    }
}
