/*
 * A user control that shows a list of PenConfig objects in a grid with pen name, cow count and
 * cows-set columns, and a button that closes the hosting form. Construction builds the designer
 * components, loads the button image and prepares the numeric keypad. Off Windows CE it also hides
 * the caption and row headers and makes the first two columns read-only through reflection. On
 * Windows CE, tapping a cell in the third column records the hit and opens the keypad with that
 * cell's text, and on entry the parsed integer is written back into the recorded cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Zalnolia.Controls.Input;
using AlvaRia.TMR.Util;
using AlvaRia.TMR.Data;

namespace AlvaRia.TMR.UI
{
    public partial class PenCtrl : UserControl
    {
        #region Private Data Members

        /// <summary>
        /// Used only on Windows CE; elsewhere its OnEntered event is never wired and it is never
        /// shown.
        /// </summary>
        private LSNumericKeypadControl myKeypad = new LSNumericKeypadControl();
        private List<PenConfig> m_lstPens = null;
        /// <summary>
        /// Cell last hit in the grid, set by grdPens_MouseUp and read by OnKeypadEntered when the
        /// keypad reports an entry.
        /// </summary>
        private DataGrid.HitTestInfo m_HitTest;

        #endregion

        #region Construction

        public PenCtrl()
        {
            InitializeComponent();
            SetImages();
            InitKeypad();
            WinLayout();
        }

        /// <summary>
        /// The given list replaces the PenConfig type set as the data source in
        /// InitializeComponent; the parameterless constructor leaves the grid bound to the type
        /// alone.
        /// </summary>
        public PenCtrl( List<PenConfig> lstPens )
            : this()
        {
            m_lstPens = lstPens;
            myBindingSource.DataSource = m_lstPens;
            myBindingSource.AllowNew = false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The properties are looked up by name through reflection, so this code makes no
        /// compile-time reference to them.
        /// </summary>
        private void WinLayout()
        {
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
            {
                PropertyInfo pi = grdPens.GetType().GetProperty( "CaptionVisible" );
                pi.SetValue( grdPens, (Object)false, null );

                pi = styleGrid.GetType().GetProperty( "RowHeadersVisible" );
                pi.SetValue( styleGrid, false, null );

                grdPens.Font = new Font( Font.Name, 8.75f, FontStyle.Regular );

                pi = colPenName.GetType().GetProperty( "ReadOnly" );
                pi.SetValue( colPenName, (Object)true, null );
                pi = colNumberAnimals.GetType().GetProperty( "ReadOnly" );
                pi.SetValue( colNumberAnimals, (Object)true, null );
            }
        }

        private void SetImages()
        {
            ResourceHelper.LoadImage( btnClose, "AlvaRia.TMR.Images.btnClose69x24.gif" );
        }

        /// <summary>
        /// Off Windows CE the keypad handler is not attached, so OnKeypadEntered never runs there.
        /// </summary>
        private void InitKeypad()
        {
            if ( Environment.OSVersion.Platform != PlatformID.WinCE )
            {
                return;
            }

            myKeypad.OnEntered += new EventHandler( OnKeypadEntered );
            myKeypad.Visible = false;
        }

        private void OnKeypadEntered( object sender, EventArgs e )
        {
            // Writes to the cell last recorded by grdPens_MouseUp. Empty or non-numeric keypad
            // text is not taken.
            int value;
            if ( int.TryParse( myKeypad.TextEntered, out value ) )
            {
                // The keypad opens only for column 2, so this writes into the Cows Set column,
                // which is mapped to ActualCows.
                grdPens[m_HitTest.Row, m_HitTest.Column] = value;
            }
        }

        #endregion

        #region Event Handlers

        private void btnClose_Click( object sender, EventArgs e )
        {
            // TopLevelControl is the outermost parent of this control, and the as cast yields null
            // if that parent is not a Form.
            Form form = TopLevelControl as Form;
            form.Close();
        }

        private void grdPens_MouseUp( object sender, MouseEventArgs e )
        {
            if ( grdPens.TableStyles.Count == 0 )
            {
                return;
            }

            DataGrid.HitTestInfo hit = grdPens.HitTest( e.X, e.Y );

            // Clicks on headers or on empty grid area are ignored and leave m_HitTest unchanged.
            if ( hit.Type != DataGrid.HitTestType.Cell )
            {
                return;
            }

            // Saved for every cell click, not only column 2, so it always holds the most recent
            // cell hit.
            m_HitTest = hit;
            // Index 2 is the third style added in InitializeComponent, colCowSet; only that column
            // opens the keypad, and only on Windows CE.
            if ( hit.Column == 2 )
            {
                if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                {
                    return;
                }
                // The cell's current value, converted with ToString, becomes the keypad's starting
                // text.
                myKeypad.Show( this, grdPens[hit.Row, hit.Column].ToString() );
            }
        }

        #endregion
    }
}
