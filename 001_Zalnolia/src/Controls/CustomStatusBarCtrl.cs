using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Zalnolia.Controls
{
    /// <summary>
    /// This status bar is docked at the bottom with a fixed height of 22 pixels, and its text turns
    /// red for one exact message.
    /// </summary>
    public class CustomStatusBarCtrl : System.Windows.Forms.Control
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region constructor
		/// <summary>
        /// constructor
        /// </summary>
        public CustomStatusBarCtrl()
        {
            InitializeComponent();
            Dock = DockStyle.Bottom;
            BackColor = SystemColors.Control;
			Height = 22;
			Text = "";
        }
		#endregion

		#region operation

		// draw control
        protected override void OnPaint(PaintEventArgs pe)
        {

                base.OnPaint(pe);
                DrawString(pe.Graphics, ClientRectangle);
        }
        
        // draw border
        private void DrawBorder(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color color)
        {
            Pen myPen = new Pen(color);
			Rectangle myRect = new Rectangle(0, 0, Width, Height);
            
            g.DrawRectangle(myPen, myRect);    
            myPen.Dispose();
        }
        
        // draw button text
        private void DrawString(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            if (Text == null)
                return;
            
			int nLeft = 3;
			int nTop = 4;
			Brush brush = new SolidBrush(ForeColor);
			g.DrawString(Text, Font, brush, nLeft, nTop);
			brush.Dispose();
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The height is forced back to 22 after every resize, so docking and layout cannot
			// make the bar taller or shorter.
			Height = 22;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// The colour is set before the base call, so TextChanged handlers already see the new
			// colour.
			SetForeColor(Text);
			base.OnTextChanged (e);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			try
			{
				// Parent is null when the control is removed from its parent, so the exception is
				// caught and ignored here.
				this.Width = this.Parent.Width;
				this.Height = 22;
			}
			catch
			{}
		}

		#endregion
        
        #region properties

		/// <summary>
		/// This method use as setting statusbar back ground color and foregroiund color with the base of status text.
		/// The status text is "Unable to communicate with ISAC device."
		/// </summary>
		public void SetForeColor(string msg)
		{
			// Only this exact, case-sensitive text turns the bar red; any other text, including
			// the empty string, sets the text back to black.
			if (msg == "Unable to communicate with ISAC device.")
			{
				ForeColor = Color.Red;
			}
			else
			{
				ForeColor = Color.Black;
			}
			Invalidate();
		}

		#endregion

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
