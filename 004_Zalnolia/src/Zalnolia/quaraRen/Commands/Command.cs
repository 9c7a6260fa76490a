/*
 * Base for commands packed into and parsed from ISAC protocol packets. Each command carries a
 * command id, a register address and a drop address. Subclasses build outgoing packets through the
 * protected Marshal overloads, which convert an optional payload with ArrayHelper and hand it to
 * ISACProtocol.Package. Incoming packets go through the public UnMarshal, which parses the header
 * and passes the payload to the subclass's UnMarshal only when the packet matches this command.
 */
using System;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Base abstract command.
    /// </summary>
    public abstract class Command
    {
        public const byte PROTOCOL_ADDRESS = 1;
        /// <summary>
        /// Default payload length limit used when a string is marshalled without an explicit
        /// length.
        /// </summary>
        public const byte LENGTH = 32;

        private UInt16 m_nAddress;
        private byte m_nCommand;        
        private byte m_nDropAddress;
           
        /// <summary>
        ///  Command value.
        /// </summary>
        public abstract object CommandValue
        {
            get;
        }

        public abstract byte[] Marshal();       
        protected abstract void UnMarshal(byte[] data);
       
        /// <summary>
        ///  default Constructor
        /// </summary>
        public Command(byte command, UInt16 address, byte dropAddress)
        {
            m_nAddress = address;
            m_nCommand = command;
            m_nDropAddress = dropAddress;
        }

        public byte DropAddress
        {
            get { return m_nDropAddress; }
            set { m_nDropAddress = value; }
        }

        /// <summary>
        /// Command address.
        /// </summary>
        public UInt16 Address
        {
            get { return m_nAddress; }
        }
        
        /// <summary>
        /// Command id for this object.
        /// </summary>
        public byte CommandId
        {
            get { return m_nCommand; }
        }

        /// <summary>
        /// Get tje address for this scale
        /// </summary>
        protected static ushort GetAddress(ushort address, byte scale)
        {
            // Scales are counted from 1, so scale 1 uses the base address itself; for example,
            // address 1 with scale 3 gives 1 + 2 = 3.
            return (ushort)(address + (scale - 1));
            
        }
        /// <summary>
        /// Convert command to byte array
        /// </summary>
        protected virtual byte[] Marshal(byte dropAddress)
        {
            // Header-only packet with no payload, which the subclasses in ISACCommands use for
            // read requests.
            return ISACProtocol.Package(dropAddress, CommandId, Address);
        }

        protected virtual byte[] Marshal(byte dropAddress, string data)
        {
            return Marshal(dropAddress, data, LENGTH);
        }

        protected virtual byte[] Marshal(byte dropAddress, string data, int lenght)
        {
            // A null string is sent as an empty one instead of failing.
            if (null == data)
            {
                data = "";
            }

            byte[] array = ArrayHelper.ConvertToByteArray(data, lenght);

            // A null result from the conversion is taken to mean the string does not fit in the
            // given length.
            if (null == array)
                throw new MarshalException("String is too large.");

            return ISACProtocol.Package(dropAddress, CommandId, Address, array);
        }

        protected virtual byte[] Marshal(byte dropAddress, byte val)
        {
            byte[] array = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, array);
        }

        protected virtual byte[] Marshal(byte dropAddress, UInt16 val)
        {
            byte[] array = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, array);
        }

        protected virtual byte[] Marshal(byte dropAddress, float val)
        {
            byte[] array = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, array);
        }

        /// <summary>
        /// UnMarshal byte array to Command. Return the command  in bPacket
        /// </summary>
        /// <param name="bPacket"></param>
        public virtual byte UnMarshal(byte[] bPacket, out byte dropAddress)
        {
            byte commadId;
            byte[] data;
            UInt16 address;
            
            // Parse fills every out value, including the caller's dropAddress, whether or not the
            // packet belongs to this command.
            ISACProtocol.Parse(bPacket, out dropAddress, out commadId, out address, out data);

            // A packet with another command id or register, or one without a payload, leaves this
            // command's value unchanged; the returned id lets the caller tell which command the
            // packet carried.
            if (commadId == CommandId && address == Address && null != data)
            {
                UnMarshal(data);
            }
            return commadId;
        }
    }
}
