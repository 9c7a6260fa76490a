/*
 * Shows one scale at a time, picked in a combo box, with its name, material, live weight, tare and
 * gross/net mode, and sends zero, tare, net/gross and unit commands for it through
 * AppManager.WeighManager. Picking an entry fires the combo's change handler, which reads
 * SelectedScale and repaints every field through DisplaySelectedScale. Reading SelectedScale also
 * writes WeighManager.SelectedScale, so each read keeps that shared value in step with the combo.
 * Tare and zero suspend WeighAccessTimer around the device call and start it again at 250
 * afterwards.
 */
namespace Zalnolia.quaraRen.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Zalnolia.Controls;
    using Zalnolia.quaraRen.Data;
    using Zalnolia.quaraRen.Util;
    using Zalnolia.quaraRen.Process;
    #region  added
using AlvaRia.TMR.Manager;
    #endregion

	/// <summary>
	/// Summary description for ScaleDisplayControl.
	/// </summary>
	public class ScaleDisplayControl : System.Windows.Forms.UserControl, IScaleHandler
	{
		private ScaleConfig[] m_lstScaleConfigs;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlFunctions;
		private System.Windows.Forms.TextBox txtScaleName;
		private System.Windows.Forms.Label lblScaleName;
		private System.Windows.Forms.TextBox txtWeigh;
		private System.Windows.Forms.Label lblScaleWeigh;
		private System.Windows.Forms.Label lblScaleNumber;
		private System.Windows.Forms.Label lblMaterial;
		private System.Windows.Forms.TextBox txtMaterial;
		private ImageButtom btnZero;
		private ImageButtom btnTare;
		private ImageButtom btnNet;
		private ImageButtom btnUnits;
		private ImageButtom btnViewAll;
		private CustomCombo cboScale;
		private ImageButtom btnStatus;
		private BorderPanelControl pnlScale;
		private System.Windows.Forms.Label lblWeightMode;
		private System.Windows.Forms.Label lblTareWeigh;
		private NumericTextBoxControl txtTareWeight;
		private ImageButtom btnChange;
		private CustomStatusBarCtrl myStatusBar;

		#region Constructors
		public ScaleDisplayControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// DropDownList stops typed text, so SelectedIndex is either -1 or the position of a
			// listed scale number.
			cboScale.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Requires at least one config: an empty array throws at lstScaleConfigs[0], and the first
		/// entry becomes the initial selection.
		/// </summary>
		public ScaleDisplayControl(ScaleConfig[] lstScaleConfigs) : this()
		{
			InitScale(lstScaleConfigs, lstScaleConfigs[0]);
		}
		#endregion

        #region Initialize, Select & Display
        /// <summary>
        /// As with the constructor form, this associates the scale configs used in the app - so called at fcn defn.
        /// </summary>
        /// <param name="lstScaleConfigs"></param>
        /// <param name="selectedScale"></param>
        public void InitScale(ScaleConfig[] lstScaleConfigs, ScaleConfig selectedScale)
        {
			// View All is hidden only when single scale mode is set and the manager is not
			// multi-scale; otherwise its visibility stays as designed.
			if (AppManager.WeighManager.ISACConfig.SingleScaleMode)
			{
				if(!AppManager.WeighManager.IsMultiScale)
				{
					btnViewAll.Visible = false;
				}
			}

            m_lstScaleConfigs = lstScaleConfigs;

            // When SelectedIndex changes below, SelectedIndexChanged displays the matching scale
            // during this loop. If no ScaleNum matches selectedScale, nothing is selected or
            // displayed; with duplicate numbers IndexOf returns the first.
            cboScale.Items.Clear();
            foreach (ScaleConfig e in lstScaleConfigs)
            {
                cboScale.Items.Add(e.ScaleNum);
                if (e.ScaleNum == selectedScale.ScaleNum)
                {
                    cboScale.SelectedIndex = cboScale.Items.IndexOf(e.ScaleNum);
                }
            }
        }

        /// <summary>
        /// This fcn does the bulk of the union with GUI and configs.
        /// When you switch scales this fcn gets called.
        /// </summary>
        /// <param name="config"></param>
        public void DisplaySelectedScale(ScaleConfig config)
        {
            txtScaleName.Text = config.ScaleName;
            txtWeigh.Text = CustomFormat.FormatWeight(config, config.NumberLenght,false);
            txtMaterial.Text = config.Material;

            // TareMode 1 labels the value "Content" and any other mode "Tare"; mode 0 also
            // disables Change. For example, TareMode 2 shows "Tare" with Change enabled.
            if (config.TareMode == 1) lblTareWeigh.Text = "Content";
            else lblTareWeigh.Text = "Tare";
            
            if (config.TareMode == 0)
            {
                btnChange.Enabled = false;
            }
            else
            {
                btnChange.Enabled = true;
            }

            // Get tare value
            try
            {
                // If GetTare or the formatting throws, the mode and status updates after it are
                // skipped and only the exception message reaches the status bar.
                float f = AppManager.WeighManager.ISACProcess.GetTare(config.ScaleNum, config.TareMode);
                txtTareWeight.Text = CustomFormat.Format(f, config.PrimaryDecimalPos, config.NumberLenght, "");

                SetWeightMode(config, config.ScaleMode);

				DisplayScaleStatus(config);
			}
			catch (Exception ex)
			{
				myStatusBar.Text = ex.Message;
			}
        }
        #endregion

        /// <summary>
        /// Shows the connection state of the given scale in the status bar.
        /// </summary>
        /// <param name="scaleConfig"></param>
		public void DisplayScaleStatus(ScaleConfig scaleConfig)
		{
            // Leaves the status bar unchanged while the process is not ready. An AssignedCell of 0
            // is reported as no cell.
            if (!AppManager.WeighManager.ISACProcess.IsReady) return;

            if(scaleConfig.AssignedCell == 0)
				myStatusBar.Text = "There is no cell assigned to this scale.";
			else
				myStatusBar.Text = "Connected.";
		}

		/// <summary>
		/// Handlers are attached straight to the View All button's Click, so the sender they
		/// receive is that button.
		/// </summary>
		public event EventHandler OnScaledSwitched
		{
			add{btnViewAll.Click += value;}
			remove{btnViewAll.Click -= value;}
		}

		private void cboScale_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ScaleConfig selectedScale = SelectedScale;
			if (selectedScale != null)
			{
				DisplaySelectedScale(selectedScale);
			}
		}

		/// <summary>
		/// The combo position is used as an index into WeighManager.ScaleConfigs, so the combo
		/// items must be added in that array's order. Every read also stores the result in
		/// WeighManager.SelectedScale.
		/// </summary>
		private ScaleConfig SelectedScale
		{
			get
			{
				if (cboScale.SelectedIndex == -1)
				{
				    return null;
				}
				AppManager.WeighManager.SelectedScale = AppManager.WeighManager.ScaleConfigs[cboScale.SelectedIndex];
                return AppManager.WeighManager.ScaleConfigs[cboScale.SelectedIndex];
			}
		}

		public void InitializeScale(ScaleConfig config)
		{
            if(config == null) return;

			// Only refreshes when config is the scale currently shown; calls for other scales are
			// dropped.
			if ((SelectedScale == null) || (config.ScaleNum != SelectedScale.ScaleNum))
				return;

			DisplaySelectedScale(config);
		}

        /// <summary>
        /// Associated to the IScaleHandler interface.
        /// </summary>
        /// <param name="scale">type byte</param>
        /// <param name="weigh">type float</param>
        public void WeighChanged(byte scale, float weigh)
        {
			ScaleConfig selectedScale = SelectedScale;
			// Repaints the weight only for the scale on display, formatting it from the selected
			// config.
			if ((selectedScale != null) && (selectedScale.ScaleNum == scale))
			{
				txtWeigh.Text = CustomFormat.FormatWeight(selectedScale, selectedScale.NumberLenght,false);
			}
		}

		public void ErrorInfo(string message)
		{
			myStatusBar.Text = message;
		}

        /// <summary>
        /// Weigh mode (Net or Gross)
        /// </summary>
        /// <param name="config"></param>
        /// <param name="mode"></param>
		private void SetWeightMode(ScaleConfig config, ScaleMode mode)
		{
			// The mode is written back into the config, so DisplaySelectedScale restores it when
			// switching away and back. The Net button caption names the mode one press switches
			// to, e.g. in Gross mode it reads "Net".
			config.ScaleMode = mode;
            if (mode == ScaleMode.WEIGH_GROSS) 
            {
                btnNet.Text = "Net";
                myStatusBar.Text = "Reading weight value in Gross mode.";
                lblWeightMode.Text = "GROSS WEIGHT";
            }
            else 
            {
                btnNet.Text = "Gross";
                myStatusBar.Text = "Reading weight value in Net mode.";
                lblWeightMode.Text = "NET WEIGHT";
            }			
			btnNet.Invalidate();
		}

        #region Button Clicks/Stage-duties
        private void btnNet_Click(object sender, System.EventArgs e)
		{
			ScaleConfig selScaleCfg = SelectedScale;
			if ((selScaleCfg == null)|| (!AppManager.WeighManager.ISACProcess.IsReady)) return;

			// Any mode other than Gross switches to Gross.
			if (selScaleCfg.ScaleMode == ScaleMode.WEIGH_GROSS) SetWeightMode(selScaleCfg, ScaleMode.WEIGH_NET);
			else SetWeightMode(selScaleCfg, ScaleMode.WEIGH_GROSS);
		}

		private void btnTare_Click(object sender, System.EventArgs e)
		{
            try
            {
                // The finally block runs on every exit, including the early return before Suspend,
                // so the timer is started at 250 each time this handler runs.
                try
                {
                    ScaleConfig selScaleCfg = SelectedScale;
                    if ((selScaleCfg == null) || (!AppManager.WeighManager.ISACProcess.IsReady)) return;

                    AppManager.WeighManager.WeighAccessTimer.Suspend();
                    // The typed tare is parsed with the current culture; non-numeric text throws
                    // and its message goes to the status bar. Tare returns the value the process
                    // applied, which replaces the typed one, and the display then switches to Net.
                    float f = float.Parse(txtTareWeight.Text);
                    f = AppManager.WeighManager.ISACProcess.Tare(selScaleCfg.ScaleNum, selScaleCfg.TareMode, f);
                    txtTareWeight.Text = CustomFormat.Format(f, selScaleCfg.PrimaryDecimalPos, selScaleCfg.NumberLenght, "");
                    SetWeightMode(selScaleCfg, ScaleMode.WEIGH_NET);
                }
                catch (Exception ex)
                {
                    myStatusBar.Text = ex.Message;
                }
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

		private void btnChange_Click(object sender, System.EventArgs e)
		{
			try
			{
                // The tare box is read-only, so values are entered through this keypad;
                // OnEnterCompleted runs when entry ends or is cancelled.
                txtTareWeight.ShowKeypad(true);
            }
            catch (Exception ex)
            {
                myStatusBar.Text = ex.Message;
            }
        }

		private void btnZero_Click(object sender, System.EventArgs e)
		{
			try
			{
				ScaleConfig config = SelectedScale;
				if ( (config == null) || (!AppManager.WeighManager.ISACProcess.IsReady) ) return;

				// As in the tare handler, the timer is restarted even if Zero throws.
				AppManager.WeighManager.WeighAccessTimer.Suspend();
				try { AppManager.WeighManager.ISACProcess.Zero(config); }
				finally { AppManager.WeighManager.WeighAccessTimer.Start(250); }
			}
			catch (Exception ex)
			{
				// Exceptions from Zero arrive here after the inner finally has already restarted
				// the timer.
				myStatusBar.Text = ex.Message;
			}
		}

		private void btnStatus_Click(object sender, System.EventArgs e)
		{
			SystemStatusFrm frm = new SystemStatusFrm();
			frm.ShowDialog();
		}

		private void btnUnits_Click(object sender, System.EventArgs e)
		{
			if (SelectedScale == null) return;
			// Flipping the unit flag and calling WeighChanged with the selected scale's own number
			// repaints the weight in the other unit at once.
			SelectedScale.PrimaryUnitSelected = !SelectedScale.PrimaryUnitSelected;
			WeighChanged(SelectedScale.ScaleNum, SelectedScale.Weigh);
		}

        #endregion

		private void txtWeigh_GotFocus(object sender, System.EventArgs e)
		{
			if (SelectedScale != null) DisplayScaleStatus(SelectedScale);
		}

        #region Events Reaction
        public void OnISACConnected(object args)
        {
            // The event can arrive on a non-UI thread; the call is re-run on the control's thread
            // through Invoke before any control is touched.
            if (this.InvokeRequired)
            {
                ISACEventHandler delegateMethod =
                    new ISACEventHandler(this.OnISACConnected);
                this.Invoke(delegateMethod, new object[] { args });
                return;
            }

            // args must be a boxed bool; anything else throws InvalidCastException here.
            bool connected = (bool)args;

            if (connected)
            {
                myStatusBar.Text = "Connected";
                // If no scale is selected, SelectedScale is null and nothing is displayed.
                if (SelectedScale != null) DisplaySelectedScale(SelectedScale);
            }
            else
                myStatusBar.Text = "Not connected";
        }
        #endregion

		private void OnEnterCompleted(object sender, EventArgs e)
		{
			// Wired to both the keypad's entered and canceled events, moving focus off the tare
			// box either way.
			txtScaleName.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer-built layout for a 240 by 285 control; View All gets no click handler here, so
		/// its clicks reach only OnScaledSwitched subscribers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleDisplayControl));
			this.pnlFunctions = new System.Windows.Forms.Panel();
			this.btnUnits = new ImageButtom();
			this.btnNet = new ImageButtom();
			this.btnTare = new ImageButtom();
			this.btnZero = new ImageButtom();
			this.txtWeigh = new System.Windows.Forms.TextBox();
			this.lblScaleWeigh = new System.Windows.Forms.Label();
			this.pnlScale = new BorderPanelControl();
			this.cboScale = new CustomCombo();
			this.txtMaterial = new System.Windows.Forms.TextBox();
			this.btnStatus = new ImageButtom();
			this.btnViewAll = new ImageButtom();
			this.lblScaleName = new System.Windows.Forms.Label();
			this.lblScaleNumber = new System.Windows.Forms.Label();
			this.lblMaterial = new System.Windows.Forms.Label();
			this.txtScaleName = new System.Windows.Forms.TextBox();
			this.lblWeightMode = new System.Windows.Forms.Label();
			this.lblTareWeigh = new System.Windows.Forms.Label();
			this.txtTareWeight = new NumericTextBoxControl();
			this.btnChange = new ImageButtom();
			this.myStatusBar = new CustomStatusBarCtrl();
			this.pnlFunctions.SuspendLayout();
			this.pnlScale.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlFunctions
			//
			this.pnlFunctions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlFunctions.BackColor = Color.Gainsboro;
			this.pnlFunctions.Controls.Add(this.btnUnits);
			this.pnlFunctions.Controls.Add(this.btnNet);
			this.pnlFunctions.Controls.Add(this.btnTare);
			this.pnlFunctions.Controls.Add(this.btnZero);
			this.pnlFunctions.Location = new Point(0, 178);
			this.pnlFunctions.Name = "pnlFunctions";
			this.pnlFunctions.Size = new Size(240, 30);
			//
			// btnUnits
			//
			this.btnUnits.BackColor = Color.Gainsboro;
			this.btnUnits.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnUnits.HoverColor = Color.DarkOrange;
			this.btnUnits.Image = ((Image)(resources.GetObject("btnUnits.Image")));
			this.btnUnits.Location = new Point(179, 5);
			this.btnUnits.Name = "btnUnits";
			this.btnUnits.Size = new Size(54, 22);
			this.btnUnits.TabIndex = 43;
			this.btnUnits.Text = "Units";
			this.btnUnits.Click += new EventHandler(this.btnUnits_Click);
			//
			// btnNet
			//
			this.btnNet.BackColor = Color.Gainsboro;
			this.btnNet.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnNet.HoverColor = Color.DarkOrange;
			this.btnNet.Image = ((Image)(resources.GetObject("btnNet.Image")));
			this.btnNet.Location = new Point(121, 5);
			this.btnNet.Name = "btnNet";
			this.btnNet.Size = new Size(54, 22);
			this.btnNet.TabIndex = 42;
			this.btnNet.Text = "Net";
			this.btnNet.Click += new EventHandler(this.btnNet_Click);
			//
			// btnTare
			//
			this.btnTare.BackColor = Color.Gainsboro;
			this.btnTare.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnTare.HoverColor = Color.DarkOrange;
			this.btnTare.Image = ((Image)(resources.GetObject("btnTare.Image")));
			this.btnTare.Location = new Point(63, 5);
			this.btnTare.Name = "btnTare";
			this.btnTare.Size = new Size(54, 22);
			this.btnTare.TabIndex = 41;
			this.btnTare.Text = "Tare";
			this.btnTare.Click += new EventHandler(this.btnTare_Click);
			//
			// btnZero
			//
			this.btnZero.BackColor = Color.Gainsboro;
			this.btnZero.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnZero.HoverColor = Color.DarkOrange;
			this.btnZero.Image = ((Image)(resources.GetObject("btnZero.Image")));
			this.btnZero.Location = new Point(5, 5);
			this.btnZero.Name = "btnZero";
			this.btnZero.Size = new Size(54, 22);
			this.btnZero.TabIndex = 40;
			this.btnZero.Text = "Zero";
			this.btnZero.Click += new EventHandler(this.btnZero_Click);
			//
			// txtWeigh
			//
			this.txtWeigh.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtWeigh.BorderStyle = BorderStyle.Fixed3D;
			this.txtWeigh.Font = new Font("Tahoma", 18f, FontStyle.Bold);
			this.txtWeigh.Location = new Point(48, 3);
			this.txtWeigh.Name = "txtWeigh";
			this.txtWeigh.ReadOnly = true;
			this.txtWeigh.Size = new Size(187, 35);
			this.txtWeigh.TabIndex = 8;
			this.txtWeigh.GotFocus += new EventHandler(this.txtWeigh_GotFocus);
			//
			// lblScaleWeigh
			//
			this.lblScaleWeigh.Location = new Point(4, 3);
			this.lblScaleWeigh.Name = "lblScaleWeigh";
			this.lblScaleWeigh.Size = new Size(47, 17);
			this.lblScaleWeigh.Text = "Weight";
			//
			// pnlScale
			//
			this.pnlScale.BackColor = Color.Gainsboro;
			this.pnlScale.Controls.Add(this.cboScale);
			this.pnlScale.Controls.Add(this.txtMaterial);
			this.pnlScale.Controls.Add(this.btnStatus);
			this.pnlScale.Controls.Add(this.btnViewAll);
			this.pnlScale.Controls.Add(this.lblScaleName);
			this.pnlScale.Controls.Add(this.lblScaleNumber);
			this.pnlScale.Controls.Add(this.lblMaterial);
			this.pnlScale.Controls.Add(this.txtScaleName);
			this.pnlScale.FrameFont = new Font("Tahoma", 9f, FontStyle.Regular);
			this.pnlScale.FrameText = "Scale";
			this.pnlScale.Location = new Point(4, 64);
			this.pnlScale.Name = "pnlScale";
			this.pnlScale.Size = new Size(232, 104);
			//
			// cboScale
			//
			this.cboScale.Location = new Point(61, 17);
			this.cboScale.Name = "cboScale";
			this.cboScale.Size = new Size(43, 22);
			this.cboScale.TabIndex = 1;
			this.cboScale.SelectedIndexChanged += new EventHandler(this.cboScale_SelectedIndexChanged);
			//
			// txtMaterial
			//
			this.txtMaterial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtMaterial.BorderStyle = BorderStyle.Fixed3D;
			this.txtMaterial.Location = new Point(60, 75);
			this.txtMaterial.Name = "txtMaterial";
			this.txtMaterial.ReadOnly = true;
			this.txtMaterial.Size = new Size(166, 21);
			this.txtMaterial.TabIndex = 3;
			//
			// btnStatus
			//
			this.btnStatus.BackColor = Color.Gainsboro;
			this.btnStatus.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnStatus.HoverColor = Color.DarkOrange;
			this.btnStatus.Image = ((Image)(resources.GetObject("btnStatus.Image")));
			this.btnStatus.Location = new Point(109, 17);
			this.btnStatus.Name = "btnStatus";
			this.btnStatus.Size = new Size(54, 22);
			this.btnStatus.TabIndex = 65;
			this.btnStatus.Text = "Status";
			this.btnStatus.Click += new EventHandler(this.btnStatus_Click);
			//
			// btnViewAll
			//
			this.btnViewAll.BackColor = Color.Gainsboro;
			this.btnViewAll.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btnViewAll.HoverColor = Color.DarkOrange;
			this.btnViewAll.Image = ((Image)(resources.GetObject("btnViewAll.Image")));
			this.btnViewAll.Location = new Point(165, 17);
			this.btnViewAll.Name = "btnViewAll";
			this.btnViewAll.Size = new Size(61, 22);
			this.btnViewAll.TabIndex = 52;
			this.btnViewAll.Text = "View All";
			//
			// lblScaleName
			//
			this.lblScaleName.Location = new Point(11, 49);
			this.lblScaleName.Name = "lblScaleName";
			this.lblScaleName.Size = new Size(37, 17);
			this.lblScaleName.Text = "Name";
			//
			// lblScaleNumber
			//
			this.lblScaleNumber.Location = new Point(11, 21);
			this.lblScaleNumber.Name = "lblScaleNumber";
			this.lblScaleNumber.Size = new Size(53, 17);
			this.lblScaleNumber.Text = "Number";
			//
			// lblMaterial
			//
			this.lblMaterial.Location = new Point(12, 77);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new Size(52, 17);
			this.lblMaterial.Text = "Material";
			//
			// txtScaleName
			//
			this.txtScaleName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtScaleName.BorderStyle = BorderStyle.Fixed3D;
			this.txtScaleName.Location = new Point(60, 47);
			this.txtScaleName.Name = "txtScaleName";
			this.txtScaleName.ReadOnly = true;
			this.txtScaleName.Size = new Size(166, 21);
			this.txtScaleName.TabIndex = 2;
			//
			// lblWeightMode
			//
			this.lblWeightMode.Font = new Font("Tahoma", 9f, FontStyle.Bold);
			this.lblWeightMode.Location = new Point(48, 42);
			this.lblWeightMode.Name = "lblWeightMode";
			this.lblWeightMode.Size = new Size(187, 20);
			this.lblWeightMode.Text = "GROSS WEIGHT";
			this.lblWeightMode.TextAlign = ContentAlignment.TopCenter;
			//
			// lblTareWeigh
			//
			this.lblTareWeigh.Location = new Point(4, 221);
			this.lblTareWeigh.Name = "lblTareWeigh";
			this.lblTareWeigh.Size = new Size(52, 20);
			this.lblTareWeigh.Text = "Tare";
			//
			// txtTareWeight
			//
			this.txtTareWeight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtTareWeight.Location = new Point(52, 221);
			this.txtTareWeight.Name = "txtTareWeight";
			this.txtTareWeight.ReadOnly = true;
			this.txtTareWeight.Size = new Size(123, 21);
			this.txtTareWeight.TabIndex = 18;
			this.txtTareWeight.OnNumericEntered += new EventHandler(this.OnEnterCompleted);
			this.txtTareWeight.OnNumericCanceled += new EventHandler(this.OnEnterCompleted);
			//
			// btnChange
			//
			this.btnChange.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnChange.HoverColor = Color.Empty;
			this.btnChange.Image = ((Image)(resources.GetObject("btnChange.Image")));
			this.btnChange.Location = new Point(179, 219);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new Size(52, 25);
			this.btnChange.TabIndex = 19;
			this.btnChange.Text = "Change";
			this.btnChange.Click += new EventHandler(this.btnChange_Click);
			//
			// myStatusBar
			//
			this.myStatusBar.BackColor = SystemColors.Control;
			this.myStatusBar.Dock = DockStyle.Bottom;
			this.myStatusBar.Location = new Point(0, 265);
			this.myStatusBar.Name = "myStatusBar";
			this.myStatusBar.Size = new Size(240, 20);
			this.myStatusBar.TabIndex = 26;
			//
			// ScaleDisplayControl
			//
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Gainsboro;
			this.Controls.Add(this.myStatusBar);
			this.Controls.Add(this.btnChange);
			this.Controls.Add(this.txtTareWeight);
			this.Controls.Add(this.lblTareWeigh);
			this.Controls.Add(this.lblWeightMode);
			this.Controls.Add(this.pnlFunctions);
			this.Controls.Add(this.txtWeigh);
			this.Controls.Add(this.lblScaleWeigh);
			this.Controls.Add(this.pnlScale);
			this.Name = "ScaleDisplayControl";
			this.Size = new Size(240, 285);
			this.pnlFunctions.ResumeLayout(false);
			this.pnlScale.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
