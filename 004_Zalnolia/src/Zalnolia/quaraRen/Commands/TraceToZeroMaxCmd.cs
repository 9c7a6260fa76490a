/*
 * Wraps command 203 for one scale, with the register address derived from ADDRESS and the scale
 * number by Command.GetAddress. When CommandId equals READ_COMMAND, only the drop address goes
 * out. Otherwise the float Max follows it, and a reply is decoded from offset 0 straight into
 * m_fMax.
 */
#region Using directives
using Zalnolia.quaraRen.Util;
#endregion

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Max traces of unrequested zero-weight readings before going to virtual zero.
	/// </summary>
	internal class TraceToZeroMaxCmd : ISACCommand
	{
		public const ushort ADDRESS = 203;
		float m_fMax;

		#region Constructors

		/// <summary>
		/// Max stays 0 until a reply is unmarshalled.
		/// </summary>
		public TraceToZeroMaxCmd( byte nScale, AccessMode mode, byte dropAddress )
			: base( mode, Command.GetAddress( ADDRESS, nScale ), dropAddress ) 
		{
		}

		public TraceToZeroMaxCmd( byte nScale, AccessMode mode, float max, byte dropAddress )
			: base( mode, Command.GetAddress( ADDRESS, nScale ), dropAddress ) 
		{
			m_fMax = max;
		}

		#endregion

		#region Private and protected Properties pertaining only to JANUS

		public float Max
		{
			get{ return m_fMax; }
			set{ m_fMax = value; }
		}

		#endregion

		#region quaraRenCommand Abstract Methods

		public override byte[] Marshal()
		{
			if( CommandId == READ_COMMAND )
			{
				return Marshal( DropAddress );
			}
			else
			{
				return Marshal( DropAddress, Max );
			}
		}

		protected override void UnMarshal( byte[] bArray )
		{
			ArrayHelper.ByteArrayTo( bArray, 0, out m_fMax );
		}

		public override object CommandValue
		{
			get{ return m_fMax; }
		}

		#endregion
	}
}
