/*
 * A full-screen splash that runs two startup steps on a 50 ms timer. Each tick advances the
 * progress bar by one unit, and the label changes between steps. The shared weigh manager's
 * ISACConfig flags decide which steps are skipped. The form closes itself after the last step, or
 * as soon as auto-connect is off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.UI
{
	public class StartupFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblDescription;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer myTimer;

		QuaraRenConfig m_prefConfig = new QuaraRenConfig();
		/// <summary>
		/// Index into m_lstTasks: 0 is discovery, 1 is auto-connect, and reaching 2 closes the
		/// form.
		/// </summary>
		int m_nTask;
		string[] m_lstTasks = new string[]{ "Discover ISAC Device", "Automatically connect to the last used device" };
	

		public StartupFrm()
		{
			InitializeComponent();
		}

		private void myTimer_Tick(object sender, System.EventArgs e)
		{
			// if there is no pending task we close and returns
			if( !AlvaRia.TMR.Manager.AppManager.WeighManager.ISACConfig.DiscoverISAC && m_nTask == 0)
			{
				// With discovery off, the first tick skips straight to step 1.
				m_nTask++;
				lblDescription.Text = m_lstTasks[m_nTask];
			}
			// Auto-connect off with step 1 reached closes at once, so with both flags off the form
			// closes on the first tick.
			if( !AlvaRia.TMR.Manager.AppManager.WeighManager.ISACConfig.AutoConnectISAC && m_nTask >= 1)
			{
				myTimer.Enabled = false;
				base.Close();
				return;
			}
			
			// if we have reach the end of the task we close
			if( progressBar.Value == progressBar.Maximum ) 
			{
				// The bar keeps its default 0 to 100 range, so each step takes about 101 ticks,
				// roughly 5 seconds at 50 ms.
				progressBar.Value = progressBar.Minimum;
				if( ++m_nTask < 2 ) lblDescription.Text = m_lstTasks[m_nTask];
				else 
				{
					myTimer.Enabled = false;
					base.Close(); 
				}

			}
			else progressBar.Value += 1;
		}

		private void StartupFrm_Load(object sender, System.EventArgs e)
		{
			// The timer starts only when the form loads, so no tick runs before then.
			myTimer.Enabled = true;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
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
