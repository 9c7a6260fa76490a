/*
 * Reads or writes a scale's zero-center value as a float, at the address formed from ADDRESS and
 * the scale number. Marshal sends the drop address alone when CommandId is the read command and
 * appends Center otherwise; UnMarshal decodes the reply from offset 0 directly into the backing
 * field.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for ScaleZeroCenter.
	/// </summary>
	internal class ScaleZeroCenterCmd : ISACCommand
	{
		public const ushort ADDRESS = 199;

		float m_fCenter;

		#region Constructors

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public ScaleZeroCenterCmd(byte nScale, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{
		}

		/// <summary>
		/// The value sits between mode and drop address, so a call with a float in third position
		/// selects this constructor, which stores the center to be written.
		/// </summary>
		public ScaleZeroCenterCmd(byte nScale, AccessMode mode, float center, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{
			m_fCenter = center;
		}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public float Center
		{
			get
			{
				return m_fCenter;
			}
			set
			{
				m_fCenter = value;
			}
		}

		#endregion Element Access Routines for Protected and Private Data Members

		#region ISACCommand Members

		public override byte[] Marshal()
		{
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, Center);
			}
		}

		protected override void UnMarshal(byte[] bArray)
		{
			ArrayHelper.ByteArrayTo(bArray, 0, out m_fCenter);
		}

		public override object CommandValue
		{
			get {
				return m_fCenter;
			}
		}

		#endregion ISACCommand Members
	}
}
