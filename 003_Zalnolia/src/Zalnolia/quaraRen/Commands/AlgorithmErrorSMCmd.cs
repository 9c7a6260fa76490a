/*
 * A StateMachineCommand at address 7 for a given drop address that carries a one-byte error code.
 * The two-argument constructor builds a write, which marshals the drop address followed by the
 * code. The one-argument constructor builds a read, which marshals only the drop address.
 * UnMarshal fills the code from offset 0 of the reply, and CommandValue returns it.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class AlgorithmErrorSMCmd : StateMachineCommand
    {
        private const ushort ADDRESS = 7;

        private byte m_nCode;

        /// <summary>
        /// True only after the read constructor; Marshal checks this flag rather than the access
        /// mode to choose the payload.
        /// </summary>
        private bool m_bRead;

        public AlgorithmErrorSMCmd( byte code, byte dropAddress )
            : base( AccessMode.WRITE, ADDRESS, dropAddress )
        {
            m_nCode = code;
        }

        public AlgorithmErrorSMCmd( byte dropAddress )
            : base( AccessMode.READ, ADDRESS, dropAddress)
        {
            m_bRead = true;
        }

        public byte ErrorCode
        {
            get { return m_nCode; }
            set { m_nCode = value; }
        }

        public override byte[] Marshal()
        {
            if ( m_bRead )
            {
                return Marshal( DropAddress );
            }
            else
            {
                return Marshal( DropAddress, ErrorCode );
            }
        }

        protected override void UnMarshal( byte[] bArray )
        {
            ArrayHelper.ByteArrayTo( bArray, 0, out m_nCode );
        }

        public override Object CommandValue
        {
            get { return m_nCode; }
        }
    }
}
