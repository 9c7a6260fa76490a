/*
 * Runs a feed-mixing screen that walks the operator through loading a ration's ingredients one by
 * one and then unloading it pen by pen, tracking each step against a scale reading. Load and
 * Unload start a sequence, and each step re-tares the scale so the net weight counts toward zero
 * from its target. Scale readings arrive through WeighChanged and update the progress bar and the
 * record of the current step. A stable status from the scale starts a timer whose tick enables
 * Next, and Next advances m_nIndex. When the last step is done, the accumulated LoadInfo or
 * UnloadInfo is written. Scale polling is suspended around every direct scale command and
 * restarted at 250 ms afterwards.
 */
namespace AlvaRia.TMR.UI {
    using Zalnolia.Controls;
    using Zalnolia.quaraRen.Data;
    using Zalnolia.quaraRen.Process;
    using AlvaRia.TMR.Data;
    using AlvaRia.TMR.Manager;
    using AlvaRia.TMR.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts the whole load/unload workflow; state is held in m_eStatus, m_nIndex and the two info
    /// records, and changes only through the button handlers, WeighChanged and the timer tick.
    /// </summary>
    public class RationCtrl : UserControl, IScaleHandler, TMRView {
        private Zalnolia.Controls.ImageButtom btnIngredient;
        private Zalnolia.Controls.ImageButtom btnLoad;
        private Zalnolia.Controls.ImageButtom btnNext;
        private Zalnolia.Controls.ImageButtom btnPens;
        private Zalnolia.Controls.ImageButtom btnResidualFeed;
        private Zalnolia.Controls.ImageButtom btnUnload;
        private ComboBox cboRation;
        private IContainer components;
        private Zalnolia.Controls.CustomStatusBarCtrl myStatusBar;
        private ProgressBar myProgressBar;
        private Timer myTimer;
        private Label label1;
        private Label lblCows;
        private Zalnolia.Controls.BorderPanelControl pnlWeigh;
        private TextBox txtCows;
        private Label lblWeigh;
        private LoadInfo m_loadInfo = new LoadInfo();
        /// <summary>
        /// Position of the current step: an index into the ration's Ingredients while loading, or
        /// into its Pens while unloading; reset to 0 when a sequence starts or ends.
        /// </summary>
        private int m_nIndex;
        private List<RationConfig> m_lstRations;
        /// <summary>
        /// Load or Unload while a sequence is running, None otherwise; WeighChanged and
        /// EnableNextButton do nothing useful outside Load and Unload.
        /// </summary>
        private Status m_eStatus = Status.None;
        private UnloadInfo m_unloadInfo = new UnloadInfo();

        public RationCtrl() {
            this.InitializeComponent();
            this.SetImages();
            this.Init();
        }

        /// <summary>
        /// The dialog edits the selected ration's ingredient list that is passed in, so no refresh
        /// is done here.
        /// </summary>
        private void btnIngredient_Click(object sender, EventArgs e) {
            if (this.cboRation.SelectedIndex == -1) {
                MessageBox.Show("Please select ration", "TMR Manager");
            } else {
                DryMatterCtrl control = new DryMatterCtrl(this.SelectedRation.Ingredients);
                new DisplayForm(control, "Set Dry Matter").ShowDialog();
            }
        }

