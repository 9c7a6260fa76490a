/*
 * An exception type holding a message and an optional inner exception; it adds no state of its
 * own.
 */
using System;

namespace Zalnolia.quaraRen.Exceptions
{
	public class SerialPortException : Exception
	{
		public SerialPortException(string message) : base(message) {}
		public SerialPortException(string message, Exception innerException) : base(message, innerException) {}
	}
}
