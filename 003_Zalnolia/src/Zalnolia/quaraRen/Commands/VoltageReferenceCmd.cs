/*
 * Command object for a per-cell float register whose address is ADDRESS combined with the cell id.
 * Marshal leaves the value out when CommandId equals READ_COMMAND and includes Reference
 * otherwise. UnMarshal reads the reply's float from offset 0 into the field behind Reference and
 * CommandValue.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Having no access modifier, this class is internal to its assembly.
    /// </summary>
    class VoltageReferenceCmd : ISACCommand
    {


        public const ushort ADDRESS = 0x00a8;

        private float m_fReference;

        public VoltageReferenceCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nCellId), dropAddress)
        { }

        /// <summary>
        /// Chains to the addressing constructor, then stores the value to send.
        /// </summary>
        public VoltageReferenceCmd(byte nCellId, float fReference, AccessMode mode, byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            m_fReference = fReference;
        }

        #region properties

        public float Reference
        {
            get { return m_fReference; }
            set { m_fReference = value; }
        }

        #endregion

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND) return Marshal(DropAddress);

            return Marshal(DropAddress, Reference);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fReference);
        }

        public override object CommandValue
        {
            get { return m_fReference; }
        }
    }
}
