/*
 * Feeds the ISAC status grid from m_lstItem, one row per flag name with a bool. Init binds the
 * list. Outside WinCE it also hides the caption and row headers, sets the font and makes the text
 * column read-only through reflection. Add appends a row and refreshes the bindings.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    public partial class SystemStatusISACControl : System.Windows.Forms.UserControl
	{

        private void Init()
        {

            myGridItem.DataSource = m_lstItem;
            // On WinCE only the binding is kept; the styling below is skipped.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return;
            dataGrid1.Height = this.ClientSize.Height;

            PropertyInfo pi = dataGrid1.GetType().GetProperty("CaptionVisible");
            pi.SetValue(dataGrid1, false, null);
            pi = myTableStyle.GetType().GetProperty("RowHeadersVisible");
            pi.SetValue(myTableStyle, false, null);
            dataGrid1.Font = new System.Drawing.Font(this.Font.Name, 8.75f, System.Drawing.FontStyle.Regular);

            pi = myColStyle.GetType().GetProperty("ReadOnly");
            pi.SetValue(myColStyle, true, null);

           
        }
        public void Add(string sAttribute, bool c1 )
        {
            GridItem item = new GridItem(sAttribute, c1);
            m_lstItem.Add(item);
            // List<T> raises no change events, so the binding source must be told to re-read it
            // before the grid shows the new row.
            myGridItem.ResetBindings(false);
        }

	}
}
