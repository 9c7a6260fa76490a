/*
 * Enumerates two transition kinds, Manual and Auto, valued 0 and 1.
 */
namespace AlvaRia.TMR.Data
{
    public enum TypeTransition
    {
        Manual,
        Auto
    }
}
