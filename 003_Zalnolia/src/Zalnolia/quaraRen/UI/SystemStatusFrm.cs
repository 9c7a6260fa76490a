/*
 * Form that hosts a single SystemStatusControl filling its 240 by 294 client area, titled "System
 * Status". AutoScroll adds scroll bars when the window is smaller than the control.
 */
#region usings

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Zalnolia.quaraRen.UI
{
    public class SystemStatusFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private SystemStatusControl systemStatusControl1;

        public SystemStatusFrm()
        {
            InitializeComponent();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose also disposes the child controls in Controls, including the status
            // control.
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.systemStatusControl1 = new SystemStatusControl();
            this.SuspendLayout();
            // 
            // systemStatusControl1
            // 
            this.systemStatusControl1.BackColor = System.Drawing.Color.Gainsboro;
            this.systemStatusControl1.Location = new System.Drawing.Point(0, 0);
            this.systemStatusControl1.Name = "systemStatusControl1";
            this.systemStatusControl1.Size = new System.Drawing.Size(240, 294);
            this.systemStatusControl1.TabIndex = 0;
            // 
            // SystemStatusFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.systemStatusControl1);
            this.Name = "SystemStatusFrm";
            this.Text = "System Status";
            this.ResumeLayout(false);
        }
    }
}
