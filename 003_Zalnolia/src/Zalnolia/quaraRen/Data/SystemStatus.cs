/*
 * Three status levels, GOOD, WARN and DANGEROUS, which WeighManager assigns to each ScaleConfig.
 */
namespace Zalnolia.quaraRen.Data
{
    public enum SystemStatus{
        GOOD, 
        WARN, 
        DANGEROUS
    }
}
