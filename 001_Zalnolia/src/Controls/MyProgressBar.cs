using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zalnolia.Controls
{
    /// <summary>
    /// This progress bar has a fixed range of 0 to 100 and repaints only the strip that changes.
    /// </summary>
    public class MyProgressbar : System.Windows.Forms.Control
    {
        #region members

        // minimum progress value
        public const int MIN = 0;

        // maximum progress value
        public const int MAX = 100;

        // border color
        private System.Drawing.Color m_borderColor = Color.Black;

        // progress color
        private System.Drawing.Color m_progressColor = Color.Blue;

        // while the bar moves, each value shows asthe actually showd value
        private int m_nValue = MIN;
        
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public MyProgressbar()
        {
            InitializeComponent();

            Size = new Size(Size.Width, 20);
        }
        #endregion

        #region properties

        // get minimum
        public int Minimum
        {
            get
            {
                return MIN;
            }
        }

        // get maximum
        public int Maximum
        {
            get
            {
                return MAX;
            }
        }

        /// <summary>
        /// get or set border color
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get
            {
                return m_borderColor;
            }

            set
            {
                if (m_borderColor == value)
                    return;

                m_borderColor = value;
                // The border runs round the whole control, so all of it is repainted.
                Invalidate();
            }
        }

        /// <summary>
        /// get or set progress color
        /// </summary>
        public Color ProgressColor
        {
            get
            {
                return m_progressColor;
            }

            set
            {
                if (m_progressColor == value)
                    return;

                m_progressColor = value;
                int nProgressWidth = GetActualCordinateVal(m_nValue) + 2;
                Rectangle repaintRect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, nProgressWidth, ClientRectangle.Height);
                Invalidate(repaintRect);
            }
        }

        /// <summary>
        /// get or set progress value
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return m_nValue;
            }
            set
            {
                if (m_nValue == value)
                    return;

                // get progress value delta
                int nWidth = Math.Abs(value - m_nValue + 1);
                // The delta is widened by 6 pixels so rounding in the scaling does not leave stale
                // pixels at either edge.
                nWidth = GetActualCordinateVal(nWidth) + 6;

                int left = Math.Min(value, m_nValue);
                left = GetActualCordinateVal(left);

                // The value must be stored after the old value has been used to compute the dirty
                // rectangle.
                m_nValue = value;

                Rectangle repaintRect = new Rectangle(left, ClientRectangle.Y, nWidth, ClientRectangle.Height);
                Invalidate(repaintRect);
            }
        }
        #endregion

        #region progress draw

        // get actualy progress value
        private int GetActualCordinateVal(int val)
        {
            // The 4 pixels are the 2-pixel inset on each side. Example: width 204 and value 50
            // give 50 * 200 / 100 = 100 pixels.
            int nProgressPixel = ClientRectangle.Width - 4;
            // Integer division truncates. Values outside 0 to 100 are not clamped, so they draw
            // past either border.
            return (val * nProgressPixel / Maximum);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintProgress(pe.Graphics);
            base.OnPaint (pe);
        }
        
        // Progress paint procedure
        private void PaintProgress(System.Drawing.Graphics g)
        {
            Rectangle rect = ClientRectangle;
            int nProgressValue = GetActualCordinateVal(ProgressValue);
            
            Brush brush = new SolidBrush(ProgressColor);
            Pen borderPen = new Pen(BorderColor);

            g.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            // The fill starts at x = 2, inside the 1-pixel border, with a 1-pixel gap.
            g.FillRectangle(brush, 2, rect.Y + 2, nProgressValue, rect.Height - 4);
            
            brush.Dispose();
            borderPen.Dispose();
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
    }
}
