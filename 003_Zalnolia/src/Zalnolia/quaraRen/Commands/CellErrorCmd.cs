/*
 * Wraps one byte load-cell value for a fixed register address, so the same object serves both read
 * requests and writes. Marshal picks the short read form or the write form carrying LoadCell, and
 * UnMarshal fills the value back in from a reply's data.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for CellErrorCmd.
	/// </summary>
	internal class CellErrorCmd : ISACCommand
	{
		public const ushort ADDRESS = 275;

		byte m_bLoadCell;


		#region Constructors

		public CellErrorCmd(AccessMode mode, byte dropAddress) 
			: base(mode, ADDRESS, dropAddress)
		{
		}
		
		/// <summary>
		/// Chains to the two-argument constructor first, so the mode and address are set before the
		/// load-cell byte is stored.
		/// </summary>
		public CellErrorCmd(byte bLoadCell, AccessMode mode, byte dropAddress) : this(mode, dropAddress)
		{
			this.m_bLoadCell = bLoadCell;
		}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public byte LoadCell
		{
			get
			{
				return m_bLoadCell;
			}
			set
			{
				m_bLoadCell = value;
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
				return Marshal(DropAddress, LoadCell);
			}
		}

		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_bLoadCell);
		}

		public override object CommandValue
		{
			get {
				return m_bLoadCell;
			}
		}

		#endregion ISACCommand Members
	}
}
