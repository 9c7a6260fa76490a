/*
 * A negative-answer command built with the command byte 0x04 and address 0. It carries one code
 * byte, which UnMarshal reads from the first byte of the data and CommandValue returns.
 */
using System;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Protocol;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Defines the Negative answer command
	/// </summary>
	internal class NAKCmd : Command
	{
		#region Constants
		public const byte	COMMAND = 0x04;
		#endregion

		#region Variables
		private byte		m_nCode;
		#endregion

		#region Contructors
		/// <summary>
		///  The default constructor
		/// </summary>
		public NAKCmd( byte dropAddress )
			: base( NAKCmd.COMMAND, 0, dropAddress )
		{
		}
		#endregion

		#region Static methods
		public static string GetDesciption( byte code )
		{
			// Returns the same text for every code.
			return "NAK";
		}

		/// <summary>
		/// Splits the packet with ISACProtocol.Parse, then returns the same fixed text as the code
		/// overload.
		/// </summary>
		public static string GetDesciption( byte[] bPacket )
		{
			byte bDropAddress;
			byte bCmdID;
			ushort usAddress;
			byte[] bData;

			ISACProtocol.Parse( bPacket, out bDropAddress, out bCmdID, out usAddress, out bData );

			return "NAK";
		}
		#endregion

		#region Methods
		/// <summary>
		/// The negative answer code byte.
		/// 
		/// Access	R/O
		/// Range	0 ... 255 (decimal)
		/// </summary>
		public byte Code
		{
			get{ return m_nCode; }
			set{ m_nCode = value; }
		}

		public override byte[] Marshal()
		{
			// For command id 68 only the drop address is marshalled; any other id also sends the
			// Code byte.
			if( CommandId == 68 )
				return base.Marshal( DropAddress );
			else
				return base.Marshal( DropAddress, Code );
		}
		protected override void UnMarshal(byte[] bArray)
		{
			ArrayHelper.ByteArrayTo( bArray, 0, out m_nCode );
		}
		public override object CommandValue
		{
			get
			{
				return Code;
			}
		}
		#endregion
	}
}
