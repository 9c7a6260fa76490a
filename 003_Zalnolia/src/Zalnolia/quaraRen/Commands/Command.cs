/*
 * Base for ISAC commands: each instance carries a command id, a register address and a drop
 * address. Subclasses implement Marshal by choosing a protected overload that turns the value into
 * bytes with ArrayHelper. The overload then hands those bytes, the CommandId and the Address to
 * ISACProtocol.Package. The public UnMarshal parses a reply with ISACProtocol.Parse and passes the
 * payload to the subclass only when the reply's command id and address both match this instance.
 */
using System;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// A abstract class representing an ISAC command.
    /// </summary>
    /// <remarks>All ISAC commands must derive from this base class.</remarks>
    public abstract class Command
    {
        public const byte PROTOCOL_ADDRESS = 0x01;
        /// <summary>
        /// Default fixed size for string payloads, used by Marshal(byte, string).
        /// </summary>
        public const byte LENGTH = 32;

        ushort m_nAddress;
        byte m_nCommand;
        byte m_nDropAddress;

        /// <summary>
        /// Command constructor.
        /// </summary>
        public Command(byte command, ushort address, byte dropAddress)
        {
            m_nAddress = address;
            m_nCommand = command;

            m_nDropAddress = dropAddress;
        }

        /// <summary>
        /// Gets or sets the 'Drop Address'
        /// </summary>
        public byte DropAddress
        {
            get { return m_nDropAddress; }
            set { m_nDropAddress = value; }
        }

        /// <summary>
        /// Gets the value of the command.
        /// </summary>
        public abstract object CommandValue
        {
            get;
        }

        /// <summary>
        /// Gets the observation address.
        /// </summary>
        public ushort Address
        {
            get { return m_nAddress; }
        }

        public byte CommandId
        {
            get { return m_nCommand; }
        }

        /// <summary>
        /// Marshal the command into a byte array.
        /// </summary>
        public abstract byte[] Marshal();


        /// <summary>
        /// UnMarshals commands from a byte array.
        /// </summary>
        protected abstract void UnMarshal(byte[] data);

        /// <summary>
        /// Scale is one-based: scale 1 gives the address itself, and scale 3 gives address + 2.
        /// </summary>
        protected static ushort GetAddress(ushort address, byte scale)
        {
            return (ushort)(address + (scale - 1));
        }
        
        /// <summary>
        /// Used for read requests, which carry no payload.
        /// </summary>
        protected virtual byte[] Marshal(byte dropAddress)
        {
            return ISACProtocol.Package(dropAddress, CommandId, Address);
        }

        protected virtual byte[] Marshal(byte dropAddress, string data)
        {
            return Marshal(dropAddress, data, LENGTH);
        }

        protected virtual byte[] Marshal(byte dropAddress, string data, int lenght)
        {
            // A null string is packed as an empty one, so a write can still be built.
            if (data == null)
                data = "";

            byte[] bArray = ArrayHelper.ConvertToByteArray(data, lenght);
            // A null result from the conversion is reported as a MarshalException.
            if (bArray == null)
                throw new MarshalException("String is too large.");

            return ISACProtocol.Package(dropAddress, CommandId, Address, bArray);
        }

        protected virtual byte[] Marshal(byte dropAddress, byte val)
        {
            byte[] bArray = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, bArray);
        }

        protected virtual byte[] Marshal(byte dropAddress, ushort val)
        {
            byte[] bArray = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, bArray);
        }

        protected virtual byte[] Marshal(byte dropAddress, float val)
        {
            byte[] bArray = ArrayHelper.ConvertToByteArray(val);
            return ISACProtocol.Package(dropAddress, CommandId, Address, bArray);
        }

        /// <summary>
        /// dropAddress is always filled from the packet, even when the reply does not match this
        /// command.
        /// </summary>
        public virtual byte UnMarshal(byte[] bPacket, out byte dropAddress)
        {
            byte cmd;
            ushort address;
            byte[] data;
            ISACProtocol.Parse(bPacket, out dropAddress, out cmd, out address, out data);

            // A mismatched reply leaves the stored value untouched and raises nothing; the
            // returned id lets the caller see what arrived.
            if (cmd == CommandId && address == Address)
            {
                if (data != null)
                {
                    UnMarshal(data);
                }
            }

            return cmd;
        }
    }
}
