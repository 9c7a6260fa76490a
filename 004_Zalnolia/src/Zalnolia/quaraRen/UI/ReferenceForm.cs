/*
 * Hosts a PreferenceControl that fills the whole client area of a scrollable form titled
 * Preferences, 240 by 268 pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace Zalnolia.quaraRen.UI
{
	public class ReferenceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Zalnolia.quaraRen.UI.PreferenceControl ctrlPreference;

		public ReferenceForm()
		{

			InitializeComponent();
		}


		/// <summary>
		/// Disposes the designer components container, if it exists, only when disposing
		/// explicitly.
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
