/*
 * Wraps a 16-bit set of process enable flags at one fixed register address. Callers build it with
 * only a mode to read, or with a flags value to write. Marshal emits the read form or appends
 * ProcessEnableFlags, and UnMarshal decodes a reply's first bytes into the property, replacing the
 * previous flags.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	internal class ProcessEnableFlagCmd : ISACCommand
	{
		public const ushort ADDRESS = 178;
		ushort m_nProcessEnableFlags;

		#region Element Access Routines for Protected and Private Data Members

		public ushort ProcessEnableFlags
		{
			get
			{
				return m_nProcessEnableFlags;
			}
			set
			{
				m_nProcessEnableFlags = value;
			}
		}

		#endregion Element Access Routines for Protected and Private Data Members

		#region Constructors

		public ProcessEnableFlagCmd(AccessMode mode, byte dropAddress) 
			: base(mode, ADDRESS, dropAddress) { }


		/// <summary>
		/// Chains to the mode-only constructor so the fixed address is set in one place before the
		/// flags are stored.
		/// </summary>
		public ProcessEnableFlagCmd(ushort nProcessEnableFlags, AccessMode mode, byte dropAddress) 
			: this(mode, dropAddress) 
		{
			m_nProcessEnableFlags = nProcessEnableFlags;
		}

		#endregion Constructors


		#region ISACCommand Members

		public override object CommandValue
		{
			get {
				return m_nProcessEnableFlags;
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
				return Marshal(DropAddress, ProcessEnableFlags);
			}
		}

		protected override void UnMarshal(byte[] data)
		{
			ushort processEnableFlags = 0;
			ArrayHelper.ByteArrayTo(data, 0, out processEnableFlags);
			this.ProcessEnableFlags = processEnableFlags;
		}

		#endregion ISACCommand Members
	}
}
