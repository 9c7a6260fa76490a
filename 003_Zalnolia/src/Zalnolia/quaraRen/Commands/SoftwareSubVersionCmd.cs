/*
 * Wraps the command at address 114, whose value is a single version byte. For EPROM_READ, Marshal
 * sends only the drop address; for any other command id it sends the drop address followed by
 * Version. UnMarshal reads one byte at offset 0 of the reply straight into the backing field, and
 * CommandValue returns it boxed as a byte.
 */
using System;
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
    public class SoftwareSubVersionCmd : ISACCommand
    {
        #region Construction
        public const ushort ADDRESS = 114;

        private byte m_nVersion;

        public SoftwareSubVersionCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// This chains to the mode-only constructor, so the base gets the same fixed address, and
        /// then it stores the version.
        /// </summary>
        public SoftwareSubVersionCmd(byte version, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            this.m_nVersion = version;
        }
        #endregion

        #region Public Properties
        public byte Version
        {
            get { return m_nVersion; }
            set { m_nVersion = value; }
        }

        #endregion

        #region Protected Methods
        public override byte[] Marshal()
        {
            if (CommandId == COMMAND_ID.EPROM_READ)
                return base.Marshal(DropAddress);

            return base.Marshal(DropAddress, Version);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out this.m_nVersion);
        }

        /// <summary>
        /// Return the command value associated with the command
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return this.m_nVersion;
            }
        }

        #endregion
    }
}
