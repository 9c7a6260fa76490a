using System;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;

namespace AlvaRia.TMR.UI
{
	/// <summary>
	/// Calibrates a scale without test weights: the capacity and sensitivity (mV/V) of its load
	/// cells are written to the cells, the empty scale gives the zero point through the linear
	/// calibration algorithm, and the span point follows from the cells' data sheet.
	/// </summary>
	public class TheoreticalCalCtrl : BaseUserControl
	{
		private Label lblScaleName;
		private ComboBox cboScale;
		private Label lblCells;
		private Label lblCellList;
		private Label lblCapacity;
		private Zalnolia.Controls.NumericTextBoxControl txtCapacity;
		private Label lblSensitivity;
		private Zalnolia.Controls.NumericTextBoxControl txtSensitivity;
		private Label lblHint;
		private Zalnolia.Controls.ImageButtom btnCalibrate;
		private Zalnolia.Controls.ImageButtom btnClose;

		public TheoreticalCalCtrl()
		{
			InitializeComponent();
			ResourceHelper.LoadImage(btnCalibrate, "AlvaRia.TMR.Images.btn76x39.gif");
			ResourceHelper.LoadImage(btnClose, "AlvaRia.TMR.Images.btn76x39.gif");
		}

		public override void Initialize()
		{
			cboScale.SelectedIndexChanged -= new EventHandler(cboScale_SelectedIndexChanged);
			cboScale.Items.Clear();
			foreach (ScaleConfig config in AppManager.WeighManager.ScaleConfigs)
			{
				cboScale.Items.Add(config.ScaleName);
			}
			cboScale.SelectedIndex = AppManager.WeighManager.SelectedScale.ScaleNum - 1;
			cboScale.SelectedIndexChanged += new EventHandler(cboScale_SelectedIndexChanged);
			LoadCells();
		}

		private ScaleConfig SelectedScale
		{
			get { return AppManager.WeighManager.ScaleConfigs[cboScale.SelectedIndex]; }
		}

		/// <summary>
		/// Cell n belongs to the scale when bit n - 1 of its AssignedCell is set.
		/// </summary>
		private bool IsCellAssigned(byte cell)
		{
			return (SelectedScale.AssignedCell & (1 << (cell - 1))) != 0;
		}

		/// <summary>
		/// Shows the scale's cells and the capacity and sensitivity of the first of them.
		/// </summary>
		private void LoadCells()
		{
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend();
				lblCellList.Text = string.Empty;
				for (byte i = 4; i >= 1; i--)
				{
					if (IsCellAssigned(i))
					{
						LoadCellConfig cell = new LoadCellConfig(i);
						AppManager.WeighManager.ISACProcess.ReadCell(cell);
						txtCapacity.Text = cell.Capacity.ToString();
						txtSensitivity.Text = cell.mV.ToString();
						if (lblCellList.Text == string.Empty)
							lblCellList.Text = i.ToString();
						else
							lblCellList.Text = i.ToString() + ", " + lblCellList.Text;
					}
				}
			}
			catch (Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume(250);
			}
		}

