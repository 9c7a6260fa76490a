/*
 * Reads or writes one cell's PGA gain byte on a drop. The register is built from ADDRESS 117 and
 * the cell id through GetAddress. A read marshals only the drop address, while a write appends the
 * gain byte.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	public class PGAGainCmd : ISACCommand
	{
		public const byte ADDRESS = 117;
		private byte m_nPGAGain;

		public PGAGainCmd(byte nCellId, AccessMode mode, byte dropAddress):
			base(mode, GetAddress(ADDRESS, nCellId), dropAddress)
		{
		}
		public PGAGainCmd(byte nCellId, byte nPGAGain, AccessMode mode, byte dropAddress):
			this(nCellId, mode, dropAddress)
		{
			m_nPGAGain = nPGAGain;
		}
		public byte PGAGain
		{
			get { return m_nPGAGain; }
			set {m_nPGAGain = value; }
		}
		public override byte[] Marshal()
		{
            // Only a read leaves out the value; every other command id sends the gain after the
            // drop address.
            if(CommandId == READ_COMMAND)
                return Marshal(DropAddress);

            return Marshal(DropAddress, PGAGain);
		}
		protected override void UnMarshal(byte[] data)
		{
			// The first byte of the reply overwrites the stored gain, which CommandValue then
			// returns boxed.
			ArrayHelper.ByteArrayTo(data, 0, out m_nPGAGain);
		}

        public override Object CommandValue
        {
            get { return this.m_nPGAGain; }
        }
	}
}
