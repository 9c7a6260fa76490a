using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// The set/query ISAC serial number command: one string for the whole device, beside
    /// ISACName (0x130) and ScaleView (0x131).
    /// </summary>
    public class SerialNumberCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x132;
        private string m_sSerialNumber;

        public SerialNumberCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            return Marshal(DropAddress, m_sSerialNumber);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, LENGTH, out m_sSerialNumber);
        }

        public override object CommandValue
        {
            get { return m_sSerialNumber; }
        }
    }
}
