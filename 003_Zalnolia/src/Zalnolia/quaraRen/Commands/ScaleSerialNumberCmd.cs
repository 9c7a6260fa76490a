/*
 * Command that reads or writes a text serial number for one scale, addressed by passing 0x05 and
 * the scale number to GetAddress. A write marshals the drop address and Serial in a field of
 * length 32. A read sends only the drop address, and UnMarshal turns 32 bytes from offset 0 of the
 * reply into the serial string that CommandValue returns.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// This command class covers 1 scale's serial number command. If you want to set 8 scales' serial numbers,
    /// you need to send this comand 8 times for 8 scales.
    /// </summary>
    public class ScaleSerialNumberCmd : ISACCommand
    {
        public const byte ADDRESS = 0x05;

        public ScaleSerialNumberCmd( byte scale, AccessMode mode, byte dropAddress )
            : base( mode, GetAddress( ADDRESS, scale ), dropAddress )
        {
        }

        public ScaleSerialNumberCmd( byte scale, string serial, AccessMode mode, byte dropAddress )
            : this( scale, mode, dropAddress )
        {
            m_sSerial = serial;
        }

        #region Properties

        private string m_sSerial;
        public string Serial
        {
            get { return m_sSerial; }
            set { m_sSerial = value; }
        }

        #endregion

        #region Public Override Methods

        public override byte[] Marshal()
        {
            if ( CommandId == READ )
            {
                return Marshal( DropAddress );
            }
            else
            {
                // The length 32 is the same one UnMarshal uses when reading the serial back.
                return Marshal( DropAddress, Serial, 32 );
            }
        }

        protected override void UnMarshal( byte[] data )
        {
            ArrayHelper.ByteArrayTo( data, 0, 32, out m_sSerial );
        }

        public override Object CommandValue
        {
            get { return m_sSerial; }
        }

        #endregion

    }
}
