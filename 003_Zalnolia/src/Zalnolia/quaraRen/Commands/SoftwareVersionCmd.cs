using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Reads or writes the firmware version as an unsigned 32-bit value.
    /// </summary>
    public class SoftwareVersionCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x71;
        /// <summary>
        /// Version de Software
        /// </summary>
        private uint m_nVersion;

        /// <summary>
        /// Constructor para comando de lectura
        /// </summary>
        /// <param name="mode">Read</param>
        /// <param name="dropAddress"></param>
        public SoftwareVersionCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// Constructor para comando de escritura
        /// </summary>
        /// <param name="version">Version de software a mandar</param>
        public SoftwareVersionCmd(uint version, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            this.m_nVersion = version;
        }

        /// <summary>
        /// Version de software
        /// </summary>
        public uint Version
        {
            get { return this.m_nVersion; }
            set { this.m_nVersion = value; }                        
        }

        public override byte[] Marshal()
        {
            // 0x42 is taken as the read command id. Any other id sends the version as the write
            // payload.
            if (CommandId == READ_COMMAND) //Read 
                return this.Marshal(this.DropAddress);                       
            else  //Write
                return this.Marshal(this.DropAddress, this.Version); 
        }

        protected override void UnMarshal(byte[] data)
        {
            // Replies are decoded from offset 0 as a uint, directly into the stored version.
            ArrayHelper.ByteArrayTo(data, 0, out m_nVersion);
        }

        public override object CommandValue
        {
            get { return m_nVersion; }
        }
    }
}
