/*
 * Wraps command 122 and carries one float weight; the address-only constructor chains with weight
 * 0. When CommandId equals READ_COMMAND, only the drop address is marshalled, otherwise the weight
 * follows it. UnMarshal reads the float at offset 0 of a reply into m_fWeight, which CommandValue
 * returns boxed.
 */
#region Using directives


using Zalnolia.quaraRen.Util;

#endregion

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Degree to which your scales virtual zero and normal zero can be apart.
	/// </summary>
	public class VDACZeroWeightCmd : ISACCommand
	{
		public const ushort ADDRESS = 122;
		float m_fWeight;

		#region Constructors pertaining only to JANUS

		public VDACZeroWeightCmd( float weight, AccessMode mode, byte dropAddress )
			: base( mode, ADDRESS, dropAddress ) 
		{
			m_fWeight = weight;
		}

		public VDACZeroWeightCmd( AccessMode mode, byte dropAddress )
			: this( 0, mode, dropAddress )
		{
		}

		#endregion

		#region Private and protected Properties pertaining only to JANUS

		public float Weight
		{
			get{ return m_fWeight; }
			set{ m_fWeight = value; }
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
				return Marshal( DropAddress, Weight );
			}
		}

		protected override void UnMarshal( byte[] data )
		{
			ArrayHelper.ByteArrayTo( data, 0, out m_fWeight );
		}

		public override object CommandValue
		{
			get{ return m_fWeight; }
		}
		#endregion
	}
}
