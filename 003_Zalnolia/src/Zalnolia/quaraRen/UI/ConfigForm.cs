/*
 * Hosts one user control in a panel docked above a status bar and shows status, connection and
 * error messages there. When the hosted control is a BaseUserControl, its status messages are
 * relayed to the status bar, it is initialized on load and again on each reported connection, and
 * uninitialized on closing. Loading subscribes to the shared weigh manager's start/stop and timer
 * error events, and closing removes those subscriptions.
 */
using System;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public class ConfigForm : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlContent;
        private Zalnolia.Controls.CustomStatusBarCtrl myStatusBar;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.myStatusBar = new Zalnolia.Controls.CustomStatusBarCtrl();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(240, 272);
            // 
            // myStatusBar
            // 
            this.myStatusBar.BackColor = System.Drawing.SystemColors.Control;
            this.myStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myStatusBar.Location = new System.Drawing.Point(0, 274);
            this.myStatusBar.Name = "myStatusBar";
            this.myStatusBar.Size = new System.Drawing.Size(240, 20);
            this.myStatusBar.TabIndex = 2;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.myStatusBar);
            this.Controls.Add(this.pnlContent);
            this.Name = "ConfigForm";
            this.Text = "ConfigForm";
            this.ResumeLayout(false);

        }

        public ConfigForm()
        {
            this.InitializeComponent();
        }

        public ConfigForm(System.Windows.Forms.UserControl ctr, string caption)
            : this()
        {// constructor
            this.Text = caption;
            // Fill makes the control take the panel's whole area, which is docked at the top at
            // 272 pixels high.
            ctr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Controls.Add(ctr);

        }

        public ConfigForm(BaseUserControl ctr, string caption)
            : this()
        {// constructor
            this.Text = caption;
            ctr.Dock = System.Windows.Forms.DockStyle.Fill;
            // Relays the control's status messages to the status bar via OnStatusChanged.
            ctr.OnStatusChanged += new Zalnolia.quaraRen.UI.StatusChangeHandler(this.OnStatusChanged);
            this.pnlContent.Controls.Add(ctr);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BaseUserControl ctr = this.pnlContent.Controls[0] as BaseUserControl;
            if (ctr != null) ctr.Initialize();
            // These events live on a shared manager, so OnClosing removes both handlers again.
            AlvaRia.TMR.Manager.AppManager.WeighManager.StartStopEvent +=
                new Zalnolia.quaraRen.Process.ISACEventHandler(this.OnISACConnected);
            AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.OnError +=
                new Zalnolia.quaraRen.Process.ErrorInfoHandler(this.OneWeighError);
        }

        private void OneWeighError(string message)
        {//listen timer error event
            this.myStatusBar.Text = message;
        }

        private void OnISACConnected(object args)
        {
            // The event may be raised on a worker thread, so the call is re-posted to the UI
            // thread with Invoke and this call returns.
            if (this.InvokeRequired)
            {
                this.Invoke( new Zalnolia.quaraRen.Process.ISACEventHandler( OnISACConnected ), new object[] { args });
                return;
            }
            // The argument must be a boxed bool, or the cast throws InvalidCastException.
            bool connected = (bool)args;
            if (connected)
            {
                this.myStatusBar.Text = "Connected";
                // Each reported connection runs Initialize again on the hosted control.
                BaseUserControl ctr = this.pnlContent.Controls[0] as BaseUserControl;
                if ( ctr != null )
                    ctr.Initialize();
            }
            else
                this.myStatusBar.Text = "Not connected";
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Removing by method group matches the delegate added in OnLoad, since both have the
            // same target and method.
            AlvaRia.TMR.Manager.AppManager.WeighManager.StartStopEvent -= OnISACConnected;
            AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.OnError -=
                new Zalnolia.quaraRen.Process.ErrorInfoHandler(this.OneWeighError);
            base.OnClosing(e);
            BaseUserControl ctr = this.pnlContent.Controls[0] as BaseUserControl;
            if (ctr != null) ctr.UnInitialize();
        }

        private void OnStatusChanged(object sender, string msg)
        {
            this.myStatusBar.Text = msg;
        }
    }
}
