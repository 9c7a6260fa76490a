namespace Zalnolia.quaraRen.UI
{
    partial class AnalogTestControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogTestControl));
            this.lblTestMode = new System.Windows.Forms.Label();
            this.btnStart = new Zalnolia.Controls.ImageButtom();
            this.cboTestMode = new Zalnolia.Controls.CustomCombo();
            this.SuspendLayout();
            // 
            // lblTestMode
            // 
            this.lblTestMode.Location = new System.Drawing.Point(14, 22);
            this.lblTestMode.Name = "lblTestMode";
            this.lblTestMode.Size = new System.Drawing.Size(72, 20);
            this.lblTestMode.Text = "Test Mode";
            // 
            // btnStart
            // 
            this.btnStart.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Location = new System.Drawing.Point(150, 60);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(62, 25);
            this.btnStart.TabIndex = 2;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // cboTestMode
            // 
            this.cboTestMode.Items.Add("Normal");
            this.cboTestMode.Items.Add("Sweep");
            this.cboTestMode.Items.Add("Zero");
            this.cboTestMode.Items.Add("Fullscale");
            this.cboTestMode.Location = new System.Drawing.Point(82, 20);
            this.cboTestMode.Name = "cboTestMode";
            this.cboTestMode.Size = new System.Drawing.Size(130, 22);
            this.cboTestMode.TabIndex = 1;
            // 
            // AnalogTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.cboTestMode);
            this.Controls.Add(this.lblTestMode);
            this.Name = "AnalogTestControl";
            this.Size = new System.Drawing.Size(237, 210);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTestMode;
        private Zalnolia.Controls.CustomCombo cboTestMode;
        private Zalnolia.Controls.ImageButtom btnStart;
    }
}
