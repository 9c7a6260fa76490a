/*
 * Shows a list of IngredientConfig items in a grid with name, DM and DM Fed columns. The user can
 * move the current row up or down and can change the DM Fed value of a modifiable ingredient
 * through a numeric input dialog. The list constructor first chains to the default one, which
 * builds the controls, loads the button images and adjusts the layout, and only then binds the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Util; 

namespace AlvaRia.TMR.UI
{
  public partial class DryMatterCtrl : UserControl
  {
    public DryMatterCtrl()
    {
      InitializeComponent();
      SetImages();
      WinLayout();
    }

    public DryMatterCtrl(List<IngredientConfig> lstIngredients)
      :this()
    {
      m_lstIngredients = lstIngredients;
      // The list replaces the type set as the data source in the designer, so the rows come from
      // these objects; AllowNew false stops the binding source from adding new items.
      myBindingSource.DataSource = m_lstIngredients;
      myBindingSource.AllowNew = false;
    }

    void WinLayout()
    {
      // The properties are set by reflection, so the calls are resolved at run time. On WinCE this
      // block is skipped and the grid keeps its designer settings.
      if(Environment.OSVersion.Platform != PlatformID.WinCE)
      {
        grdPens.GetType().GetProperty("CaptionVisible").SetValue(grdPens, false, null);
        styleGrid.GetType().GetProperty("RowHeadersVisible").SetValue(styleGrid, false, null);
        grdPens.Font = new Font(this.Font.Name, 8.75f, FontStyle.Regular);

        colName.GetType().GetProperty("ReadOnly").SetValue(colName, true, null);
        colDryMatter.GetType().GetProperty("ReadOnly").SetValue(colDryMatter, true, null);
      }
    }

    void SetImages()
    {
      ResourceHelper.LoadImage(btnChange, "AlvaRia.TMR.Images.btn76x39.gif");
      ResourceHelper.LoadImage(btnUp, "AlvaRia.TMR.Images.btnU76x44.gif");
      ResourceHelper.LoadImage(btnDown, "AlvaRia.TMR.Images.btnD76x44.gif");
    }

    void btnClose_Click(object sender, EventArgs e)
    {
      Form TopLevel = (this.TopLevelControl as Form);
      TopLevel.Close();
    }

    private void btnUp_Click(object sender, EventArgs e)
    {
      int nRow = grdPens.CurrentCell.RowNumber;
      if (nRow <= 0)
        return;
      if (grdPens.IsSelected(nRow))
      {
        grdPens.UnSelect(nRow);
      }

      grdPens.CurrentRowIndex = (nRow - 1);
      grdPens.Select(nRow - 1);
    }

    private void btnDown_Click(object sender, EventArgs e)
    {
      int nRow = grdPens.CurrentCell.RowNumber;
      // When the default constructor was used, the list is empty, so Count - 1 is -1 and the
      // button does nothing.
      if (nRow >= m_lstIngredients.Count - 1)
        return;
      if (grdPens.IsSelected(nRow))
      {
        grdPens.UnSelect(nRow);
      }
      grdPens.CurrentRowIndex = (nRow + 1);
      grdPens.Select(nRow + 1);
    }

    private void btnChange_Click(object sender, EventArgs e)
    {
      if (grdPens.CurrentRowIndex == -1)
        return;

      IngredientConfig cfg = myBindingSource.Current as IngredientConfig;
      if (cfg == null)
        return;
      if (! cfg.Modifiable)
      {
        MessageBox.Show("Access denied", "TMR Navigator");
        return;
      }

      // Column 2 is the DM Fed column. Its text is parsed as a float, which throws if the cell is
      // not numeric, and the new value is written back only when the dialog returns OK.
      float fValue = float.Parse(grdPens[grdPens.CurrentRowIndex, 2].ToString());
      InputFloatCtrl ctrl = new InputFloatCtrl(fValue);
      DisplayForm dspForm = new DisplayForm(ctrl, "Input Number");
      if (dspForm.ShowDialog() == DialogResult.OK)
      {
        fValue = ctrl.Number;
        grdPens[grdPens.CurrentRowIndex, 2] = fValue;
      }
    }

    List<IngredientConfig> m_lstIngredients = new List<IngredientConfig>();
  }
}
