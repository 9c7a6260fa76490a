/*
 * Weighing modes, with net as 0 and gross as 1.
 */
namespace Zalnolia.quaraRen.Data
{
    public enum ScaleMode
    {
        WEIGH_NET = 0,
        WEIGH_GROSS = 1,
    }
}
