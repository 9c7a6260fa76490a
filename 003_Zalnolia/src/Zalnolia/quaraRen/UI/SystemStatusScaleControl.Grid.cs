/*
 * Fills the scale status grid. Init binds m_lstItem to myGridItem. Outside WinCE it hides the
 * caption and row headers, sets the font and makes only the Attribute column read-only. Add
 * appends a row with a flag name and four bools, then refreshes the bindings.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Zalnolia.quaraRen.UI
{
    public partial class SystemStatusScaleControl : System.Windows.Forms.UserControl
	{


        private void Init()
        {

            myGridItem.DataSource = m_lstItem;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return;
            PropertyInfo pi = dataGrid1.GetType().GetProperty("CaptionVisible");
            pi.SetValue(dataGrid1, false, null);
            pi = myTableStyle.GetType().GetProperty("RowHeadersVisible");
            pi.SetValue(myTableStyle, false, null);
            dataGrid1.Font = new System.Drawing.Font(this.Font.Name, 8.75f, System.Drawing.FontStyle.Regular);


             pi = myColStyle.GetType().GetProperty("ReadOnly");
             pi.SetValue(myColStyle, true, null);
        }
        public void Add(string sAttribute, bool c1, bool c2, bool c3, bool c4)
        {
            GridItem item = new GridItem(sAttribute, c1, c2, c3, c4);
            m_lstItem.Add(item);
            // The list raises no change events, so the grid only shows the new row after this
            // reset.
            myGridItem.ResetBindings(false);
 
        }   
	}
}
