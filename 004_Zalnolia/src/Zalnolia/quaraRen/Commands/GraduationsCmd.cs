/*
 * Builds and parses the per-scale graduation command, whose address comes from Command.GetAddress
 * given the base 0x67 and the scale number. The value is a Single: a read sends only the drop
 * address, a write adds the float, and UnMarshal reads the float from the reply.
 */
using System;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    internal class GraduationsCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 0x67; // 103
        private Single m_fGraduation;

        public GraduationsCmd(Byte nScale, AccessMode mode, Byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        public GraduationsCmd(Byte nScale, Single graduation,
                              AccessMode mode, Byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            m_fGraduation = graduation;
        }

        public Single Graduation
        {
            get { return m_fGraduation; }
            set { m_fGraduation = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND) // read
                return base.Marshal(DropAddress);
            else
                return base.Marshal(DropAddress, Graduation);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads the float starting at index 0 of the reply bytes.
            ArrayHelper.ByteArrayTo(data, 0, out m_fGraduation);
        }

        public override object CommandValue
        {
            get 
            {
                return m_fGraduation;
            }
        }
    }
}
