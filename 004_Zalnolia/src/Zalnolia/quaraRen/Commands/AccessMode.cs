/*
 * Command direction, with READ as 0 and WRITE as 1.
 */
namespace Zalnolia.quaraRen.Commands
{
    public enum AccessMode
    {
        READ = 0,
        WRITE = 1
    } ;
}
