using System;
using Zalnolia.quaraRen.Util;
#pragma warning disable 0169

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Command class that provides access to the ISAC's sub version.
	/// </summary>
	public class SoftwareSubVersionCmd : ISACCommand
	{
		public const ushort ADDRESS = 114;
		byte m_nVersion;

		/// <summary>
		/// Constructor reads from the unit.
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="dropAddress"></param>
		public SoftwareSubVersionCmd( AccessMode mode, byte dropAddress ) 
			: base( mode, ADDRESS, dropAddress ) { }

		/// <summary>
		/// Constructor writes to the ISAC.
		/// </summary>
		/// <param name="version">An 8-bit revision of the software.</param>
		/// <param name="mode">The access mode of the command.</param>
		public SoftwareSubVersionCmd( byte version, AccessMode mode, byte dropAddress ) 
			: this( mode, dropAddress )
		{
			// Address and mode come from the chained read constructor. This one only adds the
			// version to send.
			m_nVersion = version;
		}

		/// <summary>
		/// An 8 bit software sub-version
		/// </summary>
		public byte Version
		{
			get{ return m_nVersion; }
			set{ m_nVersion = value; }
		}

		/// <summary>
		/// Returns the raw byte array responsible by
		/// marshelling the command data.
		/// </summary>
		/// <returns>Bytes marshalled.</returns>
		public override byte[] Marshal()
		{
			// For CommandId 66 only the drop address is sent. Otherwise the single version byte
			// follows.
			if( CommandId == READ_COMMAND )
			{
				return Marshal( DropAddress );
			}
			else
			{
				return Marshal( DropAddress, Version );
			}
		}

		/// <summary>
		/// Unmarshalls the response of the command.
		/// </summary>
		/// <param name="data"></param>
		protected override void UnMarshal( byte[] data )
		{
			// Only the byte at offset 0 is taken from the response.
			ArrayHelper.ByteArrayTo( data, 0, out m_nVersion );
		}

		/// <summary>
		/// Boxed byte: unboxing it as int throws InvalidCastException, so cast to byte first.
		/// </summary>
		public override object CommandValue
		{
			get{ return m_nVersion; }
		}
	}
}
