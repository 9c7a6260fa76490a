/*
 * Hosts one ScaleDisplayControl filling the form and relays the shared AppManager.WeighManager's
 * weight readings, error messages, start/stop notifications and scale changes to it. The config
 * constructor does the subscribing; the parameterless one only builds the layout. OnClosing
 * removes the same four handlers. When the control raises OnScaledSwitched, the form closes
 * itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    public class ScaleDisplayFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components=null;
        private ScaleDisplayControl ctrlScaleConfig;

        public ScaleDisplayFrm()
        {            
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so ctrlScaleConfig exists before
        /// InitScale and the subscriptions use it. The manager's events hold this form until
        /// OnClosing detaches them.
        /// </summary>
        public ScaleDisplayFrm(ScaleConfig config)
            : this()
        {
            ctrlScaleConfig.InitScale(AppManager.WeighManager.ScaleConfigs,config);
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged+=new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.StartStopEvent+=new ISACEventHandler(ctrlScaleConfig.OnISACConnected);

            AppManager.WeighManager.OnScaleChanged+=new InitializeScale(OnScaleChanged);

        }
        private void OnScaleChanged(ScaleConfig config)
        {
            // The manager may raise OnScaleChanged off the UI thread, so the call is re-issued
            // through Invoke, which blocks the raising thread until the UI thread has run it.
            if (this.InvokeRequired)
            {
                this.Invoke(new InitializeScale(OnScaleChanged), config);
                return;
            }
            ctrlScaleConfig.InitializeScale(config);

        }


        /// <summary>
        /// Switching to another scale ends this display.
        /// </summary>
        private void ctrlScaleConfig_OnScaledSwitched(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Passed straight to the control on whatever thread raised it, without the InvokeRequired
        /// check that OnScaleChanged uses.
        /// </summary>
        public void WeighChanged(byte scale, float weigh)
        {
            ctrlScaleConfig.WeighChanged(scale, weigh);
        }
        public void ErrorInfo(string message)
        {
            ctrlScaleConfig.ErrorInfo(message);

        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A newly built delegate still detaches the earlier one, because delegate equality
            // compares target and method.
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.StartStopEvent -= new ISACEventHandler(ctrlScaleConfig.OnISACConnected);
            AppManager.WeighManager.OnScaleChanged -= new InitializeScale(OnScaleChanged);

            base.OnClosing(e);
        }
        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
        private void InitializeComponent()
        {
            this.ctrlScaleConfig = new Zalnolia.quaraRen.UI.ScaleDisplayControl();
            this.SuspendLayout();
            // 
            // ctrlScaleConfig
            // 
            this.ctrlScaleConfig.BackColor = System.Drawing.Color.Gainsboro;
            this.ctrlScaleConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlScaleConfig.Location = new System.Drawing.Point(0, 0);
            this.ctrlScaleConfig.Name = "ctrlScaleConfig";
            this.ctrlScaleConfig.Size = new System.Drawing.Size(240, 294);
            this.ctrlScaleConfig.TabIndex = 0;
            this.ctrlScaleConfig.OnScaledSwitched += new System.EventHandler(this.ctrlScaleConfig_OnScaledSwitched);
            // 
            // ScaleDisplayFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.ctrlScaleConfig);
            this.Name = "ScaleDisplayFrm";
            this.Text = "quaraRen";
            this.ResumeLayout(false);

        }

       
    }

}
