/*
 * Hosts one control in a dialog without caption buttons. The two-argument constructor runs the
 * default constructor first, which builds the designer layout and then applies WinLayout, and only
 * after that docks the supplied control to fill the form under the given caption. WinLayout's
 * settings apply only off Windows CE; on Windows CE, every activation turns the screen to 90
 * degrees through ScreenUtil.
 */
using AlvaRia.TMR.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AlvaRia.TMR
{
	/// <summary>
	/// Summary description for DisplayForm.
	/// </summary>
	public class DisplayForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public DisplayForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			WinLayout();
		}

		
		/// <summary>
		/// The designer layout and WinLayout have already run through this(), so the added control
		/// fills the finished form.
		/// </summary>
		public DisplayForm(Control control,string caption):this()
		{
			this.Text=caption;
			control.Dock=DockStyle.Fill;
			Controls.Add(control);
		}

		/// <summary>
		/// Each property is looked up by name through reflection and then set on this instance, and
		/// StartPosition centers the form on the screen.
		/// </summary>
		private void WinLayout()
		{
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				//Set ControlBox Properties
				PropertyInfo mi;
				mi = this.GetType().GetProperty("ShowInTaskbar");
				mi.SetValue(this,false,null);
				mi = this.GetType().GetProperty("MaximizeBox");
				mi.SetValue(this,false,null);
				mi = this.GetType().GetProperty("MinimizeBox");
				mi.SetValue(this,false,null);
				mi = this.GetType().GetProperty("ControlBox");
				mi.SetValue(this,false,null);
				mi = this.GetType().GetProperty("StartPosition");
				mi.SetValue(this,FormStartPosition.CenterScreen,null);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// This runs on every activation, not only the first, so the rotation is applied again
			// whenever the form comes back to the front.
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				ScreenUtil.Rotate90();
			}
		}

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DisplayForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(320, 214);
			this.ControlBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayForm";
			this.Text = "DisplayForm";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
