/*
 * Wraps a per-scale float command whose address Command.GetAddress derives from base 203 and the
 * scale number, so each scale gets its own address. For EPROM_READ, Marshal sends only the drop
 * address; otherwise it sends the drop address plus Max. UnMarshal decodes a float at offset 0 of
 * the reply into Max.
 */
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
    internal class TraceToZeroMaxCmd : ISACCommand
    {
        public const ushort ADDRESS = 203;
        private float m_fMax;
        
        public TraceToZeroMaxCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        /// <summary>
        /// In this overload the value comes between mode and dropAddress, unlike the command
        /// classes that take the value first. With the other overload, Max stays 0 until it is set
        /// or a reply is unmarshalled.
        /// </summary>
        public TraceToZeroMaxCmd(byte nScale, AccessMode mode, float max,byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
            this.m_fMax = max;
        }

        /// <summary>
        /// Return the command value
        /// </summary>
        public float Max
        {
            get { return m_fMax; }
            set { m_fMax = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == COMMAND_ID.EPROM_READ)
                return base.Marshal(DropAddress);

            return base.Marshal(DropAddress, this.Max);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            ArrayHelper.ByteArrayTo(bArray, 0, out this.m_fMax);
        }

        /// <summary>
        /// Return the command value
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return this.m_fMax;
            }
        }
    }
}
