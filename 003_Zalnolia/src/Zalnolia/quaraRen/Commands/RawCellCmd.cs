/*
 * Reads the raw float cell value of one scale, addressed as ADDRESS combined with the scale
 * number, and decodes a reply from offset 0 straight into the field. Its one constructor takes no
 * value, so a write sends whatever RawCell holds, zero unless the setter changed it.
 */
using System;

using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for RawCellCmd.
	/// </summary>
	internal class RawCellCmd : ISACCommand
	{
		public const ushort ADDRESS = 169;

		float m_fRawCell;

		#region Constructor

		/// <summary>
		/// Constructor for read requests
		/// </summary>
		public RawCellCmd(byte nScale, AccessMode mode, byte dropAddress) : base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{			

		}

		#endregion Constructor

		#region Element Access

		public float RawCell
		{
			get
			{
				return m_fRawCell;
			}
			set
			{
				m_fRawCell = value;
			}
		}
		#endregion Element Access

		public override byte[] Marshal() 
		{			
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, RawCell);
			}
		}
		protected override void UnMarshal(Byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_fRawCell);
		}


		public override object CommandValue 
		{
			get 
			{
				return m_fRawCell;
			}
		}
	}
}
