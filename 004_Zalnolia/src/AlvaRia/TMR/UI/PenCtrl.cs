/*
 * A user control that shows a list of pen settings in a grid, lets the user move the current row
 * up or down, and edits the third column through a number-input dialog. The list given to the
 * constructor is bound through a BindingSource, so edits land on the caller's PenConfig objects.
 * Close shuts the form that hosts the control. Layout is built in InitializeComponent; button
 * images and, off WinCE, extra grid settings are applied afterwards.
 */
namespace AlvaRia.TMR.UI
{
    using Zalnolia.Controls;
    using AlvaRia.TMR;
    using AlvaRia.TMR.Data;
    using AlvaRia.TMR.Manager;
    using AlvaRia.TMR.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class PenCtrl : UserControl
    {
        private List<PenConfig> m_lstPens;
        private IContainer components;
        private BindingSource myBindingSource;
        private DataGridTableStyle styleGrid;
        private DataGridTextBoxColumn colPenName;
        private DataGridTextBoxColumn colNumberAnimals;
        private DataGridTextBoxColumn colCowSet;
        private DataGrid grdPens;
        private ImageButtom btnChange;
        private ImageButtom btnDown;
        private ImageButtom btnUp;
        private ImageButtom btnClose;

        public PenCtrl()
        {
            this.InitializeComponent();
            this.SetImages();
            this.WinLayout();
        }

        /// <summary>
        /// Runs the parameterless constructor first, which binds the source to the PenConfig type,
        /// then rebinds it to the given list with adding new rows disabled.
        /// </summary>
        public PenCtrl(List<PenConfig> lstPens) : this()
        {
            this.m_lstPens = lstPens;
            this.myBindingSource.DataSource = this.m_lstPens;
            this.myBindingSource.AllowNew = false;
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // -1 means there is no current row, so nothing happens on an empty grid.
            if (this.grdPens.CurrentRowIndex != -1)
            {
                PenConfig current = this.myBindingSource.Current as PenConfig;
                if (current != null)
                {
                    // Rows whose Modifiable flag is false are refused before any dialog opens.
                    if (!current.Modifiable)
                    {
                        MessageBox.Show("Access denied", "TMR Navigator");
                    }
                    else
                    {
                        // Column 2 is the Cows Fed column (ActualCows); its text must parse as an
                        // int, and that value seeds the dialog.
                        int argValue = int.Parse(this.grdPens[this.grdPens.CurrentRowIndex, 2].ToString());
                        InputNumberCtrl control = new InputNumberCtrl(argValue);
                        DisplayForm form = new DisplayForm(control, "Input Number");
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            argValue = (int) control.Number;
                            // Written back only on OK, through the grid's binding to the current
                            // PenConfig.
                            this.grdPens[this.grdPens.CurrentRowIndex, 2] = argValue;
                        }
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form form = base.TopLevelControl as Form;
            form.Close();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int rowNumber = this.grdPens.CurrentCell.RowNumber;
            // Stops at the last row: with 5 pens, row 3 moves to 4 and row 4 stays put.
            if (rowNumber < (this.m_lstPens.Count - 1))
            {
                // The old row is unselected first so only the new current row stays highlighted;
                // the Up handler does the same.
                if (this.grdPens.IsSelected(rowNumber))
                {
                    this.grdPens.UnSelect(rowNumber);
                }
                this.grdPens.CurrentRowIndex = rowNumber + 1;
                this.grdPens.Select(rowNumber + 1);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            int rowNumber = this.grdPens.CurrentCell.RowNumber;
            if (rowNumber > 0)
            {
                if (this.grdPens.IsSelected(rowNumber))
                {
                    this.grdPens.UnSelect(rowNumber);
                }
                this.grdPens.CurrentRowIndex = rowNumber - 1;
                this.grdPens.Select(rowNumber - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table style's MappingName matches the list item type name so the grid applies these
        /// three column styles to the bound PenConfig list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.styleGrid = new DataGridTableStyle();
            this.colPenName = new DataGridTextBoxColumn();
            this.colNumberAnimals = new DataGridTextBoxColumn();
            this.colCowSet = new DataGridTextBoxColumn();
            this.myBindingSource = new BindingSource(this.components);
            this.grdPens = new DataGrid();
            this.btnDown = new ImageButtom();
            this.btnUp = new ImageButtom();
            this.btnChange = new ImageButtom();
            this.btnClose = new ImageButtom();
            base.SuspendLayout();
            this.styleGrid.GridColumnStyles.Add(this.colPenName);
            this.styleGrid.GridColumnStyles.Add(this.colNumberAnimals);
            this.styleGrid.GridColumnStyles.Add(this.colCowSet);
            this.styleGrid.MappingName = "PenConfig";
            this.colPenName.HeaderText = "Pen Name";
            this.colPenName.MappingName = "Name";
            this.colPenName.Width = 100;
            this.colNumberAnimals.HeaderText = "Cows";
            this.colNumberAnimals.MappingName = "NumberOfAnimals";
            this.colNumberAnimals.Width = 0x31;
            this.colCowSet.HeaderText = "Cows Fed";
            this.colCowSet.MappingName = "ActualCows";
            this.colCowSet.Width = 0x3e;
            this.myBindingSource.AllowNew = false;
            this.myBindingSource.DataSource = typeof(PenConfig);
            this.grdPens.Anchor = (AnchorStyles.Bottom | (AnchorStyles.Right | (AnchorStyles.Left | AnchorStyles.Top)));
            this.grdPens.BackgroundColor = Color.FromArgb(0x80, 0x80, 0x80);
            this.grdPens.DataSource = this.myBindingSource;
            this.grdPens.Location = new Point(3, 3);
            this.grdPens.Name = "grdPens";
            this.grdPens.RowHeadersVisible = false;
            this.grdPens.Size = new Size(0xea, 0xc9);
            this.grdPens.TabIndex = 0;
            this.grdPens.TableStyles.Add(this.styleGrid);
            this.btnDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDown.BackColor = Color.Silver;
            this.btnDown.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnDown.HoverColor = Color.DarkOrange;
            this.btnDown.Image = null;
            this.btnDown.Location = new Point(0x52, 210);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(0x4c, 0x2c);
            this.btnDown.TabIndex = 10;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUp.BackColor = Color.Silver;
            this.btnUp.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnUp.HoverColor = Color.DarkOrange;
            this.btnUp.Image = null;
            this.btnUp.Location = new Point(3, 210);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(0x4c, 0x2c);
            this.btnUp.TabIndex = 10;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnChange.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnChange.BackColor = Color.Silver;
            this.btnChange.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnChange.HoverColor = Color.DarkOrange;
            this.btnChange.Image = null;
            this.btnChange.Location = new Point(0xa1, 210);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(0x4c, 0x2c);
            this.btnChange.TabIndex = 10;
            this.btnChange.Text = "Change";
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClose.BackColor = Color.Silver;
            this.btnClose.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnClose.HoverColor = Color.DarkOrange;
            this.btnClose.Location = new Point(3, 210);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4c, 0x2c);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gainsboro;
            base.Controls.Add(this.btnDown);
            base.Controls.Add(this.btnUp);
            base.Controls.Add(this.btnChange);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.grdPens);
            base.Name = "PenCtrl";
            base.Size = new Size(240, 0x109);
            base.ResumeLayout(false);
        }

        private void SetImages()
        {
            // Images are embedded resources; a name that is not found leaves that button without
            // an image.
            ResourceHelper.LoadImage(this.btnChange, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(this.btnUp, "AlvaRia.TMR.Images.btnU76x44.gif");
            ResourceHelper.LoadImage(this.btnDown, "AlvaRia.TMR.Images.btnD76x44.gif");
        }

        private void WinLayout()
        {
            // These properties are set by name through reflection, so they are bound only at run
            // time, and the block is skipped on WinCE. Pen name and cow count become read-only,
            // while Cows Fed stays editable in the grid.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo property = this.grdPens.GetType().GetProperty("CaptionVisible");
                property.SetValue(this.grdPens, false, null);
                property = this.styleGrid.GetType().GetProperty("RowHeadersVisible");
                property.SetValue(this.styleGrid, false, null);
                this.grdPens.Font = new Font(this.Font.Name, 8.75f, FontStyle.Regular);
                property = this.colPenName.GetType().GetProperty("ReadOnly");
                property.SetValue(this.colPenName, true, null);
                property = this.colNumberAnimals.GetType().GetProperty("ReadOnly");
                property.SetValue(this.colNumberAnimals, true, null);
            }
        }
    }
}
