/*
 * Builds a command that carries one byte per scale. Its address is computed by the base class's
 * GetAddress from 0x00f9 and the scale number. Marshal sends the drop address alone when CommandId
 * is 66, and otherwise the drop address followed by the byte. UnMarshal reads the byte from the
 * start of a reply, and CommandValue returns it boxed.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// 传感器分配命令
    /// </summary>
    public class CellAssignmentCmd : ISACCommand
    {
        /// <summary>
        /// 地址
        /// </summary>
        private const ushort ADDRESS = 0x00f9;

        private byte m_nCellAssignment;

        /// <summary>
        /// The byte keeps the default of zero until it is set.
        /// </summary>
        public CellAssignmentCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, scale), dropAddress)
        { }

        public CellAssignmentCmd(byte scale, byte cellAssignment, AccessMode mode, byte dropAddress)
            : this(scale, mode, dropAddress)
        {
            m_nCellAssignment = cellAssignment;
        }

        public byte CellAssignment
        {
            get { return m_nCellAssignment; }
            set { m_nCellAssignment = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == 66)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, CellAssignment);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            ArrayHelper.ByteArrayTo(bArray, 0, out m_nCellAssignment);
        }

        public override Object CommandValue
        {
            get { return m_nCellAssignment; }
        }
    }
}
