namespace Zalnolia.Serial
{
    /// <summary>
    /// Error codes an ISAC algorithm reports (texts in NAKDefinition); compared with
    /// ProtocolException.Code.
    /// </summary>
    public enum NAK : byte
    {
        /// <summary>
        /// 0x8D: during a host function the cells used weren't stable; ISACCmdProcess retries it.
        /// </summary>
        HOST_FUNC_UNSTABLE = 0x8D
    }
}
