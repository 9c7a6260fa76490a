/*
 * Lists two transition kinds, Manual (first) and Auto (second).
 */
namespace AlvaRia.TMR.Data
{
    public enum TypeTransition
    {
        Manual,
        Auto
    }
}
