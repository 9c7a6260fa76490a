/*
 * Three-level status, GOOD 0, WARN 1, DANGEROUS 2, stored per ScaleConfig.
 */
namespace Zalnolia.quaraRen.Data
{
    public enum SystemStatus
    {
        GOOD = 0,
        WARN = 1,
        DANGEROUS = 2,
    }
}
