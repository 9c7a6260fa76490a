/*
 * Wraps command 111 for the device at the given drop address and carries one float zero delta.
 * When CommandId equals READ_COMMAND, only the drop address is marshalled. Otherwise the float
 * follows the address, and a reply is decoded back into ZeroDelta.
 */
#region Using directives
using System;
using Zalnolia.quaraRen.Util;
#endregion

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Object for the ISAC Command 111.
	/// </summary>
	internal class MaximumZeroDeltaCmd : ISACCommand
	{
		public const ushort ADDRESS = 111;
		float m_fZeroDelta;

		#region Constructors

		public MaximumZeroDeltaCmd( AccessMode mode, byte dropAddress )
			: base( mode, ADDRESS, dropAddress ) 
		{
		}

		public MaximumZeroDeltaCmd( float fZeroDelta, AccessMode mode, byte dropAddress )
			: base( mode, ADDRESS, dropAddress ) 
		{
			m_fZeroDelta = fZeroDelta;
		}

		#endregion

		#region Private and protected Properties

		public float ZeroDelta
		{
			get{ return m_fZeroDelta; }
			set{ m_fZeroDelta = value; }
		}

		#endregion

		#region quaraRenCommand Abstract Methods

		public override object CommandValue
		{
			get{ return m_fZeroDelta; }
		}
		public override byte[] Marshal()
		{
			if( CommandId == READ_COMMAND )
			{
				return Marshal( DropAddress );
			}
			else
			{
				return Marshal( DropAddress, ZeroDelta );
			}
		}

		protected override void UnMarshal( byte[] data )
		{
			float fZeroDelta = 0;
			// Reads the float at offset 0 of the reply; the initial 0 only satisfies definite
			// assignment, since an out argument is always overwritten.
			ArrayHelper.ByteArrayTo( data, 0, out fZeroDelta );
			ZeroDelta = fZeroDelta;
		}

		#endregion
	}
}
