/*
 * Reads or writes the float digital hysteresis of one output, at an address that GetAddress
 * derives from base 0x8e and the output number.
 */
namespace Zalnolia.quaraRen.Commands
{
    using Zalnolia.quaraRen.Util;

    internal class DigitalHysteresisCmd : ISACCommand
    {
        public const byte ADDRESS = 0x8e;
        private float m_nDigitalHysteresis;

        public DigitalHysteresisCmd(byte nOutput, AccessMode mode, byte dropAddress) : base(mode, GetAddress(0x8e, nOutput), dropAddress)
        {
        }

        /// <summary>
        /// Unlike the other value commands here, the value follows the mode in this constructor's
        /// parameters.
        /// </summary>
        public DigitalHysteresisCmd(byte nOutput, AccessMode mode, float digHys, byte dropAddress) : base(mode, GetAddress(0x8e, nOutput), dropAddress)
        {
            this.m_nDigitalHysteresis = digHys;
        }

        public override byte[] Marshal()
        {
            // Read requests carry only the drop address; writes also append the hysteresis value.
            if (base.CommandId == READ_COMMAND)
            {
                return this.Marshal(base.DropAddress);
            }
            return this.Marshal(base.DropAddress, this.DigitalHysteresis);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            float num = 0f;
            // The reply value is taken from offset 0 and stored through the property.
            ArrayHelper.ByteArrayTo(bArray, 0, out num);
            this.DigitalHysteresis = num;
        }

        public override object CommandValue
        {
            get
            {
                return this.m_nDigitalHysteresis;
            }
        }

        public float DigitalHysteresis
        {
            get
            {
                return this.m_nDigitalHysteresis;
            }
            set
            {
                this.m_nDigitalHysteresis = value;
            }
        }
    }
}
