using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// The set algorithm start/stop switch
    /// </summary>
    public class AlgorithmStateSMCmd :StateMachineCommand
    {
        #region Fields
		/// <summary>
		/// State-machine register for the algorithm start/stop switch.
		/// </summary>
		public const ushort ADDRESS	= 0x0002;
        private byte m_nState;
        #endregion
        #region Methods
        /// <summary>
        /// Constructs an algorithm state write command
        /// </summary>
        /// <param name="nState">the state to write</param>
        /// <param name="dropAddress">the drop address of the board</param>
        public AlgorithmStateSMCmd(byte nState, byte dropAddress):base(AccessMode.WRITE, ADDRESS, dropAddress)
        {
            m_nState					= nState;
        }
        /// <summary>
        /// Constructs an algorithm state read command
        /// </summary>
        /// <param name="dropAddress">the drop address of the board</param>
        public AlgorithmStateSMCmd(byte dropAddress):base(AccessMode.READ, ADDRESS, dropAddress)
        {}
        /// <summary>
        /// The algorithm state
        /// </summary>
        public byte State
        {
            get { return m_nState; }
            set { m_nState = value; }
        }
        /// <summary>
        /// Returns the marshalled command
        /// </summary>
        /// <returns>the marshalled byte array</returns>
        public override byte[] Marshal()
        {
            // 0x44 is the read id from GetCommand, so reads carry no payload.
            if(CommandId == ISACProtocol.STATE_MACHINE_READING)
                return Marshal(DropAddress);
            // The state byte goes out as two 7-bit groups.
            return Marshal(DropAddress, State);
        }
        /// <summary>
        /// Un-marshal the data to this object
        /// </summary>
        /// <param name="bArray">the data to un-marshal</param>
        protected override void UnMarshal(byte[] bArray)
        {
            byte nState;
            // Bit 7 of the state depends only on whether the second byte's payload is non-zero.
            ArrayHelper.ByteArrayTo(bArray, 0, out nState);
            State						= nState;
        }
        /// <summary>
        /// Returns the command's value
        /// </summary>
        public override object CommandValue
        {
            get { return m_nState; }
        }
        #endregion
    }
}
