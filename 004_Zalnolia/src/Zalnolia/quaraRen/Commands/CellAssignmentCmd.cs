/*
 * Builds and parses the command that reads or writes one scale's cell assignment byte. Its address
 * comes from Command.GetAddress, which takes the base 0xF9 and the scale number, so each scale's
 * command is built from that scale's own number. A read sends only the drop address, a write adds
 * the byte, and UnMarshal takes the byte at index 0 of the reply.
 */
using System;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class CellAssignmentCmd : ISACCommand
    {
        private const UInt16 ADDRESS = 0xF9; // 249
        private Byte m_nCellAssignment;

        /// <summary>
        /// Sets no value, so the assignment stays 0 until it is given.
        /// </summary>
        public CellAssignmentCmd(Byte scale, AccessMode mode, Byte dropAddress)
            : base(mode, Command.GetAddress(CellAssignmentCmd.ADDRESS, scale), dropAddress)
        {
        }

        public CellAssignmentCmd(Byte scale, Byte cellAssignment,
                                 AccessMode mode, Byte dropAddress)
            : this(scale, mode, dropAddress)
        {
            m_nCellAssignment = cellAssignment;
        }

        public Byte CellAssignment
        {
            get { return m_nCellAssignment; }
            set { m_nCellAssignment = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return base.Marshal(DropAddress);
            else
                return base.Marshal(DropAddress, CellAssignment);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            ArrayHelper.ByteArrayTo(bArray, 0, out m_nCellAssignment);
        }

        public override object CommandValue
        {
            get { return m_nCellAssignment; }
        }
    }
}
