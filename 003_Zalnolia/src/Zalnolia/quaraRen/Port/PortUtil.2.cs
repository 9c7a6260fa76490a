namespace Zalnolia.quaraRen.Port
{
    /// <summary>
    /// Signature for port notifications that carry no arguments.
    /// </summary>
    public delegate void PortEventHandler();
}
