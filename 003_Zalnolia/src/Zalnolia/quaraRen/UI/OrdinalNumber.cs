/*
 * Four ordinals starting at 1, so Fourth has the value 4.
 */
namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// 序数枚举：一到四
    /// </summary>
    public enum OrdinalNumber
    {
        First = 1,
        Second,
        Third,
        Fourth
    }
}
