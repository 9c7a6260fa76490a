namespace Zalnolia.quaraRen.UI
{
    partial class TrimCalFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.trimCalControl1 = new TrimCalControl();
            this.SuspendLayout();
            // 
            // trimCalControl1
            // 
            this.trimCalControl1.BackColor = System.Drawing.Color.Gainsboro;
            this.trimCalControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trimCalControl1.Location = new System.Drawing.Point(0, 0);
            this.trimCalControl1.Name = "trimCalControl1";
            this.trimCalControl1.Size = new System.Drawing.Size(240, 294);
            this.trimCalControl1.TabIndex = 0;
            // 
            // TrimCalFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.trimCalControl1);
            this.Name = "TrimCalFrm";
            this.Text = "Trim Cal";
            this.ResumeLayout(false);

        }

        #endregion

        private TrimCalControl trimCalControl1;
    }
}
