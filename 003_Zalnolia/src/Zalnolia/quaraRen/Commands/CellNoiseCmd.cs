/*
 * Carries a float noise reading for one cell, addressed by combining ADDRESS with the cell index
 * through GetAddress. A read request sends only the drop address and a write appends CellNoise. A
 * reply is decoded from its first bytes into the same field, which CommandValue then returns
 * boxed.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for CellNoiseCmd.
	/// </summary>
	public class CellNoiseCmd : ISACCommand
	{
		public const byte ADDRESS = 207;

		float m_fCellNoise;

		#region Constructors

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public CellNoiseCmd(byte nCellId, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nCellId), dropAddress)
		{
		}

		/// <summary>
		/// Delegates to the read constructor so the cell address is computed in one place, then
		/// stores the value to be written.
		/// </summary>
		public CellNoiseCmd(byte nCellId, float fCellNoise, AccessMode mode, byte dropAddress) 
			: this(nCellId, mode, dropAddress)
		{
			m_fCellNoise = fCellNoise;
		}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public float CellNoise
		{
			get
			{
				return m_fCellNoise;
			}
			set
			{
				m_fCellNoise = value;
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
				return Marshal(DropAddress, CellNoise);
			}
		}

		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_fCellNoise);
		}

		public override object CommandValue
		{
			get {
				return m_fCellNoise;
			}
		}

		#endregion ISACCommand Members
	}
}
