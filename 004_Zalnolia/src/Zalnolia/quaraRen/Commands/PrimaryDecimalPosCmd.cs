using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;


namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Primary decimal position command
    ///  
    /// Write command only 
    /// 
    /// value range: 0.0 or 1.0
    /// unit: none
    /// 
    /// this class doesn't support 'Get' operation
    /// </summary>
    public class PrimaryDecimalPosCmd : ISACCommand
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="scale">scale port</param>
        /// <param name="mode">command access mode</param>
        /// <param name="dropAddress">the address to communicate with</param>
        public PrimaryDecimalPosCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        {
        }

        /// <summary>
        /// Sets the decimal position to send in a write command.
        /// </summary>
        public PrimaryDecimalPosCmd(byte scale, float pos, AccessMode mode, byte dropAddress)
            : this(scale, mode, dropAddress)
        {
            this.m_fPrimaryDecimalPos = pos;
        }

        /// <summary>
        /// PrimaryDecimalPos
        /// </summary>
        public float PrimaryDecimalPos
        {
            get { return m_fPrimaryDecimalPos; }
            set { m_fPrimaryDecimalPos = value; }
        }

        /// <summary>
        /// Establish the 'Set' and 'Get' commands
        /// </summary>
        /// <returns>the marshaled command</returns>
        public override byte[] Marshal()
        {
            // Command id 'B' marshals only the drop address; otherwise PrimaryDecimalPos is
            // appended as the value.
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            else
                return Marshal(DropAddress, PrimaryDecimalPos);
        }

        /// <summary>
        /// UnMarshal a response message
        /// </summary>
        /// <param name="data">response data</param>
        protected override void UnMarshal(byte[] data)
        {
            // Reads the float reply from offset 0 of the response data.
            ArrayHelper.ByteArrayTo(data, 0, out m_fPrimaryDecimalPos);
        }

        /// <summary>
        /// get command value, equivalent to <see cref="PrimaryDecimalPos"/>.
        /// </summary>
        public override object CommandValue
        {
            get { return m_fPrimaryDecimalPos; }
        }

        public const byte ADDRESS = (byte)'O';
        private float m_fPrimaryDecimalPos;
    }
}
