/*
 * Carries a float supply reading for register 259, with the address indexed by the cell id through
 * Command.GetAddress. Marshal sends only the drop address when CommandId equals READ_COMMAND and
 * appends Supply otherwise. UnMarshal reads the float at offset 0 of the reply, and CommandValue
 * returns it boxed.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    internal class VinVoltageCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 259;
        private float m_fSupply;

        /// <summary>
        /// Read form: Supply stays 0 until it is set or unmarshalled.
        /// </summary>
        public VinVoltageCmd(Byte nCellId, AccessMode mode, Byte dropAddress) :
            base(mode, Command.GetAddress(VinVoltageCmd.ADDRESS, nCellId), dropAddress)
        {
        }
        /// <summary>
        /// Chains to the read form so the cell-indexed address is built once, then stores the
        /// supply value.
        /// </summary>
        public VinVoltageCmd(Byte nCellId, float fSupply, AccessMode mode, Byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            this.m_fSupply = fSupply;
        }
        public float Supply
        {
            get
            {
                return this.m_fSupply;
            }
            set
            {
                this.m_fSupply = value;
            }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.Supply);
            }
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fSupply);
        }

        public override object CommandValue
        {
            get { return this.m_fSupply; }
        }
    }
}
