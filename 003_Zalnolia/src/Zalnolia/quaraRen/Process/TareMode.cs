/*
 * Three tare modes, Auto, Content and Manual, valued 0 through 2.
 */
namespace Zalnolia.quaraRen.Process
{
    /// <summary>
    /// 皮重模式枚举
    /// </summary>
    public enum TareMode
    {
        Auto,
        Content,
        Manual
    }
}
