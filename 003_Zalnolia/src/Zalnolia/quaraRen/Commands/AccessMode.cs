/*
 * Two access kinds, READ and WRITE, passed to the command constructors.
 */
namespace Zalnolia.quaraRen.Commands
{
    public enum AccessMode
    {
        READ,
        WRITE,
    }
}
