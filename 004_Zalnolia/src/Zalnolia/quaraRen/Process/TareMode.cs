/*
 * Tare modes numbered Auto 0, Content 1 and Manual 2.
 */
namespace Zalnolia.quaraRen.Process
{
    public enum TareMode
    {
        Auto = 0,
        Content = 1,
        Manual = 2
    }
}
