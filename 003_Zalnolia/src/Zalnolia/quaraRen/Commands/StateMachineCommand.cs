namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// An abstract implementation of the Board's command, useful
    /// for just specifing AND marshalling and unmarshalling
    /// </summary>
    public abstract class StateMachineCommand :Command
    {
        #region Fields
        #endregion
        #region Methods
        /// <summary>
        /// Constructor to set the read or write command and the address
        /// </summary>
        /// <param name="mode">the mode (Read or Write)</param>
        /// <param name="address">the command address location</param>
        /// <param name="dropAddress">the drop address of the board</param>
        public StateMachineCommand(AccessMode mode, ushort address, byte dropAddress):base(GetCommand(mode), address, dropAddress)
        {}
        /// <summary>
        /// Determines the command to set depending on the access mode passed
        /// </summary>
        /// <param name="mode">the mode to determine command</param>
        /// <returns>the command byte to use in the command</returns>
        protected static byte GetCommand(AccessMode mode)
        {
        	// Any mode other than WRITE is treated as a read.
        	if(mode==AccessMode.WRITE)
        		return 0x43;
        	else
        		return 0x44;
        }

        #endregion
    }
}
