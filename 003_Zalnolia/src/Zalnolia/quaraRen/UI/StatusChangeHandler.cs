/*
 * Delegate taking a sender object and a string message, returning nothing.
 */
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public delegate void StatusChangeHandler(object sender, string msg);
}
