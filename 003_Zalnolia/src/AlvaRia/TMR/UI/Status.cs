/*
 * Three states, Load, Unload and None, valued 0 through 2.
 */
namespace AlvaRia.TMR.UI
{
    public enum Status 
    {
        Load,
        Unload,
        None
    }
}
