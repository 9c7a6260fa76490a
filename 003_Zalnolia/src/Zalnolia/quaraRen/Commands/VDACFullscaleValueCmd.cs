/*
 * Holds a 16-bit full-scale voltage at one fixed register, used both to request it and to write
 * it. The mode-only constructor chains with zero, Marshal picks the read or write form from
 * CommandId, and UnMarshal writes the reply's first bytes straight into the backing field.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for VDACFullscaleValueCmd.
	/// </summary>
	public class VDACFullscaleValueCmd : ISACCommand 
	{
		public const ushort ADDRESS = 123;

		ushort m_nVoltage;

		#region Constructors

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public VDACFullscaleValueCmd(ushort voltage, AccessMode mode, byte dropAddress) 
			: base(mode, ADDRESS, dropAddress)
		{
			m_nVoltage = voltage;
		}

		/// <summary>
		/// The zero placeholder is never sent on the read branch, since that branch passes only the
		/// drop address.
		/// </summary>
		public VDACFullscaleValueCmd(AccessMode mode, byte dropAddress) 
			: this((ushort)0, mode, dropAddress) {	}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public ushort Voltage
		{
			get
			{
				return m_nVoltage;
			}
			set
			{
				m_nVoltage = value;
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
				return Marshal(DropAddress, Voltage);
			}
		}

		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_nVoltage);
		}

		public override object CommandValue
		{
			get {
				return m_nVoltage;
			}
		}

		#endregion ISACCommand Members
	}
}
