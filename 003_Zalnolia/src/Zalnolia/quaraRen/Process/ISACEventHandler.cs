/*
 * Delegate taking one object argument; WeighManager's start/stop event passes a boxed bool through
 * it.
 */
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Serial;
using Zalnolia.quaraRen.Communication;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Port;

namespace Zalnolia.quaraRen.Process
{
    public delegate void ISACEventHandler(object args);
}
