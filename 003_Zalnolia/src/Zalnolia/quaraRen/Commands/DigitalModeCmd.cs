/*
 * Reads or sets the mode byte of one digital output. The output number selects the register
 * through Command.GetAddress from base 0x82, that is 130. A read frame holds just the drop address
 * and a write frame adds the mode byte. UnMarshal stores the reply byte at offset 0 through the
 * DigitalMode property.
 */
namespace Zalnolia.quaraRen.Commands
{
    class DigitalModeCmd :ISACCommand
    {
        /// <summary>
        /// To get to the digital modes, use address 130 plus 1 for each output, 
        /// i.e. Digital output 1 answers to address 130, output 2 is at address 131. 
        /// </summary>
        public const byte ADDRESS = 0x82;
        /// <summary>
        /// Stays 0 when the object is built with the read-only constructor.
        /// </summary>
        private byte m_nDigitalMode;

        public DigitalModeCmd(byte nOutput, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
        }

        /// <summary>
        /// Unlike most sibling commands, the value here comes after the access mode, not before it.
        /// </summary>
        public DigitalModeCmd(byte nOutput, AccessMode mode, byte digMode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
            m_nDigitalMode = digMode;
        }

        public byte DigitalMode
        {
            get { return m_nDigitalMode; }
            set { m_nDigitalMode = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, DigitalMode);
            }
        }

        protected override void UnMarshal(byte[] bArray)
        {
            byte mode;
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(bArray, 0,
                out mode);
            DigitalMode = mode;
        }

        public override object CommandValue
        {
            get { return m_nDigitalMode; }
        }
    }
}
