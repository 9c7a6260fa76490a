/*
 * Shows live per-cell readings for one scale or for all scales in a two-column list, refreshed
 * through the IScaleHandler callbacks. Init must run first to set the all-scales mode and the name
 * box. Each WeighChanged call checks the cell against the selected scale's AssignedCell bit mask.
 * It then reads one value from ISACProcess according to the checked radio button, and inserts or
 * updates that cell's row through AssignCellToListView. Changing the radio choice empties the list
 * so rows refill in the new mode, and read errors or ErrorInfo messages go to the status bar.
 */
using Zalnolia.Controls;
namespace Zalnolia.quaraRen.UI
{
    public class LoadCellControl : System.Windows.Forms.UserControl, quaraRen.Process.IScaleHandler
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblScaleName;
        private System.Windows.Forms.TextBox txtScaleName;
        private System.Windows.Forms.ListView lstLoadCell;
        private System.Windows.Forms.ColumnHeader colLoadCell;
        private System.Windows.Forms.ColumnHeader colOutput;
        private System.Windows.Forms.RadioButton optCorrected;
        private System.Windows.Forms.RadioButton optRaw;
        private System.Windows.Forms.RadioButton optWeight;
        private Zalnolia.Controls.ImageButtom btnClose;
        private BorderPanelControl pnlOption;
        private Zalnolia.Controls.CustomStatusBarCtrl myStatusBar;

        /// <summary>
        /// Set only by Init through ShowAllCells; when true, WeighChanged skips the assignment
        /// filter and lists every cell it is told about.
        /// </summary>
        private bool m_bShowAllCells = false;

        #region Component Designer generated code
        /// <summary>
        /// 清除所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadCellControl));
            this.lblScaleName = new System.Windows.Forms.Label();
            this.txtScaleName = new System.Windows.Forms.TextBox();
            this.lstLoadCell = new System.Windows.Forms.ListView();
            this.colLoadCell = new System.Windows.Forms.ColumnHeader();
            this.colOutput = new System.Windows.Forms.ColumnHeader();
            this.pnlOption = new BorderPanelControl();
            this.optWeight = new System.Windows.Forms.RadioButton();
            this.optRaw = new System.Windows.Forms.RadioButton();
            this.optCorrected = new System.Windows.Forms.RadioButton();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.myStatusBar = new Zalnolia.Controls.CustomStatusBarCtrl();
            this.pnlOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblScaleName
            // 
            this.lblScaleName.Location = new System.Drawing.Point(4, 9);
            this.lblScaleName.Name = "lblScaleName";
            this.lblScaleName.Size = new System.Drawing.Size(72, 20);
            this.lblScaleName.Text = "Scale Name";
            // 
            // txtScaleName
            // 
            this.txtScaleName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtScaleName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtScaleName.Location = new System.Drawing.Point(74, 8);
            this.txtScaleName.Name = "txtScaleName";
            this.txtScaleName.ReadOnly = true;
            this.txtScaleName.Size = new System.Drawing.Size(155, 21);
            this.txtScaleName.TabIndex = 1;
            // 
            // lstLoadCell
            // 
            this.lstLoadCell.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLoadCell.Columns.Add(this.colLoadCell);
            this.lstLoadCell.Columns.Add(this.colOutput);
            this.lstLoadCell.FullRowSelect = true;
            this.lstLoadCell.Location = new System.Drawing.Point(5, 37);
            this.lstLoadCell.Name = "lstLoadCell";
            this.lstLoadCell.Size = new System.Drawing.Size(224, 100);
            this.lstLoadCell.TabIndex = 2;
            this.lstLoadCell.View = System.Windows.Forms.View.Details;
            // 
            // colLoadCell
            // 
            this.colLoadCell.Text = "Load Cell";
            this.colLoadCell.Width = 90;
            // 
            // colOutput
            // 
            this.colOutput.Text = "Output";
            this.colOutput.Width = 130;
            // 
            // pnlOption
            // 
            this.pnlOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOption.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlOption.Controls.Add(this.optWeight);
            this.pnlOption.Controls.Add(this.optRaw);
            this.pnlOption.Controls.Add(this.optCorrected);
            this.pnlOption.Location = new System.Drawing.Point(5, 144);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(224, 50);
            this.pnlOption.TabIndex = 5;
            this.pnlOption.Text = "Options";
            // 
            // optWeight
            // 
            this.optWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optWeight.Location = new System.Drawing.Point(155, 21);
            this.optWeight.Name = "optWeight";
            this.optWeight.Size = new System.Drawing.Size(63, 20);
            this.optWeight.TabIndex = 3;
            this.optWeight.TabStop = false;
            this.optWeight.Text = "Weight";
            this.optWeight.CheckedChanged += new System.EventHandler(this.OnOptionChanged);
            // 
            // optRaw
            // 
            this.optRaw.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.optRaw.Checked = true;
            this.optRaw.Location = new System.Drawing.Point(96, 21);
            this.optRaw.Name = "optRaw";
            this.optRaw.Size = new System.Drawing.Size(53, 20);
            this.optRaw.TabIndex = 3;
            this.optRaw.Text = "Raw";
            this.optRaw.CheckedChanged += new System.EventHandler(this.OnOptionChanged);
            // 
            // optCorrected
            // 
            this.optCorrected.Location = new System.Drawing.Point(9, 21);
            this.optCorrected.Name = "optCorrected";
            this.optCorrected.Size = new System.Drawing.Size(83, 20);
            this.optCorrected.TabIndex = 3;
            this.optCorrected.TabStop = false;
            this.optCorrected.Text = "Corrected";
            this.optCorrected.CheckedChanged += new System.EventHandler(this.OnOptionChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(167, 228);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // myStatusBar
            // 
            this.myStatusBar.BackColor = System.Drawing.SystemColors.Control;
            this.myStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myStatusBar.Location = new System.Drawing.Point(0, 261);
            this.myStatusBar.Name = "myStatusBar";
            this.myStatusBar.Size = new System.Drawing.Size(233, 20);
            this.myStatusBar.TabIndex = 7;
            // 
            // LoadCellControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.myStatusBar);
            this.Controls.Add(this.pnlOption);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstLoadCell);
            this.Controls.Add(this.txtScaleName);
            this.Controls.Add(this.lblScaleName);
            this.Name = "LoadCellControl";
            this.Size = new System.Drawing.Size(233, 281);
            this.pnlOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public LoadCellControl()
        {
            // 此為 Windows 窗體設計工具所需的呼叫。
            InitializeComponent();
        }

