using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// An abstract implementation of the ISAC command, useful
    /// for just specifing AND marshalling and unmarshalling
    /// </summary>
    public abstract partial class ISACCommand :Command
    {
        #region Fields
        #endregion
        #region Methods
        /// <summary>
        /// Constructor to set the read or write command and the address
        /// </summary>
        /// <param name="mode">the mode (Read or Write)</param>
        /// <param name="address">the command address location</param>
        /// <param name="dropAddress">the drop address of the ISAC board</param>
        public ISACCommand(AccessMode mode, ushort address, byte dropAddress):base(GetCommand(mode), address, dropAddress)
        {}

        #endregion
    }
}
