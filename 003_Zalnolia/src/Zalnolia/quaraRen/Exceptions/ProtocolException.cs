/*
 * An exception that carries a one-byte code with its message; the message-only constructor leaves
 * Code at 0.
 */
using System;

namespace Zalnolia.quaraRen.Exceptions
{
    class ProtocolException : Exception
    {
        public byte m_nCode = 0;
        public ProtocolException(byte code, string msg)
            : this(msg)
        {
            m_nCode = code;
        }
        public ProtocolException(string msg) : base(msg) { }

        public byte Code
        {
            get { return m_nCode; }
        }
    }
}
