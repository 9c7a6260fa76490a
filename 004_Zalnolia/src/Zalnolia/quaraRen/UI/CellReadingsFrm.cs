using System;
using System.Windows.Forms;
using System.ComponentModel;

using Zalnolia.quaraRen.Process;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// Tools > Cell Readings: shows the load cells' readings in a LoadCellControl, which the weigh
    /// timer updates cell by cell; the handlers are removed in OnClosing, as in ScaleDisplayFrm.
    /// </summary>
    public class CellReadingsFrm : System.Windows.Forms.Form
    {
        private LoadCellControl ctrlLoadCell;

        public CellReadingsFrm()
        {
            InitializeComponent();
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += new WeighChangedHandler(ctrlLoadCell.WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(ctrlLoadCell.ErrorInfo);
        }

        /// <summary>
        /// True lists the cells of all scales, false only those of the selected scale.
        /// </summary>
        public void Init(bool bShowAllCells)
        {
            ctrlLoadCell.Init(bShowAllCells);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(ctrlLoadCell.WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(ctrlLoadCell.ErrorInfo);

            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            this.ctrlLoadCell = new Zalnolia.quaraRen.UI.LoadCellControl();
            this.SuspendLayout();
            // 
            // ctrlLoadCell
            // 
            this.ctrlLoadCell.BackColor = System.Drawing.Color.Gainsboro;
            this.ctrlLoadCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLoadCell.Location = new System.Drawing.Point(0, 0);
            this.ctrlLoadCell.Name = "ctrlLoadCell";
            this.ctrlLoadCell.Size = new System.Drawing.Size(240, 294);
            this.ctrlLoadCell.TabIndex = 0;
            // 
            // CellReadingsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.ctrlLoadCell);
            this.Name = "CellReadingsFrm";
            this.Text = "Cell Readings";
            this.ResumeLayout(false);
        }
    }
}
