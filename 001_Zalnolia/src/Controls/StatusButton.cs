using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalnolia.Controls
{
	/// <summary>
	/// Summary description for StatusButton.
	/// </summary>
	public class StatusButton : System.Windows.Forms.Control
	{
		// while the button pressed
		protected enum ButtonStatus
		{
			Normal,     // normal status
			Pressed     // pressed status
		}


		#region members

		// back image
        private System.Drawing.Image m_BackImage;
    
        // icon image
        private System.Drawing.Image m_IconImage;

        // icon show or hide
        private bool m_bShowIcon;

        // when the mouse is on the button, button color will chanage to match hover color
        private System.Drawing.Color m_hoverColor;

        // mouse status
        private ButtonStatus m_eStatus;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public StatusButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }
		#endregion

		#region properties

        // get or set mouse hover color
        public System.Drawing.Color HoverColor
        {
            get
            {
                return m_hoverColor;
            }

            set
            {
                if (m_hoverColor != value)
                {
                    m_hoverColor = value;
                    Invalidate();
                }
            }
        }

        // get or set the button image
        public System.Drawing.Image BackImage
        {
            get
            {
                return m_BackImage;
            }

            set
            {
                // Setting a non-null image resizes the control to the image's size; setting null
                // keeps the current size.
                m_BackImage = value;
                if (m_BackImage != null)
                    Size = m_BackImage.Size;
                Invalidate();
            }
        }

        // if true, display icon image, otherwise don't display
        public bool DisplayIcon
        {
            get
            {
                return m_bShowIcon;
            }

            set
            {
                if (m_bShowIcon == value)
                    return;

                m_bShowIcon = value;
                Invalidate();
            }
        }

        // get or set the icon image
        public System.Drawing.Image IconImage
        {
            get
            {
                return m_IconImage;
            }

            set
            {
                if (m_IconImage == value)
                    return;
                
                m_IconImage = value;
                Invalidate();
            }
        }
    
		#endregion

        #region event procedure
        /// <summary>
        /// Layers are painted in a fixed order: back image first, then icon, then text, and the
        /// pressed border last so it sits on top of everything else.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);

            DrawImage(e.Graphics, ClientRectangle);
            DrawIcon(e.Graphics, ClientRectangle);
            DrawString(e.Graphics, ClientRectangle);

            if (m_eStatus == ButtonStatus.Pressed)
                DrawBorder(e.Graphics, ClientRectangle, HoverColor);
        }
        
        // draw icon 
        private void DrawIcon(System.Drawing.Graphics g, System.Drawing.Rectangle bound)
        {
            if (!m_bShowIcon)
                return;

            if (m_IconImage == null)
                return;
    
            int nLeft = 5;
            // The icon is centred vertically and fixed 5 pixels from the left; a 16-pixel icon in
            // a 24-pixel-high button gets nTop = 4.
            int nTop = (bound.Height - m_IconImage.Height) / 2;

            g.DrawImage(m_IconImage, nLeft, nTop);    
        }
        
        // button mouse down event
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown (e);

            // The state check skips a repaint when a repeated mouse-down arrives while the button
            // is already pressed.
            if (m_eStatus != ButtonStatus.Pressed)
            {
                m_eStatus = ButtonStatus.Pressed;
                Invalidate();
            }
        }

        // button mouse up event
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp (e);

            if (m_eStatus != ButtonStatus.Normal)
            {
                m_eStatus = ButtonStatus.Normal;
                Invalidate();
            }
        }

        // draw back image
        private void DrawImage(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            // if the backimage is null, return
            if (BackImage == null)
                return;

            // draw image
            g.DrawImage(m_BackImage, 0, 0);
        }
        
        // draw border
        private void DrawBorder(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color color)
        {
            Pen myPen = new Pen(color);
            // The border is inset one pixel on each side; the -3 keeps the right and bottom edges
            // inside the client area, because DrawRectangle covers width+1 pixels.
            Rectangle myRect = new Rectangle(1, 1, Width - 3, Height - 3);
            g.DrawRectangle(myPen, myRect);    
            myPen.Dispose();
        }
        
        // draw button text
        private void DrawString(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            if (Text == null)
                return;
            
            SizeF myTextSize = g.MeasureString(Text, this.Font);
			// By default the text is centred in the whole client rectangle.
			int left = (int) (rect.Width - myTextSize.Width ) / 2;
			int top = (int) (rect.Height - myTextSize.Height) / 2;

			int nAvailable;
			if (m_bShowIcon && m_IconImage != null)
			{
				// When an icon is shown, the text is centred in the space to the right of the
				// icon, with a 3-pixel gap. Example: width 100, icon 20 and text 40 give
				// nAvailable 77 and left = 18 + 23 = 41.
				nAvailable = rect.Width - m_IconImage.Width - 3;

				// calculate text left position
				if (nAvailable > myTextSize.Width)
				{
					left = ((int) ((nAvailable - myTextSize.Width) / 2)) + m_IconImage.Width + 3;
				}
				else
				{
					// If the text does not fit beside the icon, it starts 5 pixels after the icon
					// and may be clipped on the right.
					left = m_IconImage.Width + 5;
				}
			}

			Brush myBrush;
			myBrush = new SolidBrush(this.ForeColor);
			g.DrawString(Text, this.Font, myBrush, left, top);
			myBrush.Dispose();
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
