/*
 * Ordinals First to Fourth, numbered from 1 so each equals its position.
 */
namespace Zalnolia.quaraRen.UI
{
    public enum OrdinalNumber
    {
        First=1,
        Second,
        Third,
        Fourth
    }

}
