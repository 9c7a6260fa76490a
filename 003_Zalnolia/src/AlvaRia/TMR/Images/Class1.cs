/*
 * Declares an empty internal class with no members.
 */
namespace AlvaRia.TMR.Images
{
    class Class1
    {
    }
}
