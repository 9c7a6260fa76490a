/*
 * Reads or writes the 16-bit weight status of one scale. The scale number and ADDRESS give the
 * register. A read frames only the drop address and a write adds the stored status. UnMarshal
 * parses the reply from offset 0 into the field that Status and CommandValue expose.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class WeightStatusCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 0x94;
        private UInt16 m_nStatus;

        public WeightStatusCmd(byte scale, AccessMode mode, byte dropAddress)
            :base (mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        { }

        public WeightStatusCmd(byte scale, UInt16 status, AccessMode mode, byte dropAddress)
            :this (scale, mode, dropAddress)
        {
            m_nStatus = status;
        }
        public UInt16 Status
        {
            get { return m_nStatus; }
            set { m_nStatus = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                // Sends the field directly, which is the same value the Status property returns.
                return Marshal(DropAddress, m_nStatus);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_nStatus);
        }

        public override object CommandValue
        {
            get { return m_nStatus; }
        }
    }
}
