/*
 * Reads or writes a scale's primary unit text, with the register address built from ADDRESS and
 * the scale number. Writes pack PrimaryUnit into a fixed 8-byte field after the drop address, and
 * UnMarshal reads the same 8-byte width from offset 0, so the two widths must stay equal.
 */
using System;

using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for PrimaryUnitCmd.
	/// </summary>
	public class PrimaryUnitCmd : ISACCommand 
	{
		public const ushort ADDRESS = 87;

		string m_sPrimaryUnit;

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public PrimaryUnitCmd(byte scale, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS, scale), dropAddress) { }

		/// <summary>
		/// Only this constructor sets the unit text; with the other it stays null until a reply or
		/// the setter fills it.
		/// </summary>
		public PrimaryUnitCmd(byte scale, string sPrimaryUnit, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS, scale), dropAddress)
		{
			this.m_sPrimaryUnit = sPrimaryUnit;
		}

		public string PrimaryUnit
		{
			get
			{
				return m_sPrimaryUnit;
			}
			set
			{
				m_sPrimaryUnit = value;
			}
		}
		public override byte[] Marshal()
		{
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, PrimaryUnit, 8);
			}
		}

		protected override void UnMarshal(Byte[] bArray)
		{
			string sPrimaryUnit = bArray.Length.ToString();

			ArrayHelper.ByteArrayTo(bArray, 0, 8, out sPrimaryUnit);
			PrimaryUnit = sPrimaryUnit;
		}

		public override object CommandValue 
		{
			get 
			{
				return m_sPrimaryUnit;
			}
		}

	}
}
