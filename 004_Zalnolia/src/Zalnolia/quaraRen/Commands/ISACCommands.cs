/*
 * Concrete ISAC commands, each tied to one register address and one value type. ISACCommand turns
 * an access mode into the command id, so a single class serves both reading and writing. In read
 * mode Marshal sends only the header; in write mode it appends the stored value as a string, a
 * byte or a float. When a reply is parsed, the matching UnMarshal override decodes the payload
 * into the same field that CommandValue returns boxed.
 */
using System;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Commands
{
    public abstract class ISACCommand : Command
    {
        protected const byte READ_COMMAND = 66;
        protected const byte WRITE_COMMAND = 65;

        public ISACCommand(AccessMode mode, ushort address, byte dropAddress)
            : base(GetCommand(mode), address, dropAddress)
        { }

        protected static byte GetCommand(AccessMode mode)
        {
            // Only READ maps to the read id 66; any other mode becomes the write id 65.
            return (AccessMode.READ == mode) ? READ_COMMAND : WRITE_COMMAND;
        }
    }

    /// <summary>
    /// Scale name command.
    /// </summary>    
    class ScaleNameCmd : ISACCommand
    {
        /// <summary>
        /// Base register; the scale number is added through GetAddress, so scale 2 uses register 2.
        /// </summary>
        public const byte ADDRESS = 1;
        private string m_ScaleName;

        /// <summary>
        /// Read mode constructor
        /// </summary>
        public ScaleNameCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        /// <summary>
        /// Write mode constructor
        /// </summary>
        public ScaleNameCmd(byte nScale, AccessMode mode, string scaleName, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        {
            this.m_ScaleName = scaleName;
        }

        public string ScaleName
        {
            get { return m_ScaleName; }
            set { m_ScaleName = value; }
        }

        /// <summary>
        /// Convert scale name to network byte array.
        /// </summary>
        public override byte[] Marshal()
        {
            // A read request carries no payload, so ScaleName is not needed in read mode.
            if (READ_COMMAND == CommandId)
            {
                return Marshal(DropAddress);
            }

            // Through the base Marshal, a null ScaleName goes out as an empty string, and a name
            // that does not fit in LENGTH bytes throws MarshalException.
            return Marshal(DropAddress, ScaleName);
        }
        /// <summary>
        /// Parse network byte array and set scale name.
        /// </summary>
        protected override void UnMarshal(byte[] bArray)
        {
            string scaleName;
            // The name in the reply is decoded from the first LENGTH bytes of the payload.
            ArrayHelper.ByteArrayTo(bArray, 0, LENGTH, out scaleName);
            ScaleName = scaleName;
        }

        /// <summary>
        ///  Command value.
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return m_ScaleName;
            }
        }
    }

    /// <summary>
    /// Get ies485 address in th drop unit.
    /// </summary>
    public class RS485AddressCmd : ISACCommand
    {
        /// <summary>
        /// Fixed register, the same for every scale. This register Address is separate from the
        /// RS485Address value being read or written, which lives in this class's own m_nAddress.
        /// </summary>
        public const UInt16 ADDRESS = 162;
        private byte m_nAddress;

        public RS485AddressCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        public RS485AddressCmd(byte address, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_nAddress = address;
        }

        public byte RS485Address
        {
            get { return m_nAddress; }
            set { m_nAddress = value; }
        }

        public override byte[] Marshal()
        {
            if (READ_COMMAND == CommandId)
            {
                return Marshal(DropAddress);
            }

            return Marshal(DropAddress, RS485Address);
        }
        protected override void UnMarshal(byte[] data)
        {
            // Decodes one byte at offset 0 into the RS-485 address.
            ArrayHelper.ByteArrayTo(data, 0, out m_nAddress);
        }

        /// <summary>
        ///  Command value.
        /// </summary>
        public override object CommandValue
        {
            get
            {
                // Returned boxed as a byte, so callers must unbox it to byte; unboxing it to int
                // throws.
                return m_nAddress;
            }
        }
    }

    /// <summary>
    /// Get/Set cell overload.
    /// </summary>
    public class CellOverloadCmd : ISACCommand
    {
        /// <summary>
        /// Fixed register for the cell overload value, which is sent and received as a float.
        /// </summary>
        public const ushort ADDRESS = 258;
        private float m_fOverload;

        public CellOverloadCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        { }

        public CellOverloadCmd(float overload, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_fOverload = overload;
        }

        public float Overload
        {
            get
            {
                return m_fOverload;
            }

            set
            {
                m_fOverload = value;
            }
        }

        public override byte[] Marshal()
        {
            if (READ_COMMAND == CommandId)
            {
                return Marshal(DropAddress);
            }
            return Marshal(DropAddress, Overload);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Decodes a float from the start of the payload.
            ArrayHelper.ByteArrayTo(data, 0, out m_fOverload);
        }

        /// <summary>
        ///  Command value.
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return m_fOverload;
            }
        }
    }

    /// <summary>
    /// Get/Set CalLookUpMV.
    /// </summary>
    public class CalLookupMVCmd : ISACCommand
    {
        /// <summary>
        /// Base register of the calibration lookup table; the three-argument GetAddress below folds
        /// scale and point into the address.
        /// </summary>
        public const ushort ADDRESS = 21;
        private float m_fValue;

        public CalLookupMVCmd(byte nScale, byte nPoint, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale, nPoint), dropAddress)
        { }

		public CalLookupMVCmd(byte nScale, byte nPoint, float val, AccessMode mode, byte dropAddress)
            :base(mode, GetAddress(ADDRESS, nScale, nPoint), dropAddress)
        {
            m_fValue = val;
        }

        public float CalLookupMv
        {
            get { return m_fValue; }
            set { m_fValue = value; }
        }

        /// <summary>
        /// Points and scales are counted from 1, and each scale owns a block of 5 registers. Scale
        /// 1, point 1 is 21 itself; scale 2, point 3 gives 21 + 2 + 5 = 28. Points 1 to 5 stay
        /// inside their scale's block.
        /// </summary>
        private static ushort GetAddress(ushort nAddress, byte nScale, byte nPoint)
        {
            return (ushort)(nAddress + (nPoint - 1) + (nScale - 1) * 5);
        }

        public override byte[] Marshal()
        {
            if (READ_COMMAND == CommandId)
            {
                return Marshal(DropAddress);
            }
            return Marshal(DropAddress, CalLookupMv);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fValue);
        }
        /// <summary>
        ///  Command value.
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return m_fValue;
            }
        }
    }

    /// <summary>
    /// Set/Get the analog averaging value for single drop unit.
    /// </summary>
    public class AnalogAveragingValueCmd : ISACCommand
    {
        /// <summary>
        /// Single register for the whole drop unit, not one per scale.
        /// </summary>
        public const ushort ADDRESS = 232;
        private byte m_nValue;
        public AnalogAveragingValueCmd(byte analogAverage, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            m_nValue = analogAverage;
        }

        /// <summary>
        /// Read-mode constructor; the value starts at 0 until a reply is unmarshalled.
        /// </summary>
        public AnalogAveragingValueCmd(AccessMode mode, byte dropAddress)
            : this(0, mode, dropAddress)
        {
        }

        public byte AnalogAveragingValue
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }

        public override byte[] Marshal()
        {
            if (READ_COMMAND == CommandId)
            {
                return Marshal(DropAddress);
            }
            // In write mode the value goes out as a single byte.
            return Marshal(DropAddress, AnalogAveragingValue);
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_nValue);
        }
        /// <summary>
        ///  Command value.
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return m_nValue;
            }
        }
    }
}
