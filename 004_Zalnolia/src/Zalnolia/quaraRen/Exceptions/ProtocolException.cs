/*
 * Exception for protocol errors that carries a message and, optionally, a byte code; Code stays 0
 * when only a message is given.
 */
using System;

namespace Zalnolia.quaraRen.Exceptions
{
  /// <summary>
  /// Used for all the protocol problems
  /// </summary>
  class ProtocolException : Exception
  {
    public ProtocolException(byte code, string msg)
      :this(msg)
    {
      m_nCode = code;
    }

    public ProtocolException(string msg) : base(msg) { }

    public byte Code
    {
      get
      {
        return m_nCode;
      }
    }

    public byte m_nCode;
  }
}
