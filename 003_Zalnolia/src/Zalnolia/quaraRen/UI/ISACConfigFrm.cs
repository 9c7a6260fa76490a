/*
 * Defines a fixed 240 by 294 window titled Scale Configuration. It holds one configuration
 * control, docked to fill a panel anchored to the top, left and right edges. The form adds no
 * behaviour of its own: the constructor only builds the layout, and Dispose releases the
 * designer's component container.
 */
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.Controls;
using AlvaRia.TMR.Util;
using Zalnolia.quaraRen.UI;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for ISACConfigFrm.
	/// </summary>
	public class ISACConfigFrm : System.Windows.Forms.Form
    {
		private System.Windows.Forms.Panel pnlVisibleDestop;
        private System.ComponentModel.IContainer components;
        private ISACConfigControl myIsacConfigControl;
		public ISACConfigFrm()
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
            this.pnlVisibleDestop = new System.Windows.Forms.Panel();
            this.myIsacConfigControl = new Zalnolia.quaraRen.UI.ISACConfigControl();
            this.pnlVisibleDestop.SuspendLayout();
            this.SuspendLayout();
            this.pnlVisibleDestop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVisibleDestop.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlVisibleDestop.Controls.Add(this.myIsacConfigControl);
            this.pnlVisibleDestop.Location = new System.Drawing.Point(0, 0);
            this.pnlVisibleDestop.Name = "pnlVisibleDestop";
            this.pnlVisibleDestop.Size = new System.Drawing.Size(240, 294);
            this.myIsacConfigControl.BackColor = System.Drawing.Color.Gainsboro;
            this.myIsacConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myIsacConfigControl.Location = new System.Drawing.Point(0, 0);
            this.myIsacConfigControl.Name = "myIsacConfigControl";
            this.myIsacConfigControl.Size = new System.Drawing.Size(240, 294);
            this.myIsacConfigControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pnlVisibleDestop);
            this.Name = "ISACConfigFrm";
            this.Text = "Scale Configuration";
            this.pnlVisibleDestop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
