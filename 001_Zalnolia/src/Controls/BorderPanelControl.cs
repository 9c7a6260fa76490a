using System.Drawing;
using System.Windows.Forms;

namespace Zalnolia.Controls
{
	public class BorderPanelControl : ScrollableControl
	{
		// get or set the caption drawn across the top line
		public string FrameText
		{
			get
			{
				return Text;
			}

			set
			{
				Text = value;
				Invalidate();
			}
		}

		// get or set the font of the caption
		public Font FrameFont
		{
			get
			{
				return Font;
			}

			set
			{
				Font = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			SizeF textSize = e.Graphics.MeasureString(Text, this.Font);
			// The border starts half the caption height down so the caption sits across the top
			// line.
			int yOffset = (int) (textSize.Height/2);

			Rectangle rect = new Rectangle(0, yOffset + 1, this.Size.Width-1, this.Size.Height - yOffset-2);
			e.Graphics.DrawRectangle(new Pen(ForeColor), rect);
			// Background is painted behind the caption so the border line does not show through
			// the text.
			e.Graphics.FillRectangle(new SolidBrush(BackColor), 2, 0, (int) textSize.Width + 1, (int) textSize.Height);

			e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), 3, 0);

		}


	}
}
