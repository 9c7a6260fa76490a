/*
 * Delegates for a status message with its sender, and for an error message alone.
 */
namespace Zalnolia.quaraRen.UI
{
    public delegate void StatusChangeHandler(object sender, string msg);
    public delegate void ErrorEventHandler(string msg);
}
