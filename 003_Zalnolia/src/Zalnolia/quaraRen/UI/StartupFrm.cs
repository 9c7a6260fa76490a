/*
 * Shows a borderless, maximized splash screen whose label and progress bar are driven by a 50 ms
 * timer. The timer steps through two startup tasks, discovering the device and auto-connecting,
 * and the form closes itself when they finish. Each tick reads the DiscoverISAC and
 * AutoConnectISAC flags from the weigh manager's configuration to skip disabled tasks. The form
 * itself only animates progress; it does not discover or connect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.ISAC;
using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for StartupFrm.
	/// </summary>
	public class StartupFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblDescription;
        private System.ComponentModel.IContainer components;
        private QuaraRenConfig m_prefConfig = new QuaraRenConfig();

        private int m_nTask = 0;

        private string[] m_lstTasks =
        {
            "Discover ISAC Device",
            "Automatically connect to the last used device",
        };
        private System.Windows.Forms.Timer myTimer;

		public StartupFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void myTimer_Tick(object sender, EventArgs e)
        {
            // With discovery disabled, the first tick jumps to the second task; only task 0 can be
            // skipped, and the bar is not reset when it is.
            if (!AppManager.WeighManager.ISACConfig.DiscoverISAC
                && m_nTask == 0)
            {
                m_nTask++;
                lblDescription.Text = m_lstTasks[m_nTask];
            }
            
            // With auto-connect disabled, the form closes as soon as the index reaches task 1, so
            // if both flags are false it closes on the first tick.
            if (!AppManager.WeighManager.ISACConfig.AutoConnectISAC
                && m_nTask >= 1)
            {
                myTimer.Enabled = false;
                this.Close();
                return;
            }
            
            // The bar's default range is 0 to 100, so each task takes 101 ticks: 100 increments
            // and one reset, about five seconds at 50 ms per tick.
            if (progressBar.Value == progressBar.Maximum)
            {
                progressBar.Value = progressBar.Minimum;
                m_nTask++;
                if (m_nTask < m_lstTasks.Length)
                {
                    lblDescription.Text = m_lstTasks[m_nTask];
                }
                else
                {
                    myTimer.Enabled = false;
                    this.Close();
                }
            }
            else
            {
                progressBar.Value++;
            }
        }

        private void StartupFrm_Load(object sender, EventArgs e)
        {
            myTimer.Enabled = true;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblDescription = new System.Windows.Forms.Label();
            this.myTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(9, 63);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(219, 20);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.lblDescription.Location = new System.Drawing.Point(9, 25);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(219, 37);
            this.lblDescription.Text = "Discover ISAC Device";
            // 
            // myTimer
            // 
            this.myTimer.Interval = 50;
            this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
            // 
            // StartupFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "StartupFrm";
            this.Text = "StartupFrm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.StartupFrm_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