        /// <summary>
        /// When bshowAllScales is false and no scale is selected, the name box keeps its current
        /// text, but the mode flag is still stored.
        /// </summary>
        public void Init(bool bshowAllScales)
        {
            this.ShowAllCells = bshowAllScales;
            if (this.ShowAllCells)
            {
                this.txtScaleName.Text = "All Scales";
            }
            else
            {
                if (AlvaRia.TMR.Manager.AppManager.WeighManager.SelectedScale != null)
                {
                    this.txtScaleName.Text = AlvaRia.TMR.Manager.AppManager.WeighManager.SelectedScale.ScaleName;
                }
            }
        }

        private bool ShowAllCells
        {
            get
            {
                return m_bShowAllCells;
            }
            set
            {
                m_bShowAllCells = value;
            }
        }
        #region Private Function Members
        /// <summary>
        /// This function is used to determine whether the specify cell in assigned to selected scale
        /// </summary>
        /// <param name="cellsAssigned"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        private bool IsCellAssigned(byte cellsAssigned, byte cell)
        {
            //If the bit flag is 1, then the cell has been assigned.
            byte bitFlag = (byte)System.Math.Pow(2, cell - 1);
            // Cell numbers are 1-based: cell 3 gives bit flag 4 (binary 0100), so with
            // cellsAssigned 0x05 (0101) the AND is 4 and the cell counts as assigned, while cell 2
            // gives 2, and 2 & 5 is 0. Cell 0 makes Pow return 0.5, which casts to 0, so that cell
            // is never assigned.
            if ((bitFlag & cellsAssigned) != 0)
                return true;
            return false;
        }


