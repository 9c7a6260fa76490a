using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlvaRia.TMR.UI
{
    partial class PenCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            styleGrid = new DataGridTableStyle();
            colPenName = new DataGridTextBoxColumn();
            colNumberAnimals = new DataGridTextBoxColumn();
            colCowSet = new DataGridTextBoxColumn();
            myBindingSource = new BindingSource( components );
            grdPens = new DataGrid();
            btnClose = new Zalnolia.Controls.ImageButtom();
            SuspendLayout();
            //
            // styleGrid
            //
            styleGrid.GridColumnStyles.Add( colPenName );
            styleGrid.GridColumnStyles.Add( colNumberAnimals );
            styleGrid.GridColumnStyles.Add( colCowSet );
            styleGrid.MappingName = "PenConfig";
            //
            // colPenName
            //
            colPenName.HeaderText = "Pen Name";
            colPenName.MappingName = "Name";
            colPenName.Width = 132;
            //
            // colNumberAnimals
            //
            colNumberAnimals.HeaderText = "Cows";
            colNumberAnimals.MappingName = "NumberOfAnimals";
            colNumberAnimals.Width = 99;
            //
            // colCowSet
            //
            colCowSet.HeaderText = "Cows Set";
            colCowSet.MappingName = "ActualCows";
            colCowSet.Width = 60;
            //
            // myBindingSource
            //
            myBindingSource.AllowNew = false;
            myBindingSource.DataSource = typeof( AlvaRia.TMR.Data.PenConfig );
            //
            // grdPens
            //
            grdPens.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
                        | AnchorStyles.Left )
                        | AnchorStyles.Right ) );
            grdPens.BackgroundColor = Color.FromArgb( ( ( int )( ( byte )( 128 ) ) ), ( ( int )( ( byte )( 128 ) ) ), ( ( int )( ( byte )( 128 ) ) ) );
            grdPens.DataSource = myBindingSource;
            grdPens.Location = new Point( 3, 3 );
            grdPens.Name = "grdPens";
            grdPens.RowHeadersVisible = false;
            grdPens.Size = new Size( 314, 172 );
            grdPens.TabIndex = 0;
            grdPens.TableStyles.Add( styleGrid );
            grdPens.MouseUp += new MouseEventHandler( grdPens_MouseUp );
            //
            // btnClose
            //
            btnClose.Anchor = ( ( AnchorStyles )( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
            btnClose.BackColor = Color.Silver;
            btnClose.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular );
            btnClose.HoverColor = Color.DarkOrange;
            btnClose.Image = null;
            btnClose.Location = new Point( 246, 178 );
            btnClose.Name = "btnClose";
            btnClose.Size = new Size( 69, 24 );
            btnClose.TabIndex = 10;
            btnClose.Click += new EventHandler( btnClose_Click );
            //
            // PenCtrl
            //
            AutoScaleDimensions = new SizeF( 96F, 96F );
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gainsboro;
            Controls.Add( btnClose );
            Controls.Add( grdPens );
            Name = "PenCtrl";
            Size = new Size( 320, 205 );
            ResumeLayout( false );
        }

        #endregion

        private BindingSource myBindingSource;
        private DataGridTableStyle styleGrid;
        private DataGridTextBoxColumn colPenName;
        private DataGridTextBoxColumn colNumberAnimals;
        private DataGridTextBoxColumn colCowSet;
        private DataGrid grdPens;
        private Zalnolia.Controls.ImageButtom btnClose;
    }
}
