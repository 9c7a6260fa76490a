/*
 * Shows and edits calibration data for the scale chosen in the combo box. Initialize fills the box
 * from WeighManager.ScaleConfigs and loads the first scale, and each later change of selection
 * reloads both grids. Loading puts five lookup points (weight and millivolts) into the calibration
 * table grid and the normalization value of each assigned cell into the trim factor grid; the Set
 * button writes the trim factor rows back. The weigh access timer is suspended around each device
 * access and restarted at 250 in a finally block, and errors are raised as status change events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.Controls;
using AlvaRia.TMR;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.UI;
namespace Zalnolia.quaraRen.UI
{
	public class CalibrationTablesControl : AlvaRia.TMR.BaseUserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSetTrimFactors;
		private CalibrationTrimFactorsGrid myTrimFactorsGrid;
		private ImageButtom btnSet;
		private ImageButtom btnClose;
		private System.Windows.Forms.ComboBox cboScale;
		private System.Windows.Forms.Label lblTrimFactors;
		private CalibrationTableGrid myCalTableGrid;
		private System.Windows.Forms.Label lblCalTable;
		private System.Windows.Forms.Label lblScaleName;

		public CalibrationTablesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();		
		}

		public override void Initialize()
		{
			InitScaleNameComboBox();
			InitCalibration();
		}

		private void InitScaleNameComboBox()
		{
			cboScale.DropDownStyle=ComboBoxStyle.DropDownList;

			cboScale.Items.Clear();
			foreach(ScaleConfig scl in AppManager.WeighManager.ScaleConfigs)
			{
				cboScale.Items.Add(scl.ScaleName);
			}

			// The handler is removed while index 0 is set, so the selection does not load the
			// calibration before Initialize does. It is then added back, so exactly one
			// subscription remains even when Initialize runs again. ScaleConfigs needs at least
			// one entry for index 0 to exist.
			cboScale.SelectedIndexChanged-=new EventHandler(cboSelectIndexChanged);
			cboScale.SelectedIndex=0;
			cboScale.SelectedIndexChanged+=new EventHandler(cboSelectIndexChanged);
		}

        private ScaleConfig SelectedScale
        {
            get
            {
                if (cboScale.SelectedIndex == -1)
                    return null;

                // Combo box items were added in ScaleConfigs order, so the selected index maps
                // straight to the matching configuration.
                return AppManager.WeighManager.ScaleConfigs[cboScale.SelectedIndex];
            }
        }

		private bool IsCellAssigned(byte cellsAssigned, byte cell)
		{
			// Cell n is bit n-1 of the mask: with cellsAssigned 0x05, cell 3 gives 4 and is
			// assigned, while cell 2 gives 2 and is not.
			byte val=(byte)Math.Pow(2,(double)(cell-1));
			
			if((val & cellsAssigned) != 0)
			{
				return true;
			}

			return false;
		}

		private void LoadCalTable(byte nScale)
		{
			try
			{
				myCalTableGrid.Rows.Clear();
				myCalTableGrid.ReBindings();
				for(byte i=1;i<=5;i++)
				{
					float fWt=AppManager.WeighManager.ISACProcess.ReadCalLookupWeight(nScale,i);

					float fMv=AppManager.WeighManager.ISACProcess.ReadCalLookupMv(nScale,i);

                    // A weight of float.MinValue leaves that point out of the grid, and the
                    // millivolt value is rounded to four decimals before display.
                    if (fWt != float.MinValue)
                    {
                        fMv = (float)Math.Round(fMv, 4);
                        myCalTableGrid.Add(fWt.ToString(), fMv.ToString());
                    }
				}
			}
			catch(Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
		}

		private void LoadTrimFactors(byte nScale)
		{
			try
			{
                myTrimFactorsGrid.Rows.Clear();
                myTrimFactorsGrid.ReBindings();
				for(byte i=1;i<=4;i++)
				{
					// Only cells 1 to 4 are checked, and only cells set in the selected scale's
					// AssignedCell mask get a row.
					if(IsCellAssigned(SelectedScale.AssignedCell, i))
					{
						float fVal=AppManager.WeighManager.ISACProcess.ReadNormalizationVal(i);

                        string strVal = CustomFormat.Format(fVal, SelectedScale.PrimaryDecimalPos, 4, "");

                        myTrimFactorsGrid.Add(i, strVal);
					}
				}

				myTrimFactorsGrid.ReBindings();
			}
			catch(Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}		
		}

		private void InitCalibration()
		{
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend();
				// Scale numbers are 1-based, so the second combo entry loads scale 2.
				byte nScale =(byte)(cboScale.SelectedIndex+1);
				LoadCalTable(nScale);
				LoadTrimFactors(nScale);
			}
			catch(Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);	
			}
			finally
			{
				// This runs whether or not a load threw, so the timer resumes after every attempt.
				AppManager.WeighManager.WeighAccessTimer.Start(250);
			}
		}

        private void WriteToISAC()
        {
            try
            {
                try
                {
                    AppManager.WeighManager.WeighAccessTimer.Suspend();

                    // Each grid row is written to the cell number shown in it.
                    for (byte i = 1; i <= myTrimFactorsGrid.Rows.Count; i++)
                    {                        
                        float val = myTrimFactorsGrid.Rows[i-1].Value;
                        // Rows are written in order, so a failure part way through leaves the
                        // earlier cells already written before the failure message appears.
                        AppManager.WeighManager.ISACProcess.WrireCalibrationTable(myTrimFactorsGrid.Rows[i-1].Cell, val);
                    }

                    MessageBox.Show("Write calibration table to ISAC device successfully.", "quaraRen");
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Write calibration table to ISAC device unsuccessfully.", "quaraRen");
                    RaiseStatusChangedEvent(this, ex.Message);	
                }
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

		private void ShowError(string msg)
		{
			MessageBox.Show(msg,
				"quaraRen",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1);
		}

		private void btSet_Click(object sender, System.EventArgs e)
		{
			WriteToISAC();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Form parent=this.TopLevelControl as Form;
			// The control must sit inside a Form, because its top-level control is closed
			// directly.
			parent.Close();
		}

		private void cboSelectIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection reloads nothing.
            if (cboScale.SelectedIndex == -1)
                return;

			InitCalibration();
        }

		#region // Desinger Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources =      new System.ComponentModel.ComponentResourceManager(typeof(CalibrationTablesControl));
            this.lblSetTrimFactors = new System.Windows.Forms.Label();
            this.cboScale = new System.Windows.Forms.ComboBox();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.btnSet = new Zalnolia.Controls.ImageButtom();
            this.myTrimFactorsGrid = new Zalnolia.quaraRen.UI.CalibrationTrimFactorsGrid();
            this.lblTrimFactors = new System.Windows.Forms.Label();
            this.myCalTableGrid = new Zalnolia.quaraRen.UI.CalibrationTableGrid();
            this.lblCalTable = new System.Windows.Forms.Label();
            this.lblScaleName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSetTrimFactors
            // 
            this.lblSetTrimFactors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetTrimFactors.Location = new System.Drawing.Point(145, 195);
            this.lblSetTrimFactors.Name = "lblSetTrimFactors";
            this.lblSetTrimFactors.Size = new System.Drawing.Size(95, 20);
            this.lblSetTrimFactors.Text = "Set Trim Factors";
            // 
            // cboScale
            // 
            this.cboScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboScale.Location = new System.Drawing.Point(77, 7);
            this.cboScale.Name = "cboScale";
            this.cboScale.Size = new System.Drawing.Size(160, 22);
            this.cboScale.TabIndex = 20;
            this.cboScale.SelectedIndexChanged+=new System.EventHandler(this.cboSelectIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(164, 236);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 15;
            this.btnClose.Click+=new System.EventHandler(this.btnClose_Click);
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.BackColor = System.Drawing.Color.Gainsboro;
            this.btnSet.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSet.Image = ((System.Drawing.Image)(resources.GetObject("btnSet.Image")));
            this.btnSet.Location = new System.Drawing.Point(164, 168);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(62, 25);
            this.btnSet.TabIndex = 10;
            this.btnSet.Click+=new System.EventHandler(this.btSet_Click);
            // 
            // myTrimFactorsGrid
            // 
            this.myTrimFactorsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myTrimFactorsGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.myTrimFactorsGrid.Location = new System.Drawing.Point(6, 168);
            this.myTrimFactorsGrid.Name = "myTrimFactorsGrid";
            this.myTrimFactorsGrid.Size = new System.Drawing.Size(138, 97);
            this.myTrimFactorsGrid.TabIndex = 0;
            // 
            // lblTrimFactors
            // 
            this.lblTrimFactors.Location = new System.Drawing.Point(4, 152);
            this.lblTrimFactors.Name = "lblTrimFactors";
            this.lblTrimFactors.Size = new System.Drawing.Size(77, 20);
            this.lblTrimFactors.Text = "Trim Factors";
            // 
            // myCalTableGrid
            // 
            this.myCalTableGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myCalTableGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.myCalTableGrid.Location = new System.Drawing.Point(5, 48);
            this.myCalTableGrid.Name = "myCalTableGrid";
            this.myCalTableGrid.Size = new System.Drawing.Size(233, 99);
            this.myCalTableGrid.TabIndex = 0;
            // 
            // lblCalTable
            // 
            this.lblCalTable.Location = new System.Drawing.Point(4, 33);
            this.lblCalTable.Name = "lblCalTable";
            this.lblCalTable.Size = new System.Drawing.Size(100, 20);
            this.lblCalTable.Text = "Calibration Table";
            // 
            // lblScaleName
            // 
            this.lblScaleName.Location = new System.Drawing.Point(4, 9);
            this.lblScaleName.Name = "lblScaleName";
            this.lblScaleName.Size = new System.Drawing.Size(73, 20);
            this.lblScaleName.Text = "Scale Name";
            // 
            // CalibrationTablesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.myTrimFactorsGrid);
            this.Controls.Add(this.myCalTableGrid);
            this.Controls.Add(this.cboScale);
            this.Controls.Add(this.lblScaleName);
            this.Controls.Add(this.lblCalTable);
            this.Controls.Add(this.lblTrimFactors);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.lblSetTrimFactors);
            this.Name = "CalibrationTablesControl";
            this.Size = new System.Drawing.Size(240, 270);
            this.ResumeLayout(false);
        }
		#endregion
		#endregion
	}
}
