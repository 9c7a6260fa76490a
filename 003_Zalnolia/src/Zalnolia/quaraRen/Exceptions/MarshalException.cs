/*
 * An Exception subtype that carries only a message and adds no data of its own.
 */
using System;

namespace Zalnolia.quaraRen.Exceptions
{
    public class MarshalException : Exception
    {
        public MarshalException(string msg) : base(msg) { }
    }
}
