using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Host force of a digital output (force the output high or low), one byte per output, in
    /// the digital output block after DigitalHysteresis (0x8E).
    /// </summary>
    class DigitalHostForceCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x91;
        private byte m_nDigitalHostForce;

        public DigitalHostForceCmd(byte nOutput, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
        }

        public DigitalHostForceCmd(byte nOutput, AccessMode mode, byte hostForce, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
            m_nDigitalHostForce = hostForce;
        }

        public byte DigitalHostForce
        {
            get { return m_nDigitalHostForce; }
            set { m_nDigitalHostForce = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            else
                return Marshal(DropAddress, DigitalHostForce);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            ArrayHelper.ByteArrayTo(bArray, 0, out m_nDigitalHostForce);
        }

        public override object CommandValue
        {
            get { return m_nDigitalHostForce; }
        }
    }
}
