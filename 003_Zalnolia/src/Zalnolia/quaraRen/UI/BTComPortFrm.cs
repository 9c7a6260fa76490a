/*
 * Hosts one Bluetooth COM port control that fills the whole 240 by 294 window. When the form
 * loads, the control is initialised with the port names from PortUtil.GetPortNames. Each time the
 * form is activated on Windows CE, ScreenUtil.Rotate0 is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.quaraRen.UI;
using Zalnolia.quaraRen.Port;
using AlvaRia.TMR.Util;


namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for BTComPortFrm.
	/// </summary>
	public class BTComPortFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private BTComPortControl btComPortControl;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.btComPortControl = new Zalnolia.quaraRen.UI.BTComPortControl();
            this.SuspendLayout();
            this.btComPortControl.BackColor = System.Drawing.Color.Gainsboro;
            this.btComPortControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btComPortControl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.btComPortControl.Location = new System.Drawing.Point(0, 0);
            this.btComPortControl.Name = "btComPortControl";
            this.btComPortControl.Size = new System.Drawing.Size(240, 294);
            this.btComPortControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btComPortControl);
            this.Name = "BTComPortFrm";
            this.Text = "Bluetooth COM port";
            this.ResumeLayout(false);

		}
		#endregion

		public BTComPortFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Protected Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Init runs in OnLoad, after InitializeComponent has created the control, so the list
			// holds the ports present when the form is first shown.
			this.btComPortControl.Init(PortUtil.GetPortNames());
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// The check is repeated on every activation, not just the first, so the call also runs
			// each time the form returns to the foreground on Windows CE.
			if(System.Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				ScreenUtil.Rotate0();
			}
		}
		#endregion
	}
}
