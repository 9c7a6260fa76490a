/*
 * Delegate taking a single string message and returning nothing.
 */
namespace Zalnolia.quaraRen.UI
{
    public delegate void ErrorEventHandler(string msg);
}
