/*
 * Reads, for one scale, the mV reading at zero as a float, or writes one. Only a read-style
 * constructor exists, so a write sends whatever Mv holds, which is 0 unless it has been set.
 * UnMarshal parses the reply from offset 0 into the field behind Mv and CommandValue.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    class ScaleMvCmd :ISACCommand
    {
        /// <summary>
        /// Scale mV reading at zero
        /// </summary>
        public const UInt16 ADDRESS = 0x10B;
        private float m_fmV;

        public ScaleMvCmd(byte nScale, AccessMode mode, byte dropAddress)
            :base (mode,  Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        public float Mv
        {
            get { return m_fmV; }
            set { m_fmV = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Mv);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_fmV);
        }

        public override object CommandValue
        {
            get { return m_fmV; }
        }
    }
}
