/*
 * Shows and edits the calibration data of one scale on the ISAC device. Initialize fills the scale
 * list from WeighManager.ScaleConfigs and then loads that scale's five-point calibration table and
 * the trim factors of its assigned cells into two grids. Choosing another scale reloads both
 * grids, and the Set button writes both grids back to the device. Every device access runs with
 * the WeighAccessTimer suspended and resumes it afterwards. Errors are passed on through
 * RaiseStatusChangedEvent.
 */
using Zalnolia.quaraRen.UI;
using Zalnolia.quaraRen.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
	public class CalibrationTablesControl : BaseUserControl
	{
		private System.ComponentModel.IContainer components;

		private CalibrationTrimFactorsGrid myTrimFactorsGrid;

		private Zalnolia.Controls.ImageButtom btnSet;

		private Zalnolia.Controls.ImageButtom btnClose;

		private ComboBox cboScale;

		private Label lblTrimFactors;

		private CalibrationTableGrid myCalTableGrid;

		private Label lblCalTable;

		private Label lblScaleName;
		public CalibrationTablesControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The combo box must be filled before InitCalibration, because InitCalibration takes the
		/// scale number from the selected index.
		/// </summary>
		public override void Initialize()
		{
			InitScaleNameComboBox();
			InitCalibration();
		}
		private void InitScaleNameComboBox()
		{
			cboScale.DropDownStyle = ComboBoxStyle.DropDownList;
			cboScale.Items.Clear();
			foreach (Data.ScaleConfig myScaleConfig in AlvaRia.TMR.Manager.AppManager.WeighManager.ScaleConfigs)
			{
				cboScale.Items.Add(myScaleConfig.ScaleName);
			}
			// The handler is detached while index 0 is set, so the table is not loaded twice:
			// Initialize loads it right after. Setting index 0 throws if ScaleConfigs is empty.
			cboScale.SelectedIndexChanged -= new EventHandler(this.cboSelectIndexChanged);
			cboScale.SelectedIndex = 0;
			cboScale.SelectedIndexChanged += new EventHandler(this.cboSelectIndexChanged);
		}
		private Data.ScaleConfig SelectedScale
		{
			get
			{
				if (cboScale.SelectedIndex == -1)
				{
					return null;
				}
				// The combo index matches the ScaleConfigs index because the items were added in
				// that order.
				return AlvaRia.TMR.Manager.AppManager.WeighManager.ScaleConfigs[cboScale.SelectedIndex];
			}
		}
		private bool IsCellAssigned(byte cellsAssigned, byte cell)
		{
			// Cell n maps to bit n-1. For example, cellsAssigned 0x05 gives true for cells 1 (mask
			// 1) and 3 (mask 4).
			byte nCell = (byte)System.Math.Pow(2, (double)(cell - 1));
			if ((nCell & cellsAssigned) != 0)
			{
				return true;
			}
			return false;
		}
		private void WriteCalTable(byte nScale)
		{
			foreach (CalibrationTableGrid.GridItem item in this.myCalTableGrid.Rows)
			{
				// Non-numeric grid text throws here. WriteToISAC then reports failure, and any
				// points already written stay written.
				float weight = float.Parse(item.Weight);
				float rawWt = float.Parse(item.Output);
				AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.WriteCalLookupWeight(nScale, item.Point, weight);
				AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.WriteCalLookupMv(nScale, item.Point, rawWt);
			}
		}
		private void LoadCalTable(byte nScale)
		{
			try
			{
				myCalTableGrid.Rows.Clear();
				myCalTableGrid.ReBindings();
				// The device holds calibration points 1 to 5. A weight of float.MinValue marks an
				// unused point, which is left out of the grid.
				for (byte i = 1; i <= 5; i++)
				{
					float wt = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadCalLookupWeight(nScale, i);
					float rawWt = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadCalLookupMv(nScale, i);
					if (wt != float.MinValue)
					{
						// Only the mV output is rounded, to four decimals: 1.234567 becomes
						// 1.2346.
						rawWt = (float)System.Math.Round((double)rawWt, 4);
						myCalTableGrid.Add(i, wt.ToString(), rawWt.ToString());
					}
				}
			}
			catch (Exception e)
			{
				RaiseStatusChangedEvent(this, e.Message);
			}
		}
		private void LoadTrimFactors(byte nScale)
		{
			try
			{
				myTrimFactorsGrid.Rows.Clear();
				myTrimFactorsGrid.ReBindings();
				for (byte i = 1; i <= 4; i++)
				{
					// Only the cells whose bits are set in the selected scale's AssignedCell are
					// listed. Each cell's value is read by cell number alone.
					if (IsCellAssigned(SelectedScale.AssignedCell, i))
					{
						float val = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadNormalizationVal(i);
						myTrimFactorsGrid.Add(i, val);
					}
				}
				myTrimFactorsGrid.ReBindings();
			}
			catch (Exception e)
			{
				RaiseStatusChangedEvent(this, e.Message);
			}
		}
		private void InitCalibration()
		{
			try
			{
				// The timer is paused so that its periodic device access does not interleave with
				// these reads. The finally block always restarts it.
				AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Suspend();
				// The scale number is the 1-based combo index, while WriteToISAC uses
				// SelectedScale.ScaleNum.
				byte nScale = (byte)(cboScale.SelectedIndex + 1);
				LoadCalTable(nScale);
				LoadTrimFactors(nScale);
			}
			catch (Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
			finally
			{
				AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Resume(250);
			}
		}
		private void WriteToISAC()
		{
			try
			{
				AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Suspend();
				// Each trim row is written to the cell it was loaded from.
				for (byte i = 1; i <= myTrimFactorsGrid.Rows.Count; i++)
				{
					float val = myTrimFactorsGrid.Rows[i - 1].Value;
					AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.WrireCalibrationTable(myTrimFactorsGrid.Rows[i - 1].Cell, val);
				}
				WriteCalTable(this.SelectedScale.ScaleNum);
				MessageBox.Show("Write calibration table to ISAC device successfully.", "quaraRen");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Write calibration table to ISAC device unsuccessfully.", "quaraRen");
				RaiseStatusChangedEvent(this, ex.Message);
			}
			finally
			{
				AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Resume(250);
			}
		}
		private void ShowError(string msg)
		{
			MessageBox.Show(msg, "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
		private void btSet_Click(object sender, EventArgs e)
		{
			WriteToISAC();
		}
		private void btnClose_Click(object sender, EventArgs e)
		{
			// TopLevelControl is null, or not a Form, when the control is not hosted in a form.
			Form myF = this.TopLevelControl as Form;
			myF.Close();
		}
		private void cboSelectIndexChanged(object sender, EventArgs e)
		{
			if (cboScale.SelectedIndex == -1)
			{
				return;
			}
			InitCalibration();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationTablesControl));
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
			// cboScale
			// 
			this.cboScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cboScale.Location = new System.Drawing.Point(77, 7);
			this.cboScale.Name = "cboScale";
			this.cboScale.Size = new System.Drawing.Size(160, 22);
			this.cboScale.TabIndex = 20;
			this.cboScale.SelectedIndexChanged += new System.EventHandler(this.cboSelectIndexChanged);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(164, 199);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(62, 25);
			this.btnClose.TabIndex = 15;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
			this.btnSet.Click += new System.EventHandler(this.btSet_Click);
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
			this.Name = "CalibrationTablesControl";
			this.Size = new System.Drawing.Size(240, 270);
			this.ResumeLayout(false);

		}

	}
}
