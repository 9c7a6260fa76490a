/*
 * ISACCommand turns an AccessMode into the command byte: READ gives 0x42, and any other mode gives
 * 0x41. Each concrete command fixes a base register address and holds one typed value. Its Marshal
 * sends a bare request when the id is 0x42 and otherwise packs the value with the matching Command
 * overload. Its UnMarshal decodes the reply payload from offset 0 into the same field, which
 * CommandValue returns boxed. Per-scale commands derive their address from one-based scale and
 * point numbers.
 */
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Represents an ISAC command.
    /// </summary>
    /// <remarks>All ISAC Commands must derive from this class.</remarks>
    public abstract class ISACCommand : Command
    {
        /// <summary>
        /// The mode is turned into a byte by the static GetCommand inside the base call, because
        /// the mode itself is not stored.
        /// </summary>
        public ISACCommand(AccessMode mode, ushort address, byte dropAddress)
            : base(GetCommand(mode), address, dropAddress)
        {

        }

        protected static byte GetCommand(AccessMode mode)
        {
            // WRITE and every other non-READ mode map to 0x41.
            return (mode == AccessMode.READ ? (byte)0x42 : (byte)0x41);
        }
    }

    #region ScaleNameCmd Class
    /// <summary>
    /// Represents a command used to read and write the scale name.
    /// </summary>
    internal class ScaleNameCmd : ISACCommand
    {
        /// <summary>
        /// Address for scale 1; scale n uses 0x01 + n - 1 through Command.GetAddress, so scale 2
        /// gives 0x02.
        /// </summary>
        public const byte ADDRESS = 0x01;
        private string m_ScaleName;

        /// <summary>
        /// Leaves the name null; if this object is used to write, the null name is sent as an empty
        /// string.
        /// </summary>
        public ScaleNameCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        public ScaleNameCmd(byte nScale, AccessMode mode, string scaleName, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        {
            m_ScaleName = scaleName;
        }

        public string ScaleName
        {
            get { return m_ScaleName; }
            set { m_ScaleName = value; }
        }

        public override byte[] Marshal()
        {
            // Checks the id instead of the mode, since only the id is kept.
            if (this.CommandId == 0x42)
                return base.Marshal(DropAddress);

            // Uses the fixed LENGTH of 32; a name that ArrayHelper cannot fit throws
            // MarshalException.
            return Marshal(DropAddress, ScaleName);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            string name;
            // Decodes up to LENGTH bytes of the payload, starting at offset 0, into the name.
            Util.ArrayHelper.ByteArrayTo(bArray, 0, LENGTH, out name);

            ScaleName = name;
        }

        public override object CommandValue
        {
            get { return m_ScaleName; }
        }


    }
    #endregion

    public class RS485AddressCmd : ISACCommand
    {
        /// <summary>
        /// A single fixed address with no scale offset.
        /// </summary>
        public const ushort ADDRESS = 0xA2;
        private byte m_nAddress;

        public RS485AddressCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {

        }

        /// <summary>
        /// Chains to the other constructor first, so the address and mode are set before the value.
        /// </summary>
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
            if (this.CommandId == 0x42)
                return base.Marshal(DropAddress);

            return Marshal(DropAddress, RS485Address);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads one byte from offset 0 of the payload straight into the field.
            ArrayHelper.ByteArrayTo(data, 0, out m_nAddress);
        }

        public override object CommandValue
        {
            get { return m_nAddress; }
        }
    }

    #region CellOverloadCmd Class
    /// <summary>
    /// Represents a command used to read and write the cell overload.
    /// </summary>
    public class CellOverloadCmd : ISACCommand
    {
        /// <summary>
        /// A fixed address with no scale offset.
        /// </summary>
        public const ushort ADDRESS = 0x0102;
        private float m_fOverload;

        /// <summary>
        /// Instantiates a new instance of CellOverloadCmd.
        /// </summary>
        /// <param name="mode">Access mode for command (read/write).</param>
        public CellOverloadCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {

        }

        /// <summary>
        /// Instantiates a new instance of CellOverloadCmd.
        /// </summary>
        /// <param name="overload">Value of Cell Overload</param>
        /// <param name="mode">Access mode for command (read/write).</param>
        public CellOverloadCmd(float overload, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_fOverload = overload;
        }

        /// <summary>
        /// Gets or sets the Overload.
        /// </summary>
        public float Overload
        {
            get { return m_fOverload; }
            set { m_fOverload = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == 0x42)
                return base.Marshal(DropAddress);

            return Marshal(DropAddress, Overload);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Decodes a float from offset 0 of the payload through ArrayHelper.
            ArrayHelper.ByteArrayTo(data, 0, out m_fOverload);
        }


        public override object CommandValue
        {
            get { return m_fOverload; }
        }
    }
    #endregion

    public class CalLookupMVCmd : ISACCommand
    {
        /// <summary>
        /// Base address of a block of five entries per scale.
        /// </summary>
        public const ushort ADDRESS = 0x15;
        private float m_fValue;

        /// <summary>
        /// No constructor takes a value, so CalLookupMv must be set before a write is marshalled.
        /// </summary>
        public CalLookupMVCmd(byte nScale, byte nPoint, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale, nPoint), dropAddress)
        {

        }

        public float CalLookupMv
        {
            get { return m_fValue; }
            set { m_fValue = value; }
        }

        /// <summary>
        /// Scale and point are both one-based, with five addresses per scale. For example, scale 1
        /// point 1 gives 0x15, and scale 2 point 3 gives 0x15 + 2 + 5 = 0x1C. Point 6 of scale 1
        /// gives the same address as point 1 of scale 2.
        /// </summary>
        private static ushort GetAddress(ushort nAddress, byte nScale, byte nPoint)
        {
            return (ushort)(nAddress + (nPoint - 1) + ((nScale - 1) * 5));
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == 0x42)
                return base.Marshal(DropAddress);

            return Marshal(DropAddress, CalLookupMv);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fValue);
        }

        public override object CommandValue
        {
            get { return m_fValue; }
        }
        
    }


    #region AnalogAveragingValueCmd Class
    /// <summary>
    /// Represents a command used to read and write the analog averaging value.
    /// </summary>
    public class AnalogAveragingValueCmd : ISACCommand
    {
        /// <summary>
        /// A fixed address with no scale offset.
        /// </summary>
        public const ushort ADDRESS = 0xE8;
        private byte m_nValue;

        /// <summary>
        /// Instantiates a new instance of AnalogAveragingValueCmd.
        /// </summary>
        /// <param name="mode">Access mode for command (read/write).</param>
        public AnalogAveragingValueCmd(byte analogAverage, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            // Both constructors end here; the read-only form passes 0 as the value.
            m_nValue = analogAverage;
        }

        /// <summary>
        /// Instantiates a new instance of AnalogAveragingValueCmd.
        /// </summary>
        /// <param name="mode">Access mode for command (read/write).</param>
        public AnalogAveragingValueCmd(AccessMode mode, byte dropAddress)
            : this(0, mode, dropAddress)
        {

        }

        /// <summary>
        /// Gets or sets the analog averaging value.
        /// </summary>
        public byte AnalogAveragingValue
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == 0x42)
                return base.Marshal(DropAddress);

            return Marshal(DropAddress, AnalogAveragingValue);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads one byte from offset 0 of the payload.
            ArrayHelper.ByteArrayTo(data, 0, out m_nValue);
        }

        public override object CommandValue
        {
            get { return m_nValue; }
        }


    }
    #endregion
}
