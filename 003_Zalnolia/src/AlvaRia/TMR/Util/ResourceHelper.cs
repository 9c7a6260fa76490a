/*
 * Loads a bitmap from a manifest resource embedded in the executing assembly into an image button,
 * then redraws the button; if no resource has that name, the button is left unchanged.
 */
using System.Reflection;
using System.Resources;
using System.IO;
using System.Drawing;
using Zalnolia.Controls;
using System.Windows.Forms;

namespace AlvaRia.TMR.Util
{
    public class ResourceHelper
    {
        public static void LoadImage(ImageButtom btn, string name)
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            if (stream == null) return;
            btn.Image = new Bitmap(stream);

            btn.Refresh();
        }
    }
}
