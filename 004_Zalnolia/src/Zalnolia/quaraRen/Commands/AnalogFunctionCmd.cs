/*
 * Builds and parses the command that reads or writes one analog function byte at the fixed address
 * 0x81, sent to a drop address. A read sends only the drop address, a write adds the stored byte,
 * and UnMarshal fills that byte from the first position of a reply.
 */
using System;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen;

namespace Zalnolia.quaraRen.Commands
{
    public class AnalogFunctionCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 0x81; // 129
        private Byte m_nFunction;

        public AnalogFunctionCmd(Byte nAnalogFunction, AccessMode mode, Byte dropAddress)
            : base(mode, AnalogFunctionCmd.ADDRESS, dropAddress)
        {
            m_nFunction = nAnalogFunction;
        }

        /// <summary>
        /// Leaves the function at 0, so a write made with this constructor sends 0 unless
        /// AnalogFunction is set first.
        /// </summary>
        public AnalogFunctionCmd(AccessMode mode, Byte dropAddress)
            : this(0, mode, dropAddress)
        {
        }

        public Byte AnalogFunction
        {
            get { return m_nFunction; }
            set { m_nFunction = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND) //read
                return base.Marshal(DropAddress);
            else
                return base.Marshal(DropAddress, AnalogFunction);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_nFunction);
        }

        public override object CommandValue
        {
            get 
            {
                return m_nFunction;
            }
        }
    }
}
