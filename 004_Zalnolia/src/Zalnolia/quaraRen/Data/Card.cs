/*
 * Card kinds, with None as 0 and BlueTooth as 1.
 */
namespace Zalnolia.quaraRen.Data
{
    public enum Card
    {
        None = 0,
        BlueTooth = 1
    }
}
