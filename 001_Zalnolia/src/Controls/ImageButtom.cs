using System.Drawing;

namespace Zalnolia.Controls
{
    /// <summary>
    /// A StatusButton whose Image is its back image (the button takes the image's size).
    /// </summary>
    public class ImageButtom : StatusButton
    {
        // get or set the button image
        public Image Image
        {
            get
            {
                return BackImage;
            }

            set
            {
                BackImage = value;
                Invalidate();
            }
        }
    }
}
