namespace Zalnolia.quaraRen.UI
{
    partial class KeyPadFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctrlKeyPad = new KeyPadControl();
            this.SuspendLayout();
            // 
            // ctrlKeyPad
            // 
            this.ctrlKeyPad.BackColor = System.Drawing.Color.Gainsboro;
            this.ctrlKeyPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlKeyPad.Location = new System.Drawing.Point(0, 0);
            this.ctrlKeyPad.Name = "ctrlKeyPad";
            this.ctrlKeyPad.Size = new System.Drawing.Size(240, 294);
            this.ctrlKeyPad.TabIndex = 0;
            // 
            // KeyPadFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.ctrlKeyPad);
            this.Name = "KeyPadFrm";
            this.Text = "Keypad Configuration";
            this.ResumeLayout(false);
        }

        #endregion

        private KeyPadControl ctrlKeyPad;
    }
}
