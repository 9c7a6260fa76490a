/*
 * Shows a list of cell numbers and float values in a DataGrid bound through a BindingSource to an
 * internal list, and lets the user edit by tapping. A mouse-up on a cell stores the hit in
 * m_HitTest, then picks an editor by column: column 0 selects the row, column 3 places a combo box
 * over the cell, and columns 1 and 2 open a numeric keypad on Windows CE. The combo and keypad
 * handlers later write into that stored cell. Rows returns the live list; after changing it
 * directly, call ReBindings so the grid redraws.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Zalnolia.Controls.Input;

namespace Zalnolia.quaraRen.UI
{
    // a user control inherit from UserControl
	public class CalibrationTrimFactorsGrid : UserControl
	{      
        /// <summary>
        /// One grid row; the property names Cell and Value are what the two column styles map to.
        /// </summary>
        public class GridItem
        {
            byte m_nCell;
            float m_fValue; 

            public GridItem(byte cell, float fValue)
            {
                m_nCell = cell;
                m_fValue = fValue;
            }

            public byte Cell
            {
                set
                {
                    m_nCell = value;
                }
                get
                {
                    return m_nCell;
                }
            }
            public float Value
            {
                set
                {
                    m_fValue = value;
                }
                get
                {
                    return m_fValue;
                }
            }
        }

        List<GridItem> m_lstItems = new List<GridItem>();
        /// <summary>
        /// Last cell hit recorded by OnDataGridClicked and read by both editor handlers; it stays
        /// null until the first cell tap.
        /// </summary>
        DataGrid.HitTestInfo m_HitTest;
    
        ComboBox myCombo= new ComboBox();
        NumericKeypadControl myKeypad = new NumericKeypadControl();

        #region CTOR

        public CalibrationTrimFactorsGrid()
		{
			// InitializeComponent must run first, because Init and InitKeypad use the grid,
			// binding source and column objects it creates.
			InitializeComponent();
            Init();      
            InitKeypad();
		}

        private void Init()
        {
            // Replaces the item type that InitializeComponent set with the actual list, so the
            // grid shows m_lstItems.
            myBindingSource.DataSource = m_lstItems;
            
            myDataGrid.MouseUp +=OnDataGridClicked; 
            if(Environment.OSVersion.Platform != PlatformID.WinCE)
            {    
                // These properties are set through reflection, so the source names them only as
                // strings; GetProperty returns null for a missing property, and SetValue would
                // then throw.
                System.Reflection.PropertyInfo pi;
                pi = myDataGrid.GetType().GetProperty("CaptionVisible");
                pi.SetValue(myDataGrid, false, null);
                pi = grdStyle.GetType().GetProperty("RowHeadersVisible");
                pi.SetValue(grdStyle, false, null);
                myDataGrid.Font = new Font(this.Font.Name, 8.75f, FontStyle.Regular);
                // The Cell column is made read-only only on this branch; on Windows CE the flag is
                // left unchanged.
                pi = dgCellCol.GetType().GetProperty("ReadOnly");
                pi.SetValue(dgCellCol, true, null);
            }
        }

        private void InitKeypad()
        {
            // The keypad is used only on Windows CE, matching the platform check in
            // OnDataGridClicked; elsewhere OnEntered is never subscribed.
            if(Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }

            myKeypad.OnEntered +=OnKeypadEntered;
            myKeypad.Visible = false;
        }

        #endregion

        #region eventHandler
        /// <summary>
        /// Writes the keypad text into the cell saved at the last click; text that is empty or not
        /// a number is not taken.
        /// </summary>
        private void OnKeypadEntered(object sender, EventArgs e)
        {
            float value;
            if (float.TryParse(myKeypad.TextEntered, out value))
            {
                myDataGrid[m_HitTest.Row, m_HitTest.Column] = value;
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Every add calls ResetBindings so the grid shows the new row at once; the grid is bound
        /// again afterwards, as Mono's grid cannot move its current cell to a row it gets from a reset.
        /// </summary>
        public void Add(byte bCell, float fValue)
        {
            GridItem item = new GridItem(bCell, fValue);
            myDataGrid.DataSource = null;
            m_lstItems.Add(item);
            myBindingSource.ResetBindings(false);
            myDataGrid.DataSource = myBindingSource;
        }

        /// <summary>
        /// float.Parse uses the current culture and throws on text such as abc before anything is
        /// added; unlike the float overload, this one keeps the grid bound during the reset.
        /// </summary>
        public void Add(byte bCell, string value)
        {
            float fValue = float.Parse(value);
            GridItem item = new GridItem(bCell, fValue);
            m_lstItems.Add(item);
            myBindingSource.ResetBindings(false);
        }

        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
           // byte.Parse throws for text that is not a whole number from 0 to 255, and the combo
           // then stays visible.
           myDataGrid[m_HitTest.Row, m_HitTest.Column] = byte.Parse(myCombo.Text);
           myCombo.Visible = false;
        }

        private void OnComboLostFocus(object sender, EventArgs e)
        {
            myCombo.Visible = false;
        }

        private void OnDataGridClicked(object sender, MouseEventArgs e)
        {
            if(myDataGrid.TableStyles.Count==0)
            {
                return;
            }
            DataGrid.HitTestInfo hit = myDataGrid.HitTest(e.X,e.Y);
            // Clicks on headers or empty grid area are ignored, and m_HitTest keeps the previous
            // cell.
            if(hit.Type != DataGrid.HitTestType.Cell)
            {
               return;
            }
            m_HitTest = hit;   
            if(hit.Column ==0)
            {   
                myCombo.Visible = false;
                myDataGrid.Select(hit.Row);
            }
            else if(hit.Column == 3)
            {         
                Rectangle rect= myDataGrid.GetCellBounds(hit.Row, hit.Column);
                // The handler is detached while the combo is filled with the cell's current value,
                // so that setup cannot write back into the grid; it is attached again afterwards.
                myCombo.SelectedIndexChanged -= OnComboSelectedIndexChanged;
                myCombo.Location = rect.Location;
                myCombo.Size  = rect.Size;
                myCombo.Visible = true;     
                myCombo.Text = myDataGrid[hit.Row, hit.Column].ToString();
                myCombo.SelectedIndexChanged += OnComboSelectedIndexChanged;   
                myCombo.BringToFront();   
            }

            // Value
            else if(hit.Column ==2 || hit.Column==1)
            {
                myCombo.Visible = false;
                // Off Windows CE no editor is opened for these columns.
                if(Environment.OSVersion.Platform != PlatformID.WinCE)
                {
                    return;
                }
                myKeypad.Show(this);
            }
        }

        public List<GridItem> Rows 
        {  
           get
           {
              return m_lstItems;
           }      
        }

        /// <summary>
        /// Passing false tells the binding source that only values changed, not the item layout.
        /// </summary>
        public void ReBindings()
        {
            myBindingSource.ResetBindings(false);        
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DataGrid myDataGrid;
        private BindingSource myBindingSource;
        private DataGridTableStyle grdStyle;
        private DataGridTextBoxColumn dgCellCol;
        private DataGridTextBoxColumn dgValueCol;

        /// <summary>
        /// myBindingSource was created with components as its container, so disposing components
        /// disposes it too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myBindingSource = new BindingSource(this.components);
            this.myDataGrid = new DataGrid();
            this.grdStyle = new DataGridTableStyle();
            this.dgCellCol = new DataGridTextBoxColumn();
            this.dgValueCol = new DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // myBindingSource
            // 
            this.myBindingSource.DataSource = typeof(CalibrationTrimFactorsGrid.GridItem);
            // 
            // myDataGrid
            // 
            this.myDataGrid.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.myDataGrid.DataSource = this.myBindingSource;
            this.myDataGrid.Dock = DockStyle.Fill;
            this.myDataGrid.GridLineColor = Color.Gainsboro;
            this.myDataGrid.HeaderBackColor = Color.Gainsboro;
            this.myDataGrid.Location = new Point(0, 0);
            this.myDataGrid.Name = "myDataGrid";
            this.myDataGrid.RowHeadersVisible = false;
            this.myDataGrid.Size = new Size(185, 97);
            this.myDataGrid.TabIndex = 0;
            this.myDataGrid.TableStyles.Add(this.grdStyle);
            // 
            // grdStyle
            // 
            this.grdStyle.GridColumnStyles.Add(this.dgCellCol);
            this.grdStyle.GridColumnStyles.Add(this.dgValueCol);
            this.grdStyle.MappingName = "GridItem";
            // 
            // dgCellCol
            // 
            this.dgCellCol.HeaderText = "Cell";
            this.dgCellCol.MappingName = "Cell";
            this.dgCellCol.Width = 40;
            // 
            // dgValueCol
            // 
            this.dgValueCol.HeaderText = "Value";
            this.dgValueCol.MappingName = "Value";
            this.dgValueCol.Width = 80;
            // 
            // CalibrationTrimFactorsGrid
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.myDataGrid);
            this.Name = "CalibrationTrimFactorsGrid";
            this.Size = new Size(185, 97);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
