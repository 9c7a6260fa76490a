/*
 * A command that reads or writes a float drive voltage for one load cell. Its register address
 * comes from GetAddress with base 0xb1 and the cell id, so each cell has its own address.
 */
namespace Zalnolia.quaraRen.Commands
{
    using Zalnolia.quaraRen.Util;

    internal class CellDriveVoltageCmd : ISACCommand
    {
        public const ushort ADDRESS = 0xb1;
        private float m_fVotage;

        public CellDriveVoltageCmd(byte nCellId, AccessMode mode, byte dropAddress) : base(mode, GetAddress(0xb1, nCellId), dropAddress)
        {
        }

        public CellDriveVoltageCmd(byte nCellId, float fVotage, AccessMode mode, byte dropAddress) : this(nCellId, mode, dropAddress)
        {
            this.m_fVotage = fVotage;
        }

        public override byte[] Marshal()
        {
            // A read sends only the drop address; a write also appends the float voltage.
            if (base.CommandId == READ_COMMAND)
            {
                return this.Marshal(base.DropAddress);
            }
            return this.Marshal(base.DropAddress, this.Votage);
        }

        protected override void UnMarshal(byte[] data)
        {
            // The float is read from offset 0 of the reply straight into the field.
            ArrayHelper.ByteArrayTo(data, 0, out this.m_fVotage);
        }

        public override object CommandValue
        {
            get
            {
                return this.m_fVotage;
            }
        }

        public float Votage
        {
            get
            {
                return this.m_fVotage;
            }
            set
            {
                this.m_fVotage = value;
            }
        }
    }
}
