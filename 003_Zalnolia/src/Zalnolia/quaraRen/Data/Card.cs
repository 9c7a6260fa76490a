/*
 * Two card options: None, valued 0, and BlueTooth, valued 1.
 */
namespace Zalnolia.quaraRen.Data
{
    public enum Card
    {
        None,
        BlueTooth
    }
}