		/// <summary>
		/// Each cell of the scale gets the capacity and sensitivity entered. The linear calibration
		/// takes the empty scale as point 1 and is saved; point 2 then lies the cells' summed output
		/// (sensitivity times the number of cells) above it, at their summed capacity, and points 3
		/// to 5 are marked unused.
		/// </summary>
		private void Calibrate()
		{
			float capacity;
			float sensitivity;
			try
			{
				capacity = float.Parse(txtCapacity.Text);
				sensitivity = float.Parse(txtSensitivity.Text);
			}
			catch
			{
				capacity = sensitivity = 0;
			}
			if (capacity <= 0 || sensitivity <= 0)
			{
				RaiseStatusChangedEvent(this, "Capacity and sensitivity must be greater than zero.");
				return;
			}
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend();
				byte scale = SelectedScale.ScaleNum;
				int cells = 0;
				for (byte i = 1; i <= 4; i++)
				{
					if (IsCellAssigned(i))
					{
						LoadCellConfig cell = new LoadCellConfig(i);
						AppManager.WeighManager.ISACProcess.ReadCell(cell);
						cell.Capacity = capacity;
						cell.mV = sensitivity;
						AppManager.WeighManager.ISACProcess.WriteCell(cell);
						cells++;
					}
				}
				if (cells == 0)
				{
					RaiseStatusChangedEvent(this, "No load cell is assigned to this scale.");
					return;
				}
				AppManager.WeighManager.ISACProcess.StartLinearCalibration(SelectedScale);
				AppManager.WeighManager.ISACProcess.NoLoadLinearCalibration();
				AppManager.WeighManager.ISACProcess.CalibrateWeight(0f);
				AppManager.WeighManager.ISACProcess.SaveCalibrationTable(scale, 0f);

				float zeroMv = AppManager.WeighManager.ISACProcess.ReadCalLookupMv(scale, 1);
				AppManager.WeighManager.ISACProcess.WriteCalLookupWeight(scale, 2, capacity * cells);
				AppManager.WeighManager.ISACProcess.WriteCalLookupMv(scale, 2, zeroMv + sensitivity * cells);
				for (byte point = 3; point <= 5; point++)
				{
					AppManager.WeighManager.ISACProcess.WriteCalLookupWeight(scale, point, float.MinValue);
				}
				RaiseStatusChangedEvent(this, "Finish");
			}
			catch (Exception ex)
			{
				RaiseStatusChangedEvent(this, ex.Message);
			}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume(250);
			}
		}

		private void cboScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadCells();
		}

		private void btnCalibrate_Click(object sender, EventArgs e)
		{
			Calibrate();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Form form = this.TopLevelControl as Form;
			form.Close();
		}

		private void InitializeComponent()
		{
			this.lblScaleName = new System.Windows.Forms.Label();
			this.cboScale = new System.Windows.Forms.ComboBox();
			this.lblCells = new System.Windows.Forms.Label();
			this.lblCellList = new System.Windows.Forms.Label();
			this.lblCapacity = new System.Windows.Forms.Label();
			this.txtCapacity = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblSensitivity = new System.Windows.Forms.Label();
			this.txtSensitivity = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblHint = new System.Windows.Forms.Label();
			this.btnCalibrate = new Zalnolia.Controls.ImageButtom();
			this.btnClose = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			this.lblScaleName.Location = new System.Drawing.Point(3, 8);
			this.lblScaleName.Size = new System.Drawing.Size(100, 20);
			this.lblScaleName.Text = "Scale";
			this.cboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScale.Location = new System.Drawing.Point(110, 5);
			this.cboScale.Size = new System.Drawing.Size(126, 22);
			this.lblCells.Location = new System.Drawing.Point(3, 38);
			this.lblCells.Size = new System.Drawing.Size(100, 20);
			this.lblCells.Text = "Load cells";
			this.lblCellList.Location = new System.Drawing.Point(110, 38);
			this.lblCellList.Size = new System.Drawing.Size(126, 20);
			this.lblCapacity.Location = new System.Drawing.Point(3, 68);
			this.lblCapacity.Size = new System.Drawing.Size(100, 20);
			this.lblCapacity.Text = "Cell capacity";
			this.txtCapacity.Location = new System.Drawing.Point(110, 65);
			this.txtCapacity.Size = new System.Drawing.Size(126, 21);
			this.lblSensitivity.Location = new System.Drawing.Point(3, 98);
			this.lblSensitivity.Size = new System.Drawing.Size(105, 20);
			this.lblSensitivity.Text = "Sensitivity (mV/V)";
			this.txtSensitivity.Location = new System.Drawing.Point(110, 95);
			this.txtSensitivity.Size = new System.Drawing.Size(126, 21);
			this.lblHint.Location = new System.Drawing.Point(3, 130);
			this.lblHint.Size = new System.Drawing.Size(233, 40);
			this.lblHint.Text = "Remove all weight from the scale, then click Calibrate.";
			this.btnCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCalibrate.BackColor = System.Drawing.Color.Silver;
			this.btnCalibrate.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCalibrate.Location = new System.Drawing.Point(81, 205);
			this.btnCalibrate.Size = new System.Drawing.Size(76, 39);
			this.btnCalibrate.Text = "Calibrate";
			this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.Color.Silver;
			this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnClose.Location = new System.Drawing.Point(160, 205);
			this.btnClose.Size = new System.Drawing.Size(76, 39);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.lblScaleName);
			this.Controls.Add(this.cboScale);
			this.Controls.Add(this.lblCells);
			this.Controls.Add(this.lblCellList);
			this.Controls.Add(this.lblCapacity);
			this.Controls.Add(this.txtCapacity);
			this.Controls.Add(this.lblSensitivity);
			this.Controls.Add(this.txtSensitivity);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.btnCalibrate);
			this.Controls.Add(this.btnClose);
			this.Name = "TheoreticalCalCtrl";
			this.Size = new System.Drawing.Size(240, 267);
			this.ResumeLayout(false);
		}
	}
}
