/*
 * Reads or writes one load cell's capacity as a float. Command.GetAddress turns ADDRESS and the
 * cell number into the register address. Marshal builds the request frame, and UnMarshal fills the
 * stored value from a reply, which CommandValue then returns boxed.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    public class CellCapacityCmd :ISACCommand
    {
        /// <summary>
        /// Cell Capacity
        /// </summary>
        public const UInt16 ADDRESS = 0x0d;
        /// <summary>
        /// Holds the value sent on a write and the value parsed from a read reply.
        /// </summary>
        private float m_fCapacity;

        public CellCapacityCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nCellId), dropAddress)
        { }

        public CellCapacityCmd(byte nCellId, float fCapacity, AccessMode mode, byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            m_fCapacity = fCapacity;
        }

        public float Capacity
        {
            get { return m_fCapacity; }
            set { m_fCapacity = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Capacity);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_fCapacity);
        }

        public override object CommandValue
        {
            get { return m_fCapacity; }
        }
    }
}
