/*
 * Reads or writes the float net weight of one scale, at an address that GetAddress derives from
 * base 0x41 and the scale number.
 */
namespace Zalnolia.quaraRen.Commands
{
    using Zalnolia.quaraRen.Util;

    internal class WeightNetCmd : ISACCommand
    {
        public const byte ADDRESS = 0x41;
        private float m_fWeight;
        private int m_nScale;

        public WeightNetCmd(byte nScale, AccessMode mode, byte dropAddress) : base(mode, GetAddress(0x41, nScale), dropAddress)
        {
            this.m_nScale = nScale;
        }

        public override byte[] Marshal()
        {
            // Reads send only the drop address; writes also append Weight.
            if (base.CommandId == READ_COMMAND)
            {
                return this.Marshal(base.DropAddress);
            }
            return this.Marshal(base.DropAddress, this.Weight);
        }

        protected override void UnMarshal(byte[] data)
        {
            // The reply holds the weight at offset 0; it is stored through the Weight property and
            // exposed boxed via CommandValue.
            float num = 0f;
            ArrayHelper.ByteArrayTo(data, 0, out num);
            this.Weight = num;
        }

        public override object CommandValue
        {
            get
            {
                return this.m_fWeight;
            }
        }

        public float Weight
        {
            get
            {
                return this.m_fWeight;
            }
            set
            {
                this.m_fWeight = value;
            }
        }
    }
}
