namespace Zalnolia.Serial
{
    /// <summary>
    /// ISAC state machine algorithm numbers (ISACCmdProcess selects trim calibration as 12).
    /// </summary>
    public enum AlgorithmStatus : byte
    {
        TRIM_CAL = 12
    }
}
