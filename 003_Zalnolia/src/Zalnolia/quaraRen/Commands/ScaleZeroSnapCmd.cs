/*
 * Reads or writes a scale's zero-snap setting as a float, at the address formed from ADDRESS and
 * the scale number. A write appends Snap after the drop address; a reply is decoded from offset 0
 * into the backing field, bypassing the setter, and CommandValue returns it boxed as a float.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for ScaleZeroSnapCmd.
	/// </summary>
	internal class ScaleZeroSnapCmd : ISACCommand
	{
		public const ushort ADDRESS = 107;

		float m_fSnap;

		#region Constructors

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public ScaleZeroSnapCmd(byte nScale, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{
		}

		/// <summary>
		/// Only this constructor sets Snap; with the read constructor it stays zero until a reply
		/// is decoded.
		/// </summary>
		public ScaleZeroSnapCmd(byte nScale, AccessMode mode, float snap, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{
			m_fSnap = snap;
		}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public float Snap
		{
			get
			{
				return m_fSnap;
			}
			set
			{
				m_fSnap = value;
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
				return Marshal(DropAddress, Snap);
			}
		}

		protected override void UnMarshal(byte[] bArray)
		{
			ArrayHelper.ByteArrayTo(bArray, 0, out m_fSnap);
		}

		public override object CommandValue
		{
			get {
				return m_fSnap;
			}
		}

		#endregion ISACCommand Members
	}
}
