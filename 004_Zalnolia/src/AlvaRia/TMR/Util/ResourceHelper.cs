/*
 * Loads an embedded image by manifest resource name from the executing assembly into a button and
 * repaints it; a name that is not found leaves the button unchanged.
 */
namespace AlvaRia.TMR.Util
{
    using Zalnolia.Controls;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    public class ResourceHelper
    {
        public static void LoadImage(ImageButtom btn, string name)
        {
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            if (manifestResourceStream != null)
            {
                btn.Image = new Bitmap(manifestResourceStream);
                btn.Refresh();
            }
        }
    }
}
