/*
 * Three UI states in declared order: Load, Unload and None.
 */
namespace AlvaRia.TMR.UI
{
    public enum Status
    {
        Load,
        Unload,
        None,
    }
}
