/*
 * Exposes command byte 0x02 as a constant; instances carry no state.
 */
using Zalnolia.quaraRen.Commands;

namespace Zalnolia.quaraRen.Commands
{
    public class ACKCmd
    {
        public const byte COMMAND = 0x02;

        public ACKCmd()
        { }
    }
}
