/*
 * Reads or writes a scale's serial number as a string, at an address that GetAddress derives from
 * base 5 and the scale number.
 */
namespace Zalnolia.quaraRen.Commands
{
    using Zalnolia.quaraRen.Util;

    public class ScaleSerialNumberCmd : ISACCommand
    {
        public const byte ADDRESS = 5;
        private string m_sSerial;

        public ScaleSerialNumberCmd(byte scale, AccessMode mode, byte dropAddress) : base(mode, GetAddress(5, scale), dropAddress)
        {
        }

        public ScaleSerialNumberCmd(byte scale, string serial, AccessMode mode, byte dropAddress) : this(scale, mode, dropAddress)
        {
            this.m_sSerial = serial;
        }

        public override byte[] Marshal()
        {
            if (base.CommandId == READ_COMMAND)
            {
                return this.Marshal(base.DropAddress);
            }
            // The serial is written in a fixed 0x20 (32) byte field, and UnMarshal reads the same
            // width, so the two must change together.
            return this.Marshal(base.DropAddress, this.Serial, 0x20);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Parses 32 bytes from offset 0 into the field.
            ArrayHelper.ByteArrayTo(data, 0, 0x20, out this.m_sSerial);
        }

        public override object CommandValue
        {
            get
            {
                return this.m_sSerial;
            }
        }

        public string Serial
        {
            get
            {
                return this.m_sSerial;
            }
            set
            {
                this.m_sSerial = value;
            }
        }
    }
}
