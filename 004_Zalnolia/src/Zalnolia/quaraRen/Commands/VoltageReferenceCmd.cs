/*
 * Carries a float reference value for register 168, with the address indexed by the cell id
 * through Command.GetAddress. A read is detected by comparing CommandId with AccessMode.READ, and
 * then Marshal sends only the drop address; other values append Reference. UnMarshal reads the
 * float at offset 0 of the reply into the field that Reference and CommandValue share.
 */
using System;

using Zalnolia.quaraRen.InstrumentProtocol;
using Zalnolia.quaraRen.InstrumentProtocol.MT_2030;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    internal class VoltageReferenceCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 168;
        private float m_fReference;

        /// <summary>
        /// Read form: Reference stays 0 until it is set or unmarshalled.
        /// </summary>
        public VoltageReferenceCmd(Byte nCellId, AccessMode mode, Byte dropAddress):
            base(mode, Command.GetAddress(VoltageReferenceCmd.ADDRESS, nCellId), dropAddress)
        {
        }
        /// <summary>
        /// Chains to the read form, then stores the reference value to write.
        /// </summary>
        public VoltageReferenceCmd(Byte nCellId, float fReference, AccessMode mode, Byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            this.m_fReference = fReference;
        }
        public float Reference
        {
            get
            {
                return this.m_fReference;
            }
            set
            {
                this.m_fReference = value;
            }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == AccessMode.READ)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.Reference);
            }
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fReference);
        }

        public override object CommandValue
        {
            get
            {
                return this.m_fReference;
            }
        }

        
    }
}
