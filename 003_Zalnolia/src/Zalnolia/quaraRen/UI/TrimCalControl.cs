/*
 * Runs a trim calibration of one scale's load cells as a WinForms control. Initialize fills the
 * scale combo and subscribes to weigh changes, so the load cell list shows corrected outputs for
 * the selected scale. The buttons follow a fixed order: Start, then No Load at position 0, then
 * one Measure per position with the entered weight, then Save, which shows the normalization value
 * of each assigned cell. Every device step suspends the shared WeighAccessTimer and restarts it at
 * 250 in a finally block. m_nPos carries the current position between clicks, and myTimer repeats
 * an algorithm command while a calibration is active.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;

using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Data;


namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// Summary description for TrimCal.
    /// </summary>
    public class TrimCalControl : BaseUserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListView lstTrimCal;
        private System.Windows.Forms.ColumnHeader colPosition;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.Label lblScaleName;
        private Zalnolia.Controls.CustomCombo cboScale;
        private Zalnolia.Controls.BorderPanelControl pnlTrimCal;
        private Zalnolia.Controls.BorderPanelControl pnlTrimFactors;
        private System.Windows.Forms.ListView lstTrimFactors;
        private System.Windows.Forms.ColumnHeader colCell;
        private System.Windows.Forms.ColumnHeader colValue;
        private Zalnolia.Controls.ImageButtom btnStart;
        private Zalnolia.Controls.ImageButtom btnNoload;
        private Zalnolia.Controls.ImageButtom btnSave;
        private System.Windows.Forms.ListView lstLoadCells;
        private System.Windows.Forms.ColumnHeader colLoadCellOutputs;
        private Zalnolia.Controls.NumericTextBoxControl txtWeight;
        private System.Windows.Forms.Label lblWeight;
        private Zalnolia.Controls.ImageButtom btnMeasure;
        private System.Windows.Forms.TextBox txtHide;
        private System.Windows.Forms.Label lblTrimFactors;
        private System.Windows.Forms.Label label1;
        private Zalnolia.Controls.ImageButtom btnAbort;
        /// <summary>
        /// Ticks every 55000 ms as set in InitializeComponent, and is only enabled through SetStart
        /// while a calibration is started.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;

        /// <summary>
        /// Last measured position: No Load sets it to 0, and each Measure raises it by one before
        /// the call, to at most 4. ProcessError lowers it on an unstable reading so the same
        /// position can be measured again.
        /// </summary>
        private byte m_nPos = 0;
        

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimCalControl));
            this.lblScaleName = new System.Windows.Forms.Label();
            this.lstLoadCells = new System.Windows.Forms.ListView();
            this.colLoadCellOutputs = new System.Windows.Forms.ColumnHeader();
            this.lblWeight = new System.Windows.Forms.Label();
            this.txtHide = new System.Windows.Forms.TextBox();
            this.myTimer = new System.Windows.Forms.Timer();
            this.btnMeasure = new Zalnolia.Controls.ImageButtom();
            this.txtWeight = new Zalnolia.Controls.NumericTextBoxControl();
            this.btnSave = new Zalnolia.Controls.ImageButtom();
            this.btnNoload = new Zalnolia.Controls.ImageButtom();
            this.btnAbort = new Zalnolia.Controls.ImageButtom();
            this.btnStart = new Zalnolia.Controls.ImageButtom();
            this.pnlTrimFactors = new Zalnolia.Controls.BorderPanelControl();
            this.lblTrimFactors = new Label();
            this.lstTrimFactors = new System.Windows.Forms.ListView();
            this.colCell = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.pnlTrimCal = new Zalnolia.Controls.BorderPanelControl();
            this.label1 = new Label();
            this.lstTrimCal = new System.Windows.Forms.ListView();
            this.colPosition = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.cboScale = new Zalnolia.Controls.CustomCombo();
            this.pnlTrimFactors.SuspendLayout();
            this.pnlTrimCal.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblScaleName
            // 
            this.lblScaleName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblScaleName.Location = new System.Drawing.Point(4, 9);
            this.lblScaleName.Name = "lblScaleName";
            this.lblScaleName.Size = new System.Drawing.Size(39, 17);
            this.lblScaleName.Text = "Scale";
            // 
            // lstLoadCells
            // 
            this.lstLoadCells.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lstLoadCells.Columns.Add(this.colLoadCellOutputs);
            this.lstLoadCells.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            listViewItem1.Text = "";
            this.lstLoadCells.Items.Add(listViewItem1);
            this.lstLoadCells.Location = new System.Drawing.Point(3, 161);
            this.lstLoadCells.Name = "lstLoadCells";
            this.lstLoadCells.Size = new System.Drawing.Size(237, 52);
            this.lstLoadCells.TabIndex = 12;
            this.lstLoadCells.View = System.Windows.Forms.View.Details;
            // 
            // colLoadCellOutputs
            // 
            this.colLoadCellOutputs.Text = "Load Cell Outputs";
            this.colLoadCellOutputs.Width = 179;
            // 
            // lblWeight
            // 
            this.lblWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblWeight.Location = new System.Drawing.Point(113, 223);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(58, 17);
            this.lblWeight.Text = "Cal Weight";
            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(32, 188);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(42, 21);
            this.txtHide.TabIndex = 21;
            // 
            // myTimer
            // 
            this.myTimer.Interval = 55000;
            this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMeasure.Enabled = false;
            this.btnMeasure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnMeasure.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnMeasure.Image = ((System.Drawing.Image)(resources.GetObject("btnMeasure.Image")));
            this.btnMeasure.Location = new System.Drawing.Point(176, 219);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(62, 25);
            this.btnMeasure.TabIndex = 16;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // txtWeight
            // 
            this.txtWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtWeight.Location = new System.Drawing.Point(3, 221);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(109, 21);
            this.txtWeight.TabIndex = 13;
            this.txtWeight.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtWeight.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(177, 29);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 25);
            this.btnSave.TabIndex = 11;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNoload
            // 
            this.btnNoload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNoload.Enabled = false;
            this.btnNoload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnNoload.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnNoload.Image = ((System.Drawing.Image)(resources.GetObject("btnNoload.Image")));
            this.btnNoload.Location = new System.Drawing.Point(110, 29);
            this.btnNoload.Name = "btnNoload";
            this.btnNoload.Size = new System.Drawing.Size(62, 25);
            this.btnNoload.TabIndex = 11;
            this.btnNoload.Click += new System.EventHandler(this.btnNoload_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnAbort.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnAbort.Image = ((System.Drawing.Image)(resources.GetObject("btnAbort.Image")));
            this.btnAbort.Location = new System.Drawing.Point(42, 29);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(62, 25);
            this.btnAbort.TabIndex = 11;
            this.btnAbort.Visible = false;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnStart.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Location = new System.Drawing.Point(42, 29);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(62, 25);
            this.btnStart.TabIndex = 11;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // pnlTrimFactors
            // 
            this.pnlTrimFactors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTrimFactors.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTrimFactors.Controls.Add(this.lblTrimFactors);
            this.pnlTrimFactors.Controls.Add(this.lstTrimFactors);
            this.pnlTrimFactors.FrameFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.pnlTrimFactors.FrameText = "";
            this.pnlTrimFactors.Location = new System.Drawing.Point(123, 59);
            this.pnlTrimFactors.Name = "pnlTrimFactors";
            this.pnlTrimFactors.Size = new System.Drawing.Size(117, 98);
            // 
            // lblTrimFactors
            // 
            this.lblTrimFactors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblTrimFactors.Location = new System.Drawing.Point(1, 3);
            this.lblTrimFactors.Name = "lblTrimFactors";
            this.lblTrimFactors.Size = new System.Drawing.Size(81, 13);
            this.lblTrimFactors.Text = "Trim Factors";
            // 
            // lstTrimFactors
            // 
            this.lstTrimFactors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lstTrimFactors.Columns.Add(this.colCell);
            this.lstTrimFactors.Columns.Add(this.colValue);
            this.lstTrimFactors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lstTrimFactors.Location = new System.Drawing.Point(0, 19);
            this.lstTrimFactors.Name = "lstTrimFactors";
            this.lstTrimFactors.Size = new System.Drawing.Size(117, 79);
            this.lstTrimFactors.TabIndex = 3;
            this.lstTrimFactors.View = System.Windows.Forms.View.Details;
            // 
            // colCell
            // 
            this.colCell.Text = "Cell";
            this.colCell.Width = 32;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 72;
            // 
            // pnlTrimCal
            // 
            this.pnlTrimCal.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTrimCal.Controls.Add(this.label1);
            this.pnlTrimCal.Controls.Add(this.lstTrimCal);
            this.pnlTrimCal.FrameFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.pnlTrimCal.FrameText = "";
            this.pnlTrimCal.Location = new System.Drawing.Point(3, 59);
            this.pnlTrimCal.Name = "pnlTrimCal";
            this.pnlTrimCal.Size = new System.Drawing.Size(117, 98);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(1, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.Text = "TrimCal";
            // 
            // lstTrimCal
            // 
            this.lstTrimCal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lstTrimCal.Columns.Add(this.colPosition);
            this.lstTrimCal.Columns.Add(this.colStatus);
            this.lstTrimCal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lstTrimCal.Location = new System.Drawing.Point(0, 19);
            this.lstTrimCal.Name = "lstTrimCal";
            this.lstTrimCal.Size = new System.Drawing.Size(117, 79);
            this.lstTrimCal.TabIndex = 3;
            this.lstTrimCal.View = System.Windows.Forms.View.Details;
            // 
            // colPosition
            // 
            this.colPosition.Text = "Position";
            this.colPosition.Width = 50;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 60;
            // 
            // cboScale
            // 
            this.cboScale.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cboScale.Location = new System.Drawing.Point(40, 4);
            this.cboScale.Name = "cboScale";
            this.cboScale.Size = new System.Drawing.Size(100, 21);
            this.cboScale.TabIndex = 7;
            // 
            // TrimCalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.lstLoadCells);            
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNoload);            
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.pnlTrimFactors);
            this.Controls.Add(this.pnlTrimCal);            
            this.Controls.Add(this.cboScale);
            this.Controls.Add(this.lblScaleName);
            this.Controls.Add(this.txtHide);
            this.Name = "TrimCalControl";
            this.Size = new System.Drawing.Size(242, 248);
            this.pnlTrimFactors.ResumeLayout(false);
            this.pnlTrimCal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only builds the child controls, so the combo stays empty until the host calls
        /// Initialize.
        /// </summary>
        public TrimCalControl()
        {
            // This call is required by the Win Form Designer.
            InitializeComponent();           
        }

        #region Implementation

        private void Init()
        {
            // Copies the scale configs into a List that serves as the combo's DataSource.
            List<ScaleConfig> scales = new List<ScaleConfig>( AppManager.WeighManager.ScaleConfigs );

            cboScale.DataSource = scales;
            cboScale.DisplayMember = "ScaleName";

            if (cboScale.Items.Count > 0)
                cboScale.SelectedIndex = 0;

            // The combo is disabled, so the calibration always targets the first scale in the
            // list.
            cboScale.Enabled = false;
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        private ScaleConfig SelectedScale
        {
            get { return cboScale.SelectedItem as ScaleConfig; }
        }

        #region IPlugin Members

        /// <summary>
        /// Undoes the subscription made in Initialize. The two calls must be paired, because a
        /// second Initialize alone would add the handler twice.
        /// </summary>
        public override void UnInitialize()
        {
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= OnWeighChanged;
        }

        public override void Initialize()
        {
            Init();

            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += OnWeighChanged;
        }

        #endregion

        #region Weigh Control Implementation

        private void OnWeighChanged(byte scale, float weigh)
        {
            // Weigh events for other scale numbers are ignored.
            if (scale == this.SelectedScale.ScaleNum)
            {
                LoadOutputs();
            }
        }

        /// <summary>
        /// Rebuilds the output list with one row per assigned cell, in order from cell 1 to cell 4,
        /// each rounded to 4 decimals. If a read fails, the error goes to the status event and the
        /// rows added so far remain.
        /// </summary>
        private void LoadOutputs()
        {
            //load cells outputs	           
            lstLoadCells.Items.Clear();
            try
            {
                for (byte i = 1; i <= 4; i++)
                {
                    if (IsCellAssigned(SelectedScale.AssignedCell, i) == true)
                    {
                        float output = AppManager.WeighManager.ISACProcess.ReadCorrectedCell(i);

                        output = (float)Math.Round(output, 4);
                        lstLoadCells.Items.Add(new ListViewItem(output.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private bool IsCellAssigned(byte cellsAssigned, byte cell)
        {
            // Cell n maps to bit n-1: cell 1 gives 0x01, cell 3 gives 0x04, cell 4 gives 0x08. For
            // example, AssignedCell 0x0B (binary 1011) reports cells 1, 2 and 4 as assigned.
            byte mask = (byte)Math.Pow(2, (cell - 1));

            if ((mask & cellsAssigned) != 0)
            {
                return true;
            }

            return false;
        }

        private void OnEnterCompleted(object sender, EventArgs e)
        {
            // Shared by the entered and canceled events of txtWeight. It moves focus to txtHide.
            this.txtHide.Focus();
        }

        private void ProcessError(Exception ex)
        {
            // Error code 0x8D is treated as recoverable. In Measure, m_nPos has already been
            // raised when the device throws: with m_nPos at 3, row 3 shows "Retry" and m_nPos
            // drops to 2, so the next Measure repeats position 3. After No Load, m_nPos is 0, so
            // only "Unstable" is shown. Any other error shows a message box and aborts the
            // calibration.
            ProtocolException pe = ex as ProtocolException;

            // handle error code
            if (pe != null && pe.Code == 0x8D)
            {
                // restore the weigh position
                if (m_nPos > 0)
                {
                    DisplayTrimCal(m_nPos--, "Retry");
                }

                ShowErrorMsg("Unstable");
            }
            else
            {
                ShowCriticalErrorMsg(ex.Message);
                AbortTrimCal();
            }
        }

        private void ShowErrorMsg(string msg)
        {
            RaiseStatusChangedEvent( this, msg );
        }

        private void ShowCriticalErrorMsg(string msg)
        {
            MessageBox.Show(msg, "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Resets the UI first (Start visible, myTimer off, step buttons disabled), so it is idle
        /// even if the device abort throws. Such an error only reaches the status event.
        /// </summary>
        private void AbortTrimCal()
        {
            try
            {
                SetStart(false);

                btnNoload.Enabled = false;
                btnMeasure.Enabled = false;
                btnSave.Enabled = false;

                AppManager.WeighManager.ISACProcess.AbortCalibration();
            }
            catch (Exception ex)
            {
                ShowErrorMsg(ex.Message);
            }
        }

        /// <summary>
        /// pos is 1-based. When the list has fewer than pos rows, one row is appended; otherwise
        /// row pos-1 is overwritten. For example, after Start, row 1 has an empty status and
        /// Measure at position 1 overwrites it with "Pass", while position 2 appends. This requires
        /// pos to grow by at most one per call.
        /// </summary>
        private void DisplayTrimCal(int pos, string status)
        {
            if (lstTrimCal.Items.Count < pos) //is added or edited
            {
                lstTrimCal.Items.Add(new ListViewItem(new string[2] { pos.ToString(), status }));
            }
            else
            {
                lstTrimCal.Items[pos-1].Text = pos.ToString();
                lstTrimCal.Items[pos-1].SubItems[1].Text = status;
            }
        }

        private void EnableTrimCalTimer(bool bEnabled)
        {
            myTimer.Enabled = bEnabled;            
        }

        #endregion

        # region Buttons Click
       
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                //suspend timer, in order to ignore unwanted event capturing when 
                //TrimCal is doing job.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                // If this throws, the lists and buttons keep their previous state.
                AppManager.WeighManager.ISACProcess.StartTrimCal(this.SelectedScale.ScaleNum);

                this.ShowErrorMsg("Remove weights from scale. Click No Load.");
                
                lstTrimCal.Items.Clear();
                lstTrimFactors.Items.Clear();

                // Placeholder row for the first position, filled in by the first Measure.
                DisplayTrimCal(1, "");

                btnNoload.Enabled = true;
                btnMeasure.Enabled = false;
                btnSave.Enabled = false;

                SetStart(true);
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void SetStart(bool bStarted)
        {
            EnableTrimCalTimer(bStarted);

            // Start and Abort sit at the same location, so they swap in place.
            this.btnStart.Visible = !bStarted;
            this.btnAbort.Visible = bStarted;
        }

        private void CloseTrimCal()
        {
            // Closes the form that hosts this control.
            Form frm = this.TopLevelControl as Form;

            frm.Close();
        }

        private void btnNoload_Click(object sender, EventArgs e)
        {
            try
            {
                //suspend timer, in order to ignore unwanted event capturing when 
                //TrimCal is doing job.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                // No Load is measured as position 0 with a weight of 0. Measure is enabled only
                // after this call succeeds.
                m_nPos = 0;
                AppManager.WeighManager.ISACProcess.MeasureTrimCalAtPos(m_nPos, 0);
                ShowErrorMsg("Place weight on first position on scale");

                btnNoload.Enabled = false;
                btnMeasure.Enabled = true;
                btnSave.Enabled = false;
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void DisplayTrimFactors()
        {
            lstTrimFactors.Items.Clear();
            try
            {
                for (byte i = 1; i <= 4; i++)
                {
                    int mask = (int)Math.Pow(2, (i - 1));
                    // Same bit test as IsCellAssigned, with cell i mapped to bit i-1.
                    if ((mask & SelectedScale.AssignedCell) == mask)
                    {
                        float val = AppManager.WeighManager.ISACProcess.ReadNormalizationVal(i);

                        // Values are shown as read, without the rounding used for the load cell
                        // outputs.
                        lstTrimFactors.Items.Add(new ListViewItem(new string[2] { i.ToString(), val.ToString() }));
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // Only empty text is rejected here, and this return still runs the finally
                // restart. Text that float.Parse rejects throws, goes to ProcessError as a
                // non-0x8D error, and aborts the calibration.
                if (this.txtWeight.Text == string.Empty)
                {
                    ShowCriticalErrorMsg("Please enter weight");
                    return;
                }

                //suspend timer, in order to ignore unwanted event capturing when 
                //TrimCal is doing job.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                float calWeight = float.Parse(this.txtWeight.Text);
                // Pre-increment, so the first Measure after No Load measures position 1.
                AppManager.WeighManager.ISACProcess.MeasureTrimCalAtPos( ++m_nPos, calWeight);

                DisplayTrimCal(m_nPos, "Pass");

                // Names the next position from m_nPos + 1 cast to OrdinalNumber, in lower case.
                string s = ((OrdinalNumber)(m_nPos + 1)).ToString().ToLower();
                ShowErrorMsg(string.Format("Place weight on {0} position on scale", s));

                // Four positions are needed when cell 4 is assigned, otherwise three. For example,
                // AssignedCell 0x07 enables Save after the third Measure. The "Select Save"
                // message replaces the placement prompt.
                if (m_nPos == 4 || (m_nPos == 3 && !this.IsCell4Existed))
                {
                    btnMeasure.Enabled = false;
                    btnSave.Enabled = true;
                    ShowErrorMsg("Select Save TrimCal.");
                }
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //suspend timer, in order to ignore unwanted event capturing when 
                //TrimCal is doing job.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                AppManager.WeighManager.ISACProcess.CompleteTrimCal();

                // The factors are read back only after CompleteTrimCal succeeds.
                DisplayTrimFactors();

                btnSave.Enabled = false;
                SetStart(false);

                ShowErrorMsg("TrimCal finish.");
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        private bool IsCell4Existed
        {
            get
            {
                // Bit 0x08 is cell 4 under the mapping used by IsCellAssigned. This is false when
                // no scale is selected.
                return this.SelectedScale != null && (this.SelectedScale.AssignedCell & 0x08) == 0x08;
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            try
            {
                // Hides Abort at once, which also makes a pending myTimer tick stop itself.
                // SetStart(false) in AbortTrimCal shows Start again.
                this.btnAbort.Hide();
                //suspend timer, in order to ignore unwanted event capturing when 
                //TrimCal is doing job.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                this.ShowErrorMsg("Abort TrimCal");

                AbortTrimCal();
            }
            catch (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }        

        private void myTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //suspend timer, in order to ignore unwanted event capturing when 
                //we set TrimCal parameter.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                // A hidden Abort button means no calibration is active, so the timer disables
                // itself without touching the device.
                if (this.btnAbort.Visible == false)
                {
                    myTimer.Enabled = false;
                    return;
                }

                //set up calibration timer.
                AppManager.WeighManager.ISACProcess.SetAlgorithmState(12);
                AppManager.WeighManager.ISACProcess.StartAlgorithm();
            }
            catch (Exception ex)
            {
                // Failures here only reach the status event and do not abort the calibration.
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                //Restart timer
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }
        #endregion

        #endregion
    }
}
