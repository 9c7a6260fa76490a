using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The query/set AD correction timer
	/// </summary>
	public class ADCorrectionTimerCmd : ISACCommand
	{
		/// <summary>
		/// Board register for the AD correction timer, counted in 20 mS units.
		/// </summary>
		public const ushort ADDRESS	= 0xA7;
		private ushort m_nCorrectionTimer;
		/// <summary>
		/// Contructs a AD Correction timer read command
		/// </summary>
		/// <param name="mode">the access mode (read or write) the command</param>
		/// <param name="dropAddress">the drop address of the board</param>
		public ADCorrectionTimerCmd(AccessMode mode, byte dropAddress):base(mode, ADDRESS, dropAddress)
		{
		}
		/// <summary>
		/// Contructs a AD Correction timer write command
		/// </summary>
		/// <param name="correctionTimer">the new correction timer</param>
		/// <param name="mode">the access mode (read or write) the command</param>
		/// <param name="dropAddress">the drop address of the board</param>
		public ADCorrectionTimerCmd(ushort correctionTimer, AccessMode mode, byte dropAddress):this(mode, dropAddress)
		{
			m_nCorrectionTimer				= correctionTimer;
		}
		/// <summary>
		/// the new correction timer
		/// </summary>
		public ushort CorrectionTimer
		{
			get { return m_nCorrectionTimer; }
			set { m_nCorrectionTimer = value; }
		}
		/// <summary>
		/// Returns this object as a marshalled array
		/// </summary>
		/// <returns>the marshalled array</returns>
		public override byte[] Marshal()
		{
			// 0x42 is compared as the ISAC read id; reads send only the drop address.
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			
			// The timer goes out as three 7-bit groups holding all 16 bits.
			return Marshal(DropAddress, CorrectionTimer);
		}
		/// <summary>
		/// Sets this object with the data passed
		/// </summary>
		/// <param name="data">the data to set from</param>
		protected override void UnMarshal(byte[] data)
		{
			// Three groups are decoded; bits above 16 are dropped.
			ArrayHelper.ByteArrayTo(data, 0, out m_nCorrectionTimer);
		}
		/// <summary>
		/// Returns the command's value in a string format
		/// </summary>
		public override object CommandValue
		{
			get { return m_nCorrectionTimer; }
		}
	}
}
