/*
 * Reads or writes a one-byte flag at fixed address 238, with no cell or scale part in the address.
 * For a read, Marshal sends only the drop address. Otherwise it sends the drop address plus the
 * flag byte. UnMarshal takes the byte at offset 0 of the reply into IsFirstCall. CommandValue
 * returns that same field boxed as a byte.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class IsTheFirstCallCmd : ISACCommand
    {
        #region Constant

        /// <summary>
        /// Passed to the base as is, unlike commands that combine their address with an index.
        /// </summary>
        public const UInt16 ADDRESS = 238;

        #endregion

        #region Attribute

        byte m_nIsFirstCall;

        #endregion

        #region Constructor

        public IsTheFirstCallCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress) { }
        public IsTheFirstCallCmd(byte nFirstCall, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_nIsFirstCall = nFirstCall;
        }

        #endregion

        #region Attribute Operations

        public override object CommandValue
        {
            get { return m_nIsFirstCall; }
        }

        public byte IsFirstCall
        {
            get { return m_nIsFirstCall; }
            set { m_nIsFirstCall = value; }
        }
        #endregion

        #region Operation

        #region Marshal/UnMarshal

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            return Marshal(DropAddress, IsFirstCall);
        }

        protected override void UnMarshal(byte[] data)
        {
            byte value = 0;
            ArrayHelper.ByteArrayTo(data, 0, out value);
            // Goes through the property, which writes the same field CommandValue reads.
            IsFirstCall = value;
        }
        #endregion

        #endregion
    }
}
