/*
 * Form whose constructor builds a keypad control filling its client area.
 */
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public partial class KeyPadFrm : Form
    {
        public KeyPadFrm()
        {
            InitializeComponent();
        }
    }
}
