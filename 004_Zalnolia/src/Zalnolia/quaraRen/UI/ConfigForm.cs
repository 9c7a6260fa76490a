/*
 * Wraps one user control in a dialog-style form with a status bar. The hosted control must be
 * added by a constructor that takes it, since OnLoad and OnClosing read pnlContent.Controls[0].
 * Loading initializes the control and subscribes to the shared weigh manager's connect and error
 * events, and each connect runs Initialize again. Closing lets the control veto the close, then
 * unsubscribes and uninitializes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using Zalnolia.Controls;
using Zalnolia.quaraRen.UI;

using AlvaRia.TMR.Manager;

using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;


namespace Zalnolia.quaraRen.UI
{
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();

            WinLayout();
        }

        public ConfigForm(UserControl ctr, string caption):this()
        {
            this.Text = caption;
            ctr.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(ctr);
        }

		/// <summary>
		/// A BaseUserControl also has its status messages routed to the status bar.
		/// </summary>
		public ConfigForm(BaseUserControl ctr, string caption):this()
		{
			this.Text = caption;
			ctr.Dock = DockStyle.Fill;
			ctr.OnStatusChanged += new StatusChangeHandler(OnStatusChanged);
			pnlContent.Controls.Add(ctr);
		}

        private void WinLayout()
        {
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				//
				// Form property
				// 
				// in the PPC, Form property doesn't have the following properties
				//
				PropertyInfo p = this.GetType().GetProperty("ShowInTaskbar");
				p.SetValue(this, false, null);

				p = this.GetType().GetProperty("MaximizeBox");
				p.SetValue(this, false, null);

				p = this.GetType().GetProperty("MinimizeBox");
				p.SetValue(this, false, null);

				p = this.GetType().GetProperty("StartPosition");
				p.SetValue(this, FormStartPosition.CenterParent, null);
			}
        }

		#region OnLoad

        protected override void OnLoad(EventArgs e)
        {
			base.OnLoad(e);

			// child control initialization
			BaseUserControl c = pnlContent.Controls[0] as BaseUserControl;
			// Initialize runs before OnLoading, so the control is already set up when its load
			// handler runs.
			if (c != null)c.Initialize();
			IFormEvents events = pnlContent.Controls[0] as IFormEvents;
			if (events != null)events.OnLoading(this, e);

			// statusbar events
			AppManager.WeighManager.StartStopEvent += new ISACEventHandler(OnISACConnected);
			// These handlers sit on objects owned by AppManager, so they must be removed in
			// OnClosing, or the manager keeps calling into this form.
			AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(OneWeighError);
        }

		#endregion

       
        #region quaraRen events

        private void OneWeighError(string message)
        {
            myStatusBar.Text = message; 
        }

        private void OnISACConnected(object args)
        {
            // The event can arrive off the UI thread, so Invoke reruns this handler on the form's
            // thread before the status bar is touched.
            if (this.InvokeRequired)
            {
                ISACEventHandler handler = new ISACEventHandler(OnISACConnected);
                this.Invoke(handler, new object[] { args });
                return;
            }

            // args must be a bool; any other type throws InvalidCastException here.
            bool connect = (bool)args;
            if (connect)
            {
                myStatusBar.Text = "Connected";
                BaseUserControl c = pnlContent.Controls[0] as BaseUserControl;
                if (c != null)c.Initialize();
            }
            else
            {
                myStatusBar.Text = "Not connected";
            }
        }

        #endregion
        
        protected override void OnClosing(CancelEventArgs e)
        {
            // a hosted screen may keep the form open (a calibration still running)
            IFormEvents events = pnlContent.Controls[0] as IFormEvents;
            if (events != null)events.OnClosing(this, e);
            // A cancelled close returns early, leaving the event handlers attached and the control
            // initialized.
            if (e.Cancel) return;

            // statusbar events
            AppManager.WeighManager.StartStopEvent -= new ISACEventHandler(OnISACConnected);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(OneWeighError);
            
			base.OnClosing(e);
            
            BaseUserControl c = pnlContent.Controls[0] as BaseUserControl;
			if (c != null)c.UnInitialize();
		}

        private void OnStatusChanged(object sender, string msg)
        {
            myStatusBar.Text = msg;
        }

    }
}
