namespace Zalnolia.quaraRen.Port
{
    /// <summary>
    /// Port notification that carries no data.
    /// </summary>
    public delegate void PortEventHandler();
}
