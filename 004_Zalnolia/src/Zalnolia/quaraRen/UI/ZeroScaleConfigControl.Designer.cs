namespace Zalnolia.quaraRen.UI
{
    partial class ZeroScaleConfigControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScaleName = new System.Windows.Forms.Label();
            this.txtHide = new System.Windows.Forms.TextBox();
            this.txtScaleName = new System.Windows.Forms.TextBox();
            this.ZeroBorder = new Zalnolia.Controls.BorderPanelControl();
            this.txtCenter = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtSnap = new Zalnolia.Controls.NumericTextBoxControl();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.lblSnap = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lbCenter = new System.Windows.Forms.Label();
            this.traceToZeroBorder = new Zalnolia.Controls.BorderPanelControl();
            this.txtCorrectionTime = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtMax = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtStep = new Zalnolia.Controls.NumericTextBoxControl();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblUnit0 = new System.Windows.Forms.Label();
            this.lblCorrectionTimer = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.ZeroBorder.SuspendLayout();
            this.traceToZeroBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblScaleName
            // 
            this.lblScaleName.Location = new System.Drawing.Point(6, 6);
            this.lblScaleName.Name = "lblScaleName";
            this.lblScaleName.Size = new System.Drawing.Size(73, 20);
            this.lblScaleName.Text = "Scale Name";
            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(49, 130);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(100, 21);
            this.txtHide.TabIndex = 0;
            // 
            // txtScaleName
            // 
            this.txtScaleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScaleName.Location = new System.Drawing.Point(75, 5);
            this.txtScaleName.Name = "txtScaleName";
            this.txtScaleName.ReadOnly = true;
            this.txtScaleName.Size = new System.Drawing.Size(161, 21);
            this.txtScaleName.TabIndex = 21;
            // 
            // ZeroBorder
            // 
            this.ZeroBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ZeroBorder.BackColor = System.Drawing.Color.Gainsboro;
            this.ZeroBorder.Controls.Add(this.txtCenter);
            this.ZeroBorder.Controls.Add(this.txtSnap);
            this.ZeroBorder.Controls.Add(this.lblUnit3);
            this.ZeroBorder.Controls.Add(this.lblSnap);
            this.ZeroBorder.Controls.Add(this.lblUnit2);
            this.ZeroBorder.Controls.Add(this.lbCenter);
            this.ZeroBorder.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.ZeroBorder.FrameText = "Zero";
            this.ZeroBorder.Location = new System.Drawing.Point(6, 111);
            this.ZeroBorder.Name = "ZeroBorder";
            this.ZeroBorder.Size = new System.Drawing.Size(230, 50);
            // 
            // txtCenter
            // 
            this.txtCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCenter.Location = new System.Drawing.Point(153, 19);
            this.txtCenter.Name = "txtCenter";
            this.txtCenter.Size = new System.Drawing.Size(49, 21);
            this.txtCenter.TabIndex = 6;
            this.txtCenter.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtCenter.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // txtSnap
            // 
            this.txtSnap.Location = new System.Drawing.Point(37, 20);
            this.txtSnap.Name = "txtSnap";
            this.txtSnap.Size = new System.Drawing.Size(42, 21);
            this.txtSnap.TabIndex = 5;
            this.txtSnap.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtSnap.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // lblUnit3
            // 
            this.lblUnit3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit3.Location = new System.Drawing.Point(203, 21);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(26, 20);
            this.lblUnit3.Text = "LB";
            // 
            // lblSnap
            // 
            this.lblSnap.Location = new System.Drawing.Point(4, 21);
            this.lblSnap.Name = "lblSnap";
            this.lblSnap.Size = new System.Drawing.Size(36, 20);
            this.lblSnap.Text = "Snap";
            // 
            // lblUnit2
            // 
            this.lblUnit2.Location = new System.Drawing.Point(80, 21);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(26, 20);
            this.lblUnit2.Text = "LB";
            // 
            // lbCenter
            // 
            this.lbCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCenter.Location = new System.Drawing.Point(111, 21);
            this.lbCenter.Name = "lbCenter";
            this.lbCenter.Size = new System.Drawing.Size(45, 20);
            this.lbCenter.Text = "Center";
            // 
            // traceToZeroBorder
            // 
            this.traceToZeroBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.traceToZeroBorder.BackColor = System.Drawing.Color.Gainsboro;
            this.traceToZeroBorder.Controls.Add(this.txtCorrectionTime);
            this.traceToZeroBorder.Controls.Add(this.txtMax);
            this.traceToZeroBorder.Controls.Add(this.txtStep);
            this.traceToZeroBorder.Controls.Add(this.lblUnit1);
            this.traceToZeroBorder.Controls.Add(this.lblMax);
            this.traceToZeroBorder.Controls.Add(this.lblUnit0);
            this.traceToZeroBorder.Controls.Add(this.lblCorrectionTimer);
            this.traceToZeroBorder.Controls.Add(this.lblSecond);
            this.traceToZeroBorder.Controls.Add(this.lblStep);
            this.traceToZeroBorder.FrameFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.traceToZeroBorder.FrameText = "Track to Zero";
            this.traceToZeroBorder.Location = new System.Drawing.Point(6, 29);
            this.traceToZeroBorder.Name = "traceToZeroBorder";
            this.traceToZeroBorder.Size = new System.Drawing.Size(230, 73);
            // 
            // txtCorrectionTime
            // 
            this.txtCorrectionTime.Location = new System.Drawing.Point(100, 45);
            this.txtCorrectionTime.Name = "txtCorrectionTime";
            this.txtCorrectionTime.Size = new System.Drawing.Size(52, 21);
            this.txtCorrectionTime.TabIndex = 4;
            this.txtCorrectionTime.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtCorrectionTime.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // txtMax
            // 
            this.txtMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMax.Location = new System.Drawing.Point(152, 17);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(49, 21);
            this.txtMax.TabIndex = 3;
            this.txtMax.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtMax.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(36, 18);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(42, 21);
            this.txtStep.TabIndex = 2;
            this.txtStep.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtStep.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // lblUnit1
            // 
            this.lblUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit1.Location = new System.Drawing.Point(203, 21);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(26, 20);
            this.lblUnit1.Text = "LB";
            // 
            // lblMax
            // 
            this.lblMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMax.Location = new System.Drawing.Point(122, 21);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(36, 20);
            this.lblMax.Text = "Max";
            // 
            // lblUnit0
            // 
            this.lblUnit0.Location = new System.Drawing.Point(79, 21);
            this.lblUnit0.Name = "lblUnit0";
            this.lblUnit0.Size = new System.Drawing.Size(26, 20);
            this.lblUnit0.Text = "LB";
            // 
            // lblCorrectionTimer
            // 
            this.lblCorrectionTimer.Location = new System.Drawing.Point(6, 47);
            this.lblCorrectionTimer.Name = "lblCorrectionTimer";
            this.lblCorrectionTimer.Size = new System.Drawing.Size(100, 20);
            this.lblCorrectionTimer.Text = "Correction Timer";
            // 
            // lblSecond
            // 
            this.lblSecond.Location = new System.Drawing.Point(158, 47);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(57, 20);
            this.lblSecond.Text = "Seconds";
            // 
            // lblStep
            // 
            this.lblStep.Location = new System.Drawing.Point(3, 21);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(36, 20);
            this.lblStep.Text = "Step";
            // 
            // ZeroScaleConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.txtScaleName);
            this.Controls.Add(this.ZeroBorder);
            this.Controls.Add(this.traceToZeroBorder);
            this.Controls.Add(this.lblScaleName);
            this.Controls.Add(this.txtHide);
            this.Name = "ZeroScaleConfigControl";
            this.Size = new System.Drawing.Size(240, 238);
            this.ZeroBorder.ResumeLayout(false);
            this.traceToZeroBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblScaleName;
        private Zalnolia.Controls.BorderPanelControl ZeroBorder;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Label lblUnit0;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblCorrectionTimer;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.Label lblUnit3;
        private System.Windows.Forms.Label lblSnap;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lbCenter;
        private Zalnolia.Controls.NumericTextBoxControl txtCorrectionTime;
        private Zalnolia.Controls.NumericTextBoxControl txtMax;
        private Zalnolia.Controls.NumericTextBoxControl txtStep;
        private Zalnolia.Controls.NumericTextBoxControl txtCenter;
        private Zalnolia.Controls.NumericTextBoxControl txtSnap;
        private System.Windows.Forms.TextBox txtHide;
        private System.Windows.Forms.TextBox txtScaleName;
        private Zalnolia.Controls.BorderPanelControl traceToZeroBorder;
    }
}
