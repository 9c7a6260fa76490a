namespace Zalnolia.quaraRen.UI {
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for LedControl.
	/// </summary>
	public class LedControl : System.Windows.Forms.Control {
		
		// Property to hold the Color property of the LedControl.
		private System.Drawing.Color m_LedColor = System.Drawing.Color.Red;
		// Property to hold the BorderColor property of the LedControl.
		private System.Drawing.Color m_BorderColor = System.Drawing.Color.Black;
		
		public LedControl() {
		}

		// Property to expose the Color property of the LedControl.
		public System.Drawing.Color LedColor {
			get {
				return this.m_LedColor;
			}
			set {
				this.m_LedColor = value;
				this.Invalidate();
			}
		}
		
		// Property to expose the BorderColor property of the LedControl.
		public System.Drawing.Color BorderColor {
			get {
				return this.m_BorderColor;
			}
			set {
				
				this.m_BorderColor = value;
			}
		}
		
		// Raised the Paint event.
		protected override void OnPaint(PaintEventArgs e) {
			
			// draw a border
			Pen drawPen = new Pen(this.BorderColor);
			// The outline is drawn one pixel inside the width and height so that its right and
			// bottom edges are not clipped.
			e.Graphics.DrawEllipse(drawPen, 0, 0, this.Size.Width - 1, this.Size.Height - 1);
			
			// fill in background
			System.Drawing.Rectangle r = new Rectangle(4, 4, this.Size.Width - 9, this.Size.Height - 9);
			System.Drawing.Brush backBrush;
			backBrush = new SolidBrush( this.LedColor);
			// now we put in this background
			e.Graphics.FillEllipse(backBrush, r);
			// A gray ring around the fill separates it from the outer border.
			e.Graphics.DrawEllipse(new Pen(System.Drawing.Color.Gray), r);
			
			// raise event to notify listeners that control get repainted. 
			base.OnPaint(e);
		}
	}
}
