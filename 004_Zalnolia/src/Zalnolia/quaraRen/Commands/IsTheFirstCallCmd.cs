/*
 * Reads or writes a single byte flag at address 0xEE of the device with the given drop address. A
 * read sends only the drop address, and UnMarshal stores the first returned byte in IsFirstCall; a
 * write sends the drop address followed by the stored byte.
 */
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Used for reading the first time the device has been on use
	/// </summary>
	class IsTheFirstCallCmd : ISACCommand
	{
		public const ushort ADDRESS = 0xEE;

		public IsTheFirstCallCmd(AccessMode mode, byte dropAddress)
			: base(mode, (byte)(ADDRESS), dropAddress)
		{
			this.m_mode = mode;
		}

		public IsTheFirstCallCmd(byte nFirstCall, AccessMode mode, byte dropAddress)
			: this(mode, dropAddress)
		{
			this.m_nIsFirstCall = nFirstCall;
		}

		public override object CommandValue
		{
			get { return this.m_nIsFirstCall; }
		}

		public byte IsFirstCall
		{
			get
			{
				return this.m_nIsFirstCall;
			}
			set
			{
				this.m_nIsFirstCall = value;
			}
		}

		public override byte[] Marshal()
		{
			if (this.m_mode == AccessMode.READ)
				return Marshal(DropAddress);

			return Marshal(DropAddress, IsFirstCall);
		}

		protected override void UnMarshal(byte[] data)
		{
			byte nVal = 0;
			ArrayHelper.ByteArrayTo(data, 0, out nVal);
			this.IsFirstCall = nVal;
		}

		byte m_nIsFirstCall;
		AccessMode m_mode;
	}
}
