using System.Drawing;
using System.Windows.Forms;
using Zalnolia.Controls;
using Zalnolia.quaraRen.Comm;
using Zalnolia.quaraRen.Data;
namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Hosts PreferenceControl filling the whole form, titled Preferences.
	/// </summary>
	public class ReferenceForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private PreferenceControl ctrlPreference;

		public ReferenceForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.ctrlPreference = new PreferenceControl();
			this.SuspendLayout();
			// 
			// ctrlPreference
			// 
			this.ctrlPreference.BackColor = System.Drawing.Color.Gainsboro;
			this.ctrlPreference.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlPreference.Location = new System.Drawing.Point(0, 0);
			this.ctrlPreference.Name = "ctrlPreference";
			this.ctrlPreference.Size = new System.Drawing.Size(240, 268);
			this.ctrlPreference.TabIndex = 0;
			// 
			// ReferenceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.ctrlPreference);
			this.Name = "ReferenceForm";
			this.Text = "Preferences";
			this.ResumeLayout(false);
		}
		#endregion		
	}
}
