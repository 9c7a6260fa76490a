using System.Windows.Forms;

namespace Zalnolia.Controls
{
    /// <summary>
    /// The combo box of the configuration screens.
    /// </summary>
    public class CustomCombo : ComboBox
    {
    }
}