        private void AssignCellToListView(byte fndScale, float val)
        {
            byte cellIndex;
            //Find ListViewItem objected with given cell num.

            System.Windows.Forms.ListViewItem lvItem = null;
            // Rows are keyed by the cell number in column 0 and found by a linear scan that stops
            // at the first match; rows come only from this method, so Parse sees text it wrote.
            foreach (System.Windows.Forms.ListViewItem lview in lstLoadCell.Items)
            {
                cellIndex = System.Byte.Parse(lview.SubItems[0].Text);
                if (cellIndex == fndScale)
                {
                    lvItem = lview;
                    break;
                }
            }
            if (lvItem == null)
            {
                // A cell seen for the first time is appended, so rows appear in the order cells
                // first report, not sorted by number.
                lvItem = new System.Windows.Forms.ListViewItem(new string[2] { ((byte)fndScale).ToString(), ((float)val).ToString() });
                lstLoadCell.Items.Add(lvItem);
            }
            else
            {
                // Update item value.
                lvItem.SubItems[1].Text = val.ToString();
            }
        }
        #endregion

        #region IScaleHandler Members

        /// <summary>
        /// Impletment IScaleHandler InitializeScale Function
        /// </summary>
        public void InitializeScale(quaraRen.Data.ScaleConfig config)
        {
        }
        /// <summary>
        /// Impletment IScaleHandler WeighChanged Function
        /// get the weigh, update the UI
        /// </summary>
        public void WeighChanged(byte scale, float weigh)
        {
            // The scale argument is used as a cell number throughout. Filtering applies only when
            // not showing all cells and a scale is selected; with no selected scale every cell is
            // listed.
            byte cellsAssigned = 0x0F;
            if (!ShowAllCells)
            {
                if (AlvaRia.TMR.Manager.AppManager.WeighManager.SelectedScale != null)
                {
                    cellsAssigned = AlvaRia.TMR.Manager.AppManager.WeighManager.SelectedScale.AssignedCell;
                    if (!IsCellAssigned(cellsAssigned, scale))
                    {
                        // The hint is shown only while the list is empty, so a list that already
                        // holds readings for assigned cells keeps its status text.
                        if (lstLoadCell.Items.Count == 0)
                            this.myStatusBar.Text = "There is no cell assigned to this scale.";
                        return;
                    }
                }
            }

            try
            {
                // Corrected is checked first, then Raw, with Weight as the fallback; any read
                // failure is written to the status bar instead of reaching the caller.
                if (this.optCorrected.Checked)
                {
                    float corrected = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadCorrectedCell(scale);
                    AssignCellToListView(scale, corrected);
                }
                else if (this.optRaw.Checked)
                {
                    float raw = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadRawCell(scale);
                    AssignCellToListView(scale, raw);
                }
                else{  ////Weigh
                    float weight = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadCellGrossWeight(scale);
                    AssignCellToListView(scale, weight);
                }
                this.myStatusBar.Text = "Cell Readings...";
            }
            catch (System.Exception ex)
            {
                this.myStatusBar.Text = ex.Message;
            }
        }

        public void ErrorInfo(string message)
        {
            // From another thread this calls itself again through Invoke, which waits for the UI
            // thread, and then returns, so the status bar is only written on the thread that owns
            // it.
            if (this.InvokeRequired)
            {
                Zalnolia.quaraRen.Process.ErrorInfoHandler handle = new Zalnolia.quaraRen.Process.ErrorInfoHandler(ErrorInfo);
                object[] args = new object[1];
                args[0] = message;
                this.Invoke(handle, args);
                return;
            }
            this.myStatusBar.Text = message;
        }
        #endregion

        #region Event Handler
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Closes whichever form hosts this control, not just the control itself.
            System.Windows.Forms.Form f = this.TopLevelControl as System.Windows.Forms.Form;
            f.Close();
        }

        private void OnOptionChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set, so
            // this runs on each; the next WeighChanged calls rebuild the rows with values of the
            // new kind, so two kinds of reading never share the list.
            lstLoadCell.Items.Clear();
        }
        #endregion
    }
}
