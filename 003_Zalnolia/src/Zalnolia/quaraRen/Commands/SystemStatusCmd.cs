/*
 * Reads or writes the 32-bit system status register, which has one fixed address with no cell or
 * scale index. Reads use the base Marshal overload with only the drop address. Writes frame the
 * value directly through ISACProtocol.Package, and UnMarshal parses an unsigned 32-bit value from
 * offset 0.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    class SystemStatusCmd :ISACCommand
    {
        /// <summary>
        /// ISAC Address for system status register 
        /// </summary>
        public const UInt16 ADDRESS = 0x98;

        /// <summary>
        /// Starts at 0, so a write built with the mode-only constructor sends zero unless ISAC is
        /// set first.
        /// </summary>
        private UInt32 m_iISAC = 0;

        public SystemStatusCmd(AccessMode mode, byte dropAddress)
            :base (mode, ADDRESS, dropAddress)
        {
        }

        public SystemStatusCmd(UInt32 iISAC, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_iISAC = iISAC;
        }
 
        public UInt32 ISAC
        {
            get { return m_iISAC; }
            set { m_iISAC = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                // Sent as the unsigned integer it is read back as, in five 7-bit groups.
                return Zalnolia.quaraRen.Protocol.ISACProtocol.Package(DropAddress, CommandId, Address,
                    Zalnolia.quaraRen.Util.ArrayHelper.ConvertToByteArray((int)ISAC));
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_iISAC);
        }

        public override object CommandValue
        {
            get { return m_iISAC; }
        }
    }
}
