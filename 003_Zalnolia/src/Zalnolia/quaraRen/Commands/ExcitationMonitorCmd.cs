/*
 * Reads or writes the float excitation value of one load cell, whose register comes from the cell
 * number and ADDRESS. A read frames only the drop address and any other mode adds the stored
 * float. UnMarshal writes the parsed reply straight into the field behind Excitation and
 * CommandValue.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    class ExcitationMonitorCmd :ISACCommand
    {
        /// <summary>
        /// Excitation Monitor
        /// </summary>
        public const UInt16 ADDRESS = 0x104;
        private float m_fExcitation;

        public ExcitationMonitorCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nCellId), dropAddress)
        { }

        /// <summary>
        /// Chains to the read constructor so the address is derived the same way before the value
        /// is stored.
        /// </summary>
        public ExcitationMonitorCmd(byte nCellId, float fExcitation, AccessMode mode, byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            m_fExcitation = fExcitation;
        }

        public float Excitation
        {
            get { return m_fExcitation; }
            set { m_fExcitation = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Excitation);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_fExcitation);
        }

        public override object CommandValue
        {
            get { return m_fExcitation; }
        }
    }
}