        /// <summary>
        /// Input stays disabled after loading completes and is re-enabled only when an unload
        /// finishes, so the ration cannot be changed between loading and unloading it.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e) {
            if (this.cboRation.SelectedIndex == -1) {
                MessageBox.Show("Please select ration", "TMR Manager");
            } else {
                this.myProgressBar.Value = 0;
                this.btnLoad.Enabled = false;
                this.btnUnload.Enabled = false;
                this.ChangeStatus(Status.Load);
                this.m_nIndex = 0;
                this.EnableInput(false);
                this.SetLoadInfo(this.SelectedRation);
                // On failure only Load is re-enabled; LoadIngredient itself re-enables the other
                // inputs in the empty-ration cases.
                if (!this.LoadIngredient()) {
                    this.btnLoad.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The index is advanced before the bounds check, so with three ingredients the third press
        /// of Next (index 3) completes loading instead of loading a fourth step.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e) {
            this.EnableNextButton(false);
            this.m_nIndex++;
            if (this.m_eStatus == Status.Load) {
                if (this.m_nIndex >= this.SelectedRation.Ingredients.Count) {
                    this.m_loadInfo.EndTime = DateTime.Now;
                    this.ChangeStatus(Status.None);
                    MessageBox.Show("Loading Completed!", "TMR Manager");
                    this.btnUnload.Enabled = true;
                    this.m_nIndex = 0;
                    // Written only after EndTime is set, so the stored record covers the full
                    // load.
                    this.m_loadInfo.Write();
                } else if (!this.LoadIngredient()) {
                    this.btnUnload.Enabled = true;
                    this.EnableNextButton(false);
                }
            } else if (this.m_eStatus == Status.Unload) {
                // Pens are checked against the same ration that was loaded, because the ration
                // selector stays disabled until unloading ends.
                if (this.m_nIndex >= this.SelectedRation.Pens.Count) {
                    this.m_unloadInfo.EndTime = DateTime.Now;
                    this.ChangeStatus(Status.None);
                    MessageBox.Show("Unloading Completed!", "TMR Manager");
                    this.btnLoad.Enabled = true;
                    this.btnUnload.Enabled = true;
                    this.m_nIndex = 0;
                    this.EnableInput(true);
                    this.m_unloadInfo.Write();
                } else if (!this.UnloadIngredient()) {
                    this.btnLoad.Enabled = true;
                    this.EnableNextButton(false);
                }
            }
        }

        /// <summary>
        /// After the dialog, the cow count and the total amount are recomputed straight from the
        /// manager, so edits to the pens show at once.
        /// </summary>
        private void btnPens_Click(object sender, EventArgs e) {
            if (this.cboRation.SelectedIndex == -1) {
                MessageBox.Show("Please select ration", "TMR Manager");
            } else {
                PenCtrl control = new PenCtrl(this.SelectedRation.Pens);
                new DisplayForm(control, "Set Actual Cows").ShowDialog();
                this.txtCows.Text = AppManager.RationManager.CountCows(this.SelectedRation).ToString();
                this.DisplayWeigh(AppManager.RationManager.CalRationAmountFed(this.SelectedRation));
            }
        }

        private void btnResidualFeed_Click(object sender, EventArgs e) {
            try {
                ScaleConfig selectedScale = AppManager.WeighManager.SelectedScale;
                // Does nothing when no scale is selected or the scale process is not ready.
                if ((selectedScale != null) && AppManager.WeighManager.ISACProcess.IsReady) {
                    AppManager.WeighManager.WeighAccessTimer.Suspend();
                    // The finally restarts polling even if Zero throws; the exception then reaches
                    // the outer catch, and the display is reset to 0 only when zeroing succeeded.
                    try { AppManager.WeighManager.ISACProcess.Zero(selectedScale); }
                    finally { AppManager.WeighManager.WeighAccessTimer.Start(250); }
                    this.DisplayWeigh(0f);
                }
            } catch (Exception exception) {
                MessageBox.Show(exception.Message, "TMR Manager");
            }
        }

        /// <summary>
        /// Load's enabled state is saved so a failed first unload step can put it back exactly as
        /// it was.
        /// </summary>
        private void btnUnload_Click(object sender, EventArgs e) {
            if (this.cboRation.SelectedIndex == -1) {
                MessageBox.Show("Please select ration", "TMR Manager");
            } else {
                this.myProgressBar.Value = 0;
                this.btnUnload.Enabled = false;
                bool bLoadEnabled = this.btnLoad.Enabled;
                this.btnLoad.Enabled = false;
                this.EnableNextButton(false);
                this.ChangeStatus(Status.Unload);
                this.m_nIndex = 0;
                this.SetUnloadInfo(this.SelectedRation);
                // Load stays disabled for the whole unload, which EnableNextButton requires before
                // it will enable Next.
                if (!this.UnloadIngredient()) {
                    this.btnLoad.Enabled = bLoadEnabled;
                    this.btnUnload.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Every change of status, including the return to None, puts the selected scale into net
        /// weighing mode; this needs a selected scale.
        /// </summary>
        private void ChangeStatus(Status status) {
            this.m_eStatus = status;
            AppManager.WeighManager.SelectedScale.ScaleMode = ScaleMode.WEIGH_NET;
        }

        /// <summary>
        /// Clearing the cached Tag makes CountCows recompute the count for the newly chosen ration.
        /// </summary>
        private void cboRation_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cboRation.SelectedIndex != -1) {
                this.txtCows.Tag = null;
                this.txtCows.Text = this.CountCows.ToString();
                this.DisplayWeigh(AppManager.RationManager.CalRationAmountFed(this.SelectedRation));
            }
        }

        /// <summary>
        /// Formats with the selected scale's decimal position, length and unit, so it requires a
        /// non-null SelectedScale.
        /// </summary>
        private void DisplayWeigh(float weight) {
            this.lblWeigh.Text = DisplayFormat.Format(weight, AppManager.WeighManager.SelectedScale.PrimaryDecimalPos, AppManager.WeighManager.SelectedScale.NumberLenght, AppManager.WeighManager.SelectedScale.PrimaryUnit);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disables everything that could change the ration or scale while a sequence runs; Load,
        /// Unload and Next are managed separately.
        /// </summary>
        private void EnableInput(bool bEnabled) {
            this.btnResidualFeed.Enabled = bEnabled;
            this.btnPens.Enabled = bEnabled;
            this.btnIngredient.Enabled = bEnabled;
            this.cboRation.Enabled = bEnabled;
            this.txtCows.Enabled = bEnabled;
        }

        /// <summary>
        /// Next is enabled only when a request to enable arrives during Load or Unload and the Load
        /// button is disabled; any other call disables it.
        /// </summary>
        private void EnableNextButton(bool bEnabled) {
            if (((this.m_eStatus == Status.Load) || (this.m_eStatus == Status.Unload)) && bEnabled && !this.btnLoad.Enabled) {
                this.btnNext.Enabled = true;
            } else {
                this.btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// State and interval change only when the requested state differs from the current one, so
        /// repeated stable readings do not restart a timer that is already running. Disabling the
        /// timer also disables Next, so a reading that stops being stable takes Next away again.
        /// </summary>
        private void EnableStableTimmer(bool bEnable, int interval) {
            if (!bEnable) {
                this.EnableNextButton(false);
            }
            if (bEnable != this.myTimer.Enabled) {
                this.myTimer.Enabled = bEnable;
                if (interval > 0) {
                    // A value of 0 keeps the existing interval.
                    this.myTimer.Interval = interval;
                }
            }
        }

        public void ErrorInfo(string message) {
            this.myStatusBar.Text = message;
        }

        public void ActiveView() {
        }

        public void DeactiveView() {
        }

        /// <summary>
        /// Stopping the timer prevents a later tick from touching the control after the view is
        /// gone.
        /// </summary>
        public void DisposeView() {
            this.myTimer.Enabled = false;
        }

        /// <summary>
        /// Replaces the designer's placeholder items with the configured rations. Setting
        /// SelectedIndex to 0 raises SelectedIndexChanged, which already fills the cow count and
        /// weight. When there are no rations, SelectedRation is null and the weight label keeps its
        /// placeholder.
        /// </summary>
        public void Init() {
            this.m_lstRations = AppManager.RationManager.Rations;
            this.cboRation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRation.Items.Clear();
            foreach (RationConfig config in this.m_lstRations) {
                this.cboRation.Items.Add(config);
            }
            if (this.cboRation.Items.Count != 0) {
                this.cboRation.SelectedIndex = 0;
            }
            RationConfig config2 = this.SelectedRation;
            if (config2 != null) {
                float weigh = AppManager.RationManager.CalRationAmountFed(config2);
                this.DisplayWeigh(weigh);
            }
        }

        public void InitializeScale(ScaleConfig config) {
        }

        /// <summary>
        /// Polling is suspended so the tare-mode write does not overlap a polled read, then
        /// restarted at the same 250 ms used elsewhere.
        /// </summary>
        public void InitView() {
            AppManager.WeighManager.WeighAccessTimer.Suspend();
            AppManager.WeighManager.ISACProcess.WriteTareMode(1, 1);
            AppManager.WeighManager.WeighAccessTimer.Start(250);
        }

        /// <summary>
        /// Builds and lays out the child controls and wires the click handlers, the selection
        /// handler and the timer tick. The fixed ration names, "125" and "1234" are placeholders
        /// that Init and the selection handler overwrite when a ration exists.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new Label();
            this.cboRation = new ComboBox();
            this.myProgressBar = new ProgressBar();
            this.myTimer = new Timer();
            this.txtCows = new TextBox();
            this.lblCows = new Label();
            this.myStatusBar = new CustomStatusBarCtrl();
            this.btnResidualFeed = new ImageButtom();
            this.btnIngredient = new ImageButtom();
            this.btnUnload = new ImageButtom();
            this.btnNext = new ImageButtom();
            this.btnLoad = new ImageButtom();
            this.btnPens = new ImageButtom();
            this.pnlWeigh = new BorderPanelControl();
            this.lblWeigh = new Label();
            this.pnlWeigh.SuspendLayout();
            base.SuspendLayout();
            this.label1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.label1.Location = new Point(7, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 0x11);
            this.label1.Text = "Ration";
            this.cboRation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboRation.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.cboRation.Items.Add("High Ration");
            this.cboRation.Items.Add("Medium Ration");
            this.cboRation.Items.Add("Low Ration");
            this.cboRation.Location = new Point(0x2b, 5);
            this.cboRation.Name = "cboRation";
            this.cboRation.Size = new Size(270, 0x15);
            this.cboRation.TabIndex = 1;
            this.cboRation.SelectedIndexChanged += new EventHandler(this.cboRation_SelectedIndexChanged);
            this.myProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.myProgressBar.Location = new Point(7, 110);
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new Size(0x132, 0x18);
            this.myTimer.Interval = 250;
            this.myTimer.Tick += new EventHandler(this.myTimer_Tick);
            this.txtCows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCows.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.txtCows.Location = new Point(0x2b, 30);
            this.txtCows.Multiline = true;
            this.txtCows.Name = "txtCows";
            this.txtCows.ReadOnly = true;
            this.txtCows.Size = new Size(0x70, 20);
            this.txtCows.TabIndex = 3;
            this.txtCows.Text = "125";
            this.txtCows.TextAlign = HorizontalAlignment.Right;
            this.lblCows.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.lblCows.Location = new Point(12, 0x21);
            this.lblCows.Name = "lblCows";
            this.lblCows.Size = new Size(0x26, 0x11);
            this.lblCows.Text = "Cows";
            this.myStatusBar.BackColor = SystemColors.Control;
            this.myStatusBar.Dock = DockStyle.Bottom;
            this.myStatusBar.Location = new Point(0, 0xa3);
            this.myStatusBar.Name = "myStatusBar";
            this.myStatusBar.Size = new Size(320, 0x16);
            this.myStatusBar.TabIndex = 0x1b;
            this.btnResidualFeed.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnResidualFeed.BackColor = Color.Silver;
            this.btnResidualFeed.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnResidualFeed.HoverColor = Color.DarkOrange;
            this.btnResidualFeed.Image = null;
            this.btnResidualFeed.Location = new Point(0xe3, 0x8a);
            this.btnResidualFeed.Name = "btnResidualFeed";
            this.btnResidualFeed.Size = new Size(0x55, 0x18);
            this.btnResidualFeed.TabIndex = 9;
            this.btnResidualFeed.Text = "Residual Feed";
            this.btnResidualFeed.Click += new EventHandler(this.btnResidualFeed_Click);
            this.btnIngredient.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnIngredient.BackColor = Color.Silver;
            this.btnIngredient.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnIngredient.HoverColor = Color.DarkOrange;
            this.btnIngredient.Image = null;
            this.btnIngredient.Location = new Point(0xe3, 0x1d);
            this.btnIngredient.Name = "btnIngredient";
            this.btnIngredient.Size = new Size(0x55, 0x16);
            this.btnIngredient.TabIndex = 9;
            this.btnIngredient.Text = "Set Dry Matter";
            this.btnIngredient.Click += new EventHandler(this.btnIngredient_Click);
            this.btnUnload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUnload.BackColor = Color.Silver;
            this.btnUnload.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnUnload.HoverColor = Color.DarkOrange;
            this.btnUnload.Image = null;
            this.btnUnload.Location = new Point(0x9a, 0x8a);
            this.btnUnload.Name = "btnUnload";
            this.btnUnload.Size = new Size(0x45, 0x18);
            this.btnUnload.TabIndex = 9;
            this.btnUnload.Text = "Unload";
            this.btnUnload.Click += new EventHandler(this.btnUnload_Click);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNext.BackColor = Color.Silver;
            this.btnNext.Enabled = false;
            this.btnNext.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnNext.HoverColor = Color.DarkOrange;
            this.btnNext.Image = null;
            this.btnNext.Location = new Point(80, 0x8a);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x45, 0x18);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnLoad.BackColor = Color.Silver;
            this.btnLoad.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnLoad.HoverColor = Color.DarkOrange;
            this.btnLoad.Image = null;
            this.btnLoad.Location = new Point(7, 0x8a);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(0x45, 0x18);
            this.btnLoad.TabIndex = 9;
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            this.btnPens.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPens.BackColor = Color.Silver;
            this.btnPens.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.btnPens.HoverColor = Color.DarkOrange;
            this.btnPens.Image = null;
            this.btnPens.Location = new Point(0xa1, 0x1d);
            this.btnPens.Name = "btnPens";
            this.btnPens.Size = new Size(0x3e, 0x16);
            this.btnPens.TabIndex = 9;
            this.btnPens.Text = "Set Cows";
            this.btnPens.Click += new EventHandler(this.btnPens_Click);
            this.pnlWeigh.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlWeigh.BackColor = Color.Gainsboro;
            this.pnlWeigh.Controls.Add(this.lblWeigh);
            this.pnlWeigh.FrameFont = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.pnlWeigh.FrameText = "Remaining Weight";
            this.pnlWeigh.Location = new Point(7, 0x37);
            this.pnlWeigh.Name = "pnlWeigh";
            this.pnlWeigh.Size = new Size(0x132, 0x33);
            this.pnlWeigh.Tag = "Remaining Weight";
            this.lblWeigh.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeigh.Font = new Font("Tahoma", 20f, FontStyle.Regular);
            this.lblWeigh.ForeColor = Color.Red;
            this.lblWeigh.Location = new Point(5, 0x10);
            this.lblWeigh.Name = "lblWeigh";
            this.lblWeigh.Size = new Size(0x125, 0x1f);
            this.lblWeigh.Text = "1234";
            this.lblWeigh.TextAlign = ContentAlignment.TopRight;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gainsboro;
            base.Controls.Add(this.myStatusBar);
            base.Controls.Add(this.txtCows);
            base.Controls.Add(this.lblCows);
            base.Controls.Add(this.btnResidualFeed);
            base.Controls.Add(this.btnIngredient);
            base.Controls.Add(this.btnUnload);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.btnLoad);
            base.Controls.Add(this.btnPens);
            base.Controls.Add(this.myProgressBar);
            base.Controls.Add(this.pnlWeigh);
            base.Controls.Add(this.cboRation);
            base.Controls.Add(this.label1);
            base.Name = "RationCtrl";
            base.Size = new Size(320, 0xb9);
            this.pnlWeigh.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Loads each button's background from an embedded image resource, named by the button's
        /// size.
        /// </summary>
        private void SetImages() {
            ResourceHelper.LoadImage(this.btnLoad, "AlvaRia.TMR.Images.btn69x24.gif");
            ResourceHelper.LoadImage(this.btnUnload, "AlvaRia.TMR.Images.btn69x24.gif");
            ResourceHelper.LoadImage(this.btnNext, "AlvaRia.TMR.Images.btn69x24.gif");
            ResourceHelper.LoadImage(this.btnIngredient, "AlvaRia.TMR.Images.btn85x22.gif");
            ResourceHelper.LoadImage(this.btnPens, "AlvaRia.TMR.Images.btn61x22.gif");
            ResourceHelper.LoadImage(this.btnResidualFeed, "AlvaRia.TMR.Images.btn85x24.gif");
        }

        /// <summary>
        /// Sets only the header of the load record; the ingredient entries are added step by step
        /// by LoadIngredient.
        /// </summary>
        private void SetLoadInfo(RationConfig ration) {
            this.m_loadInfo.Ration = ration.Name;
            this.m_loadInfo.Feeder = AppManager.RationManager.CurrentFeeder;
            this.m_loadInfo.StartTime = DateTime.Now;
        }

        private void SetUnloadInfo(RationConfig ration) {
            this.m_unloadInfo.Ration = ration.Name;
            this.m_unloadInfo.Feeder = AppManager.RationManager.CurrentFeeder;
            this.m_unloadInfo.StartTime = DateTime.Now;
        }

        /// <summary>
        /// Adds the pen entry, shows its target and tares the scale by +TargetAmount, so the net
        /// reading starts at the target and falls as feed leaves. Callers keep m_nIndex below
        /// Pens.Count. Returns false without a message when no ration is selected.
        /// </summary>
        private bool UnloadIngredient() {
            RationConfig selectedRation = this.SelectedRation;
            if (selectedRation == null) {
                return false;
            }
            if (selectedRation.Pens.Count == 0) {
                MessageBox.Show("There is no pens!", "TMR Manager");
                return false;
            }
            PenConfig pen = selectedRation.Pens[this.m_nIndex];
            UnloadInfo.PenInfo info = new UnloadInfo.PenInfo();
            this.m_unloadInfo.AddPen(info);
            info.Name = pen.Name;
            // The pen's target is derived from the ration, the pen and the load record just
            // completed.
            info.TargetAmount = AppManager.RationManager.CalPenAmount(selectedRation, pen, this.m_loadInfo);
            info.UnloadAmount = 0f;
            info.Time = DateTime.Now;
            float weigh = AppManager.RationManager.CalPenAmount(selectedRation, pen, this.m_loadInfo);
            this.DisplayWeigh(weigh);
            this.pnlWeigh.FrameText = this.pnlWeigh.Tag + " - " + pen.Name;
            try {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.Tare(1, 1, info.TargetAmount);
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            } catch (Exception exception) {
                MessageBox.Show(exception.Message, "TMR Manager");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the ingredient entry, shows its target and tares the scale by -TargetAmount, so the
        /// net reading starts at minus the target and rises toward 0 as feed is added. The two
        /// empty-ration cases re-enable input because the sequence cannot start.
        /// </summary>
        private bool LoadIngredient() {
            RationConfig selectedRation = this.SelectedRation;
            if (selectedRation == null) {
                MessageBox.Show("Please select a ration", "TMR Manager");
                this.EnableInput(true);
                return false;
            }
            if (selectedRation.Ingredients.Count == 0) {
                MessageBox.Show("There is no ingredient for loading!", "TMR Manager");
                this.EnableInput(true);
                return false;
            }
            // Guards against a Next that runs past the end; input is left disabled here.
            if (this.m_nIndex >= selectedRation.Ingredients.Count) {
                MessageBox.Show("There is no more ingredient for loading!", "TMR Manager");
                return false;
            }
            IngredientConfig ingredient = selectedRation.Ingredients[this.m_nIndex];
            LoadInfo.IngredientInfo info = new LoadInfo.IngredientInfo();
            this.m_loadInfo.AddIngredient(info);
            info.Name = ingredient.Name;
            info.TargetAmount = AppManager.RationManager.CalIngredientAmount(selectedRation, ingredient);
            info.TargetDryMatter = ingredient.ActualDryMatter;
            info.ActualDryMatter = 0f;
            info.LoadAmount = 0f;
            info.TypeTransition = TypeTransition.Manual;
            info.IngredientTime = DateTime.Now;
            this.DisplayWeigh(info.TargetAmount);
            this.pnlWeigh.FrameText = this.pnlWeigh.Tag + " - " + ingredient.Name;
            this.myProgressBar.Value = 0;
            try {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.Tare(1, 1, -info.TargetAmount);
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            } catch (Exception exception) {
                MessageBox.Show(exception.Message, "TMR Manager");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Readings for any scale other than the selected one are ignored.
        /// </summary>
        public void WeighChanged(byte scale, float weigh) {
            if (scale == AppManager.WeighManager.SelectedScale.ScaleNum) {
                this.UpdateWeight(weigh);
            }
        }

        /// <summary>
        /// The load tare makes the loaded amount equal to target plus net. Example: target 500 and
        /// net -200 give LoadAmount 300, so the bar shows 300/500*100 = 60.
        /// </summary>
        private void UpdateLoadProgress(RationConfig ration, float fNetWeight) {
            if (ration != null) {
                LoadInfo.IngredientInfo curLoadIngredient = this.CurLoadIngredient;
                curLoadIngredient.LoadAmount = curLoadIngredient.TargetAmount + fNetWeight;
                float weigh = fNetWeight;
                this.DisplayWeigh(weigh);
                // The percentage is clamped to the bar's range before the cast, so overfilling
                // (net +50 gives 550/500 = 110) shows as a full bar instead of an out-of-range
                // value.
                float num2 = (curLoadIngredient.LoadAmount / curLoadIngredient.TargetAmount) * 100f;
                if (num2 > this.myProgressBar.Maximum) {
                    num2 = this.myProgressBar.Maximum;
                } else if (num2 < this.myProgressBar.Minimum) {
                    num2 = this.myProgressBar.Minimum;
                }
                this.myProgressBar.Value = (int)num2;
            }
        }

        /// <summary>
        /// The unload tare makes the unloaded amount equal to target minus net. Example: target 400
        /// and net 100 give UnloadAmount 300, shown as 75.
        /// </summary>
        private void UpdateUnloadProgress(RationConfig ration, float fNetWeight) {
            if (ration != null) {
                UnloadInfo.PenInfo curUnloadPen = this.CurUnloadPen;
                curUnloadPen.UnloadAmount = curUnloadPen.TargetAmount - fNetWeight;
                this.DisplayWeigh(fNetWeight);
                float num = (curUnloadPen.UnloadAmount / curUnloadPen.TargetAmount) * 100f;
                if (num > this.myProgressBar.Maximum) {
                    num = this.myProgressBar.Maximum;
                } else if (num < this.myProgressBar.Minimum) {
                    num = this.myProgressBar.Minimum;
                }
                this.myProgressBar.Value = (int)num;
            }
        }

        /// <summary>
        /// Each reading first updates the current step's recorded amount and bar, then checks
        /// stability, which may start or stop the timer.
        /// </summary>
        private void UpdateWeight(float fNetWegiht) {
            if (this.m_eStatus == Status.Load) {
                this.UpdateLoadProgress(this.SelectedRation, fNetWegiht);
                this.VerifyLoadCompleted(this.CurLoadIngredient);
            } else if (this.m_eStatus == Status.Unload) {
                this.UpdateUnloadProgress(this.SelectedRation, fNetWegiht);
                this.VerifyUnloadCompleted(this.CurUnloadPen);
            }
        }

        /// <summary>
        /// Both ends are inclusive: IsBetween(5, 5, 10) is true.
        /// </summary>
        private bool IsBetween(float val, float fromVal, float toVal) {
            return ((val >= fromVal) && (val <= toVal));
        }

        /// <summary>
        /// A status value of 8 from scale 1 starts the timer; any other value stops it and disables
        /// Next. StableTime is multiplied by 1000 because Timer.Interval is in milliseconds, so a
        /// StableTime of 3 gives 3000.
        /// </summary>
        private void VerifyLoadCompleted(LoadInfo.IngredientInfo info) {
            ushort num = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(1);
            float targetAmount = info.TargetAmount;
            float deviationPercentage = AppManager.RationManager.DairyConfig.DeviationPercentage;
            if (num == 8) {
                this.EnableStableTimmer(true, AppManager.RationManager.DairyConfig.StableTime * 0x3e8);
            } else {
                this.EnableStableTimmer(false, 0);
            }
        }

        /// <summary>
        /// Same stability check as loading, applied to the current pen.
        /// </summary>
        private void VerifyUnloadCompleted(UnloadInfo.PenInfo pen) {
            ushort num = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(1);
            float targetAmount = pen.TargetAmount;
            float deviationPercentage = AppManager.RationManager.DairyConfig.DeviationPercentage;
            if (num == 8) {
                this.EnableStableTimmer(true, AppManager.RationManager.DairyConfig.StableTime * 0x3e8);
            } else {
                this.EnableStableTimmer(false, 0);
            }
        }

        /// <summary>
        /// The timer fires once per stable period: it stops itself and then asks for Next to be
        /// enabled, which EnableNextButton grants only during an active sequence.
        /// </summary>
        private void myTimer_Tick(object sender, EventArgs e) {
            this.EnableStableTimmer(false, 0);
            this.EnableNextButton(true);
        }

        /// <summary>
        /// Computed from the selected ration on first read and cached in lblWeigh.Tag; later reads
        /// return the cached value until that Tag is set back to null. Returns 0 without caching
        /// when nothing is selected.
        /// </summary>
        public float AmountFed {
            get {
                if (this.lblWeigh.Tag == null) {
                    RationConfig selectedItem = this.cboRation.SelectedItem as RationConfig;
                    if (selectedItem == null) {
                        return 0f;
                    }
                    float num = AppManager.RationManager.CalRationAmountFed(selectedItem);
                    this.lblWeigh.Tag = num;
                }
                return (float)this.lblWeigh.Tag;
            }
        }

        /// <summary>
        /// Cached in txtCows.Tag the same way; the selection handler clears the Tag so a new ration
        /// is counted afresh.
        /// </summary>
        public int CountCows {
            get {
                if (this.txtCows.Tag == null) {
                    RationConfig selectedItem = this.cboRation.SelectedItem as RationConfig;
                    if (selectedItem == null) {
                        return 0;
                    }
                    int num = AppManager.RationManager.CountCows(selectedItem);
                    this.txtCows.Tag = num;
                }
                return (int)this.txtCows.Tag;
            }
        }

        /// <summary>
        /// The step being loaded is always the last entry added by LoadIngredient, so this requires
        /// at least one entry.
        /// </summary>
        private LoadInfo.IngredientInfo CurLoadIngredient {
            get {
                int index = this.m_loadInfo.LoadIngredients.Count - 1;
                return this.m_loadInfo.LoadIngredients[index];
            }
        }

        /// <summary>
        /// The last pen entry added by UnloadIngredient; requires at least one entry.
        /// </summary>
        private UnloadInfo.PenInfo CurUnloadPen {
            get {
                int index = this.m_unloadInfo.UnloadPens.Count - 1;
                return this.m_unloadInfo.UnloadPens[index];
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the selected item is not a RationConfig, such as a
        /// designer placeholder string.
        /// </summary>
        public RationConfig SelectedRation {
            get {
                if (this.cboRation.SelectedIndex != -1) {
                    return (this.cboRation.SelectedItem as RationConfig);
                }
                return null;
            }
        }
    }
}
