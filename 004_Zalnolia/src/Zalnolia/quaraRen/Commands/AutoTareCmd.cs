using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Auto tare weight command, addressed per scale and carried as a float, beside the content
    /// tare (0xD3) and manual tare (0x11D) registers.
    /// </summary>
    public class AutoTareCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x121;
        private float m_fWeight;

        public AutoTareCmd(byte nScale, float weight, AccessMode mode, byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            this.m_fWeight = weight;
        }

        public AutoTareCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
                return this.Marshal(this.DropAddress);
            else
                return this.Marshal(this.DropAddress, m_fWeight);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fWeight);
        }

        public override object CommandValue
        {
            get { return m_fWeight; }
        }
    }
}
