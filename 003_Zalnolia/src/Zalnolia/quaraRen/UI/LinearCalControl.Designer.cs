using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.Exceptions;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    public class LinearCalControl : BaseUserControl, IFormEvents
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblScaleName;
        private Zalnolia.Controls.CustomCombo cboScales;
        private Zalnolia.Controls.ImageButtom btnStart;
        private Zalnolia.Controls.ImageButtom btnNoLoad;
        private Zalnolia.Controls.ImageButtom btnSave;
        private System.Windows.Forms.ListView lstWeight;
        private System.Windows.Forms.ColumnHeader colWeightValue;
        private System.Windows.Forms.ColumnHeader colOutput;
        private System.Windows.Forms.ListView lstLoadCells;
        private System.Windows.Forms.ColumnHeader colLoadcells;
        private Zalnolia.Controls.NumericTextBoxControl txtWeight;
        private System.Windows.Forms.Label lblCalWeight;
        private Zalnolia.Controls.ImageButtom btnMeasure;
        private System.Windows.Forms.Timer myCalibrateTimer;
        private TextBox txtHide;
        private Zalnolia.Controls.ImageButtom btnAbort;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinearCalControl));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem();
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem();
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem();
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem();
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem();
			this.lblScaleName = new System.Windows.Forms.Label();
			this.cboScales = new Zalnolia.Controls.CustomCombo();
			this.btnStart = new Zalnolia.Controls.ImageButtom();
			this.btnNoLoad = new Zalnolia.Controls.ImageButtom();
			this.btnSave = new Zalnolia.Controls.ImageButtom();
			this.lstWeight = new System.Windows.Forms.ListView();
			this.colWeightValue = new System.Windows.Forms.ColumnHeader();
			this.colOutput = new System.Windows.Forms.ColumnHeader();
			this.lstLoadCells = new System.Windows.Forms.ListView();
			this.colLoadcells = new System.Windows.Forms.ColumnHeader();
			this.txtWeight = new Zalnolia.Controls.NumericTextBoxControl();
			this.lblCalWeight = new System.Windows.Forms.Label();
			this.btnMeasure = new Zalnolia.Controls.ImageButtom();
			this.myCalibrateTimer = new System.Windows.Forms.Timer();
			this.txtHide = new System.Windows.Forms.TextBox();
			this.btnAbort = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			// 
			// lblScaleName
			// 
			this.lblScaleName.Location = new System.Drawing.Point(6, 6);
			this.lblScaleName.Name = "lblScaleName";
			this.lblScaleName.Size = new System.Drawing.Size(100, 20);
			this.lblScaleName.Text = "Scale Name";
			// 
			// cboScales
			// 
			this.cboScales.Location = new System.Drawing.Point(78, 4);
			this.cboScales.Name = "cboScales";
			this.cboScales.Size = new System.Drawing.Size(151, 22);
			this.cboScales.TabIndex = 1;
			this.cboScales.SelectedIndexChanged += new System.EventHandler(this.cboScales_SelectedIndexChanged);
			// 
			// btnStart
			// 
			this.btnStart.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
			this.btnStart.Location = new System.Drawing.Point(37, 32);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(62, 25);
			this.btnStart.TabIndex = 2;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnNoLoad
			// 
			this.btnNoLoad.Enabled = false;
			this.btnNoLoad.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnNoLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnNoLoad.Image")));
			this.btnNoLoad.Location = new System.Drawing.Point(102, 32);
			this.btnNoLoad.Name = "btnNoLoad";
			this.btnNoLoad.Size = new System.Drawing.Size(62, 25);
			this.btnNoLoad.TabIndex = 3;
			this.btnNoLoad.Click += new System.EventHandler(this.btnNoLoad_Click);
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(167, 32);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(62, 25);
			this.btnSave.TabIndex = 4;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lstWeight
			// 
			this.lstWeight.Columns.Add(this.colWeightValue);
			this.lstWeight.Columns.Add(this.colOutput);
			listViewItem1.Text = "";
			listViewItem1.SubItems.Add("");
			listViewItem2.Text = "";
			listViewItem2.SubItems.Add("");
			listViewItem3.Text = "";
			listViewItem3.SubItems.Add("");
			listViewItem4.Text = "";
			listViewItem4.SubItems.Add("");
			listViewItem5.Text = "";
			listViewItem5.SubItems.Add("");
			this.lstWeight.Items.Add(listViewItem1);
			this.lstWeight.Items.Add(listViewItem2);
			this.lstWeight.Items.Add(listViewItem3);
			this.lstWeight.Items.Add(listViewItem4);
			this.lstWeight.Items.Add(listViewItem5);
			this.lstWeight.Location = new System.Drawing.Point(6, 63);
			this.lstWeight.Name = "lstWeight";
			this.lstWeight.Size = new System.Drawing.Size(223, 98);
			this.lstWeight.TabIndex = 5;
			this.lstWeight.View = System.Windows.Forms.View.Details;
			// 
			// colWeightValue
			// 
			this.colWeightValue.Text = "Weight Value";
			this.colWeightValue.Width = 110;
			// 
			// colOutput
			// 
			this.colOutput.Text = "Output";
			this.colOutput.Width = 100;
			// 
			// lstLoadCells
			// 
			this.lstLoadCells.Columns.Add(this.colLoadcells);
			listViewItem6.Text = "";
			this.lstLoadCells.Items.Add(listViewItem6);
			this.lstLoadCells.Location = new System.Drawing.Point(6, 168);
			this.lstLoadCells.Name = "lstLoadCells";
			this.lstLoadCells.Size = new System.Drawing.Size(223, 60);
			this.lstLoadCells.TabIndex = 6;
			this.lstLoadCells.View = System.Windows.Forms.View.Details;
			// 
			// colLoadcells
			// 
			this.colLoadcells.Text = "Scale Output - Millivolts";
			this.colLoadcells.Width = 210;
			// 
			// txtWeight
			// 
			this.txtWeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtWeight.Location = new System.Drawing.Point(6, 236);
			this.txtWeight.Name = "txtWeight";
			this.txtWeight.Size = new System.Drawing.Size(93, 21);
			this.txtWeight.TabIndex = 7;
			// 
			// lblCalWeight
			// 
			this.lblCalWeight.Location = new System.Drawing.Point(105, 238);
			this.lblCalWeight.Name = "lblCalWeight";
			this.lblCalWeight.Size = new System.Drawing.Size(68, 20);
			this.lblCalWeight.Text = "Cal Weight";
			// 
			// btnMeasure
			// 
			this.btnMeasure.Enabled = false;
			this.btnMeasure.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnMeasure.Image = ((System.Drawing.Image)(resources.GetObject("btnMeasure.Image")));
			this.btnMeasure.Location = new System.Drawing.Point(167, 234);
			this.btnMeasure.Name = "btnMeasure";
			this.btnMeasure.Size = new System.Drawing.Size(62, 25);
			this.btnMeasure.TabIndex = 8;
			this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
			// 
			// myCalibrateTimer
			// 
			this.myCalibrateTimer.Interval = 50000;
			this.myCalibrateTimer.Tick += new System.EventHandler(this.myCalibrateTimer_Tick);
			// 
			// txtHide
			// 
			this.txtHide.Location = new System.Drawing.Point(39, 194);
			this.txtHide.Name = "txtHide";
			this.txtHide.Size = new System.Drawing.Size(100, 21);
			this.txtHide.TabIndex = 11;
			// 
			// btnAbort
			// 
			this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAbort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAbort.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnAbort.Image = ((System.Drawing.Image)(resources.GetObject("btnAbort.Image")));
			this.btnAbort.Location = new System.Drawing.Point(37, 32);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(62, 25);
			this.btnAbort.TabIndex = 12;
			this.btnAbort.Visible = false;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// LinearCalControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.btnMeasure);
			this.Controls.Add(this.lblCalWeight);
			this.Controls.Add(this.txtWeight);
			this.Controls.Add(this.lstLoadCells);
			this.Controls.Add(this.lstWeight);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnNoLoad);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.cboScales);
			this.Controls.Add(this.lblScaleName);
			this.Controls.Add(this.txtHide);
			this.Name = "LinearCalControl";
			this.Size = new System.Drawing.Size(240, 267);
			this.ResumeLayout(false);

		}
		#endregion

        #region Constructor
        public LinearCalControl()
        {
            InitializeComponent();
            InitializeGUI();
        }
        #endregion


        #region EventHandler
        private void InitializeGUI()
        {
            this.cboScales.DropDownStyle = ComboBoxStyle.DropDownList;
            List<ScaleConfig> scaleList = new List<ScaleConfig>(AppManager.WeighManager.ScaleConfigs);
            this.cboScales.DataSource = scaleList;
            this.cboScales.DisplayMember = "ScaleName";
            if (this.cboScales.Items.Count > 0)
            {
                this.cboScales.SelectedIndex = 0;
            }
            this.ParentChanged += new EventHandler(OnParentChanged);
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += new WeighChangedHandler(OnWeighChanged);

            this.txtWeight.OnNumericCanceled += new EventHandler(this.OnWeighCompleted);

            if (AppManager.WeighManager.SelectedScale != null && this.cboScales.Items.Count > AppManager.WeighManager.SelectedScale.ScaleNum - 1)
            {

                this.cboScales.SelectedIndex = AppManager.WeighManager.SelectedScale.ScaleNum - 1;
            }
            else
            {
                this.cboScales.SelectedIndex = 0;
            }

            this.txtWeight.OnNumericEntered += new EventHandler(this.OnWeighCompleted);
        }
        private void OnWeighCompleted(object sender, EventArgs e)
        {
            this.txtHide.Focus();
        }

        private void OnParentChanged(object sender, EventArgs e)
        {
            Form parentForm = this.TopLevelControl as Form;
            if (parentForm != null)
            {
                parentForm.Closing += new CancelEventHandler(OnFormClosing);
            }

        }
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(OnWeighChanged);
        }

        private void OnWeighChanged(byte scale, float weigh)
        {
            LoadCellCorrected(SelectedScale);
        }

        private void cboScales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                ScaleConfig selectedScale = this.cboScales.SelectedItem as ScaleConfig;
                LoadWeightPoint(selectedScale.ScaleNum);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void LoadWeightPoint(byte nScale)
        {
            this.lstWeight.Items.Clear();

            try
            {
                for (byte i = 1; i <= 5; ++i)
                {
                    float nValue = AppManager.WeighManager.ISACProcess.ReadCalLookupWeight(nScale, i);
                    float vValue = AppManager.WeighManager.ISACProcess.ReadCalLookupMv(nScale, i);

                    if (nValue != float.MinValue)
                    {
                        vValue = (float)System.Math.Round(vValue, 4);
                        this.lstWeight.Items.Add(new ListViewItem(new string[] { nValue.ToString(), vValue.ToString() }));
                    }
                }
            }
            catch (Exception e)
            {
                RaiseStatusChangedEvent(this, e.Message);
            }

        }

        private void LoadCellCorrected(ScaleConfig config)
        {
            try
            {


                float nValue = AppManager.WeighManager.ISACProcess.ReadScaleMv(config.ScaleNum);
                nValue = (float)System.Math.Round(nValue, 4);

                this.lstLoadCells.Items[0].Text = nValue.ToString();
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private ScaleConfig SelectedScale
        {
            get { return this.cboScales.SelectedItem as ScaleConfig; }
        }

        #endregion

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                this.lstWeight.Items.Clear();
                AppManager.WeighManager.ISACProcess.StartLinearCalibration(SelectedScale);
                this.RaiseStatusChangedEvent(this, "Remove weights from scale. Click No Load.");

                this.myCalibrateTimer.Enabled = true;
                this.btnNoLoad.Enabled = true;
                this.btnMeasure.Enabled = false;
                this.btnSave.Enabled = false;

                SetStart(true);

            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void ProcessError( Exception ex )
        {
            ProtocolException pEx = ex as ProtocolException;
            if( null != pEx && 141 == pEx.Code )
            {
                ShowErrorMsg("Unstable");
            }
            else
            {
                ShowCriticalErrorMsg(ex.Message);
                AbortCalibrate();
            }
        }
        
        private void ShowErrorMsg( string msg )
        {
            RaiseStatusChangedEvent(this, msg);
        }

        private void ShowCriticalErrorMsg(string msg)
        {
          
            System.Windows.Forms.MessageBox.Show(msg, "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
        }

		private void AbortCalibrate()
		{
			try
			{				
				this.SetStart(false);
				this.btnNoLoad.Enabled = false;
				this.btnMeasure.Enabled = false;
				this.btnSave.Enabled = false;
				AppManager.WeighManager.ISACProcess.AbortCalibration();
			}
			catch(Exception ex)
			{
				this.RaiseStatusChangedEvent(this, ex.Message);
			}
		}



        private void btnNoLoad_Click(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.NoLoadLinearCalibration();

                LoadWeightPoint(this.SelectedScale.ScaleNum);

                AppManager.WeighManager.ISACProcess.CalibrateWeight(0f);


                LoadWeightPoint(SelectedScale.ScaleNum);


                this.RaiseStatusChangedEvent(this, "Input Cal Weight,load Scale,click Measure.");
                this.btnMeasure.Enabled = true;
                this.btnSave.Enabled = false;
                this.btnNoLoad.Enabled = false;
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                this.myCalibrateTimer.Enabled = false;
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                float weight = Single.Parse(this.txtWeight.Text);
                AppManager.WeighManager.ISACProcess.CalibrateWeight(weight);

                LoadWeightPoint(SelectedScale.ScaleNum);

                this.RaiseStatusChangedEvent(this, "Click Save to Save the calibration Table");
                this.btnSave.Enabled = true;
                this.myCalibrateTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                this.txtHide.Focus();
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                float weight = Single.Parse(this.txtWeight.Text);
                if (AppManager.WeighManager.ISACProcess.SaveCalibrationTable(this.SelectedScale.ScaleNum, weight))
                {
                    this.RaiseStatusChangedEvent(this, "Finish");
                    this.myCalibrateTimer.Enabled = false;
                    this.SetStart(false);
                    CloseParentForm();
                }
                else
                {
                    RaiseStatusChangedEvent(this, "Click Save to Save the calibration Table");
                }
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void CloseParentForm()
        {
            Form parentForm = this.TopLevelControl as Form;
            parentForm.Close();
        }

        private void myCalibrateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                if (!this.btnAbort.Visible)
                {
                    this.myCalibrateTimer.Enabled = false;
                    return;
                }

                AppManager.WeighManager.ISACProcess.SetAlgorithmState(5);
                AppManager.WeighManager.ISACProcess.StartAlgorithm();

            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {

                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }

        }

        #region IFormEvents Members

        public void OnClosing(object sender, CancelEventArgs e)
        {
            if (this.btnAbort.Visible)
            {
                System.Windows.Forms.MessageBox.Show("Please complete or abort the current calibration", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
            }
        }

        public void OnLoading(object sender, EventArgs e)
        {
            
        }

        #endregion

        private void btnAbort_Click(object sender, EventArgs e)
        {
			try
			{
                AppManager.WeighManager.WeighAccessTimer.Suspend();
				this.AbortCalibrate();
				CloseParentForm();
			}
			catch (Exception ex)
			{
				ProcessError(ex);
			}
			finally
			{
                AppManager.WeighManager.WeighAccessTimer.Start(250);
			}
        }

        private void SetStart(bool bStarted)
        {
            this.myCalibrateTimer.Enabled = bStarted;
            this.btnStart.Visible = !bStarted;
            this.btnAbort.Visible = bStarted;
        }
	}
}
