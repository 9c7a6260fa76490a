/*
 * Shows four scale readouts stacked in a panel and relays scale events to them. InitGUI builds one
 * SingleScaleControl per entry of AppManager.WeighManager.ScaleConfigs[0..3]. Through
 * IScaleHandler, InitializeScale and WeighChanged are passed to every child, while ErrorInfo goes
 * to the status bar. Before InitGUI runs, the panel is empty and the relayed calls do nothing.
 */
using System.Drawing;
using System.Windows.Forms;

using Zalnolia.Controls;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
	public class MultiScalesControl : UserControl, IScaleHandler
	{
		private System.ComponentModel.IContainer components;
		private TextBox txtHide;
		private CustomStatusBarCtrl myStatusBar;
		private Panel pnlScales;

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
			this.txtHide = new TextBox();
			this.myStatusBar = new CustomStatusBarCtrl();
			this.pnlScales = new Panel();
			this.SuspendLayout();
			// 
			// txtHide
			// 
			this.txtHide.Location = new System.Drawing.Point(71, 68);
			this.txtHide.Name = "txtHide";
			this.txtHide.Size = new System.Drawing.Size(100, 21);
			this.txtHide.TabIndex = 0;
			this.txtHide.Text = "textBox1";
			// 
			// myStatusBar
			// 
			this.myStatusBar.BackColor = System.Drawing.SystemColors.Control;
			this.myStatusBar.Dock = DockStyle.Bottom;
			this.myStatusBar.Location = new System.Drawing.Point(0, 130);
			this.myStatusBar.Name = "myStatusBar";
			this.myStatusBar.Size = new System.Drawing.Size(234, 20);
			this.myStatusBar.TabIndex = 1;
			this.myStatusBar.Text = "Connected";
			// 
			// pnlScales
			// 
			this.pnlScales.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlScales.Dock = DockStyle.Fill;
			this.pnlScales.Location = new System.Drawing.Point(0, 0);
			this.pnlScales.Name = "pnlScales";
			this.pnlScales.Size = new System.Drawing.Size(234, 130);
			// 
			// MultiScalesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.pnlScales);
			this.Controls.Add(this.myStatusBar);
			this.Controls.Add(this.txtHide);
			this.Name = "MultiScalesControl";
			this.Size = new System.Drawing.Size(234, 150);
			this.ResumeLayout(false);
		}

		ScaleConfig[] m_lstScales;
		public MultiScalesControl()
		{
			m_lstScales = new ScaleConfig[4];
			InitializeComponent();
		}

		/// <summary>
		/// Clears previous children first, so calling it again rebuilds the list instead of adding
		/// duplicates.
		/// </summary>
		public void InitGUI()
		{
			this.SuspendLayout();
			pnlScales.Controls.Clear();
			for (byte i = 0; i < 4; i++)
				AddScale(i, AppManager.WeighManager.ScaleConfigs[i]);
			this.ResumeLayout();
		}

		/// <summary>
		/// Offsets each control by its index times its height: with a height of 30, index 2 sits 60
		/// pixels lower. It is widened to this control and anchored left and right so it stretches
		/// on resize.
		/// </summary>
		private void AddScale(byte index, ScaleConfig config)
		{
			SingleScaleControl scale = new SingleScaleControl(config);
			scale.Size = new System.Drawing.Size(this.Width, scale.Height);

			scale.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
			scale.Location = new Point(scale.Location.X, scale.Location.Y + index * scale.Height);
			scale.TabStop = false;
			this.pnlScales.Controls.Add(scale);
		}

		public void InitializeScale(ScaleConfig config)
		{
			// The foreach casts every panel child to IScaleHandler, so a child without that
			// interface would throw InvalidCastException. Each child receives every call and is
			// left to pick out its own scale.
			foreach (IScaleHandler ctrl in this.pnlScales.Controls)
				ctrl.InitializeScale(config);
		}

		public void WeighChanged(byte scale, float weigh)
		{
			foreach (IScaleHandler ctrl in this.pnlScales.Controls)
				ctrl.WeighChanged(scale, weigh);
		}

		public void ErrorInfo(string message)
		{
			this.myStatusBar.Text = message;
		}
	}
}
