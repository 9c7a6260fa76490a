using System;

namespace Zalnolia.quaraRen.Exceptions
{
	/// <summary>
	/// Raised when a command message cannot be built or read.
	/// </summary>
	public class MarshalException : Exception
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="msg">the exception information</param>
        public MarshalException(string msg):base(msg)
		{
		}
    
    }
}
