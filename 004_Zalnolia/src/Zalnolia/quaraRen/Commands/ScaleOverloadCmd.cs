using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Overload (according to table) command
	/// 32767
	/// 
	/// Write command only 
	/// 
	/// value range: 1 to 32767 (IS-362 or IS251THRD is ignore it)
	/// unit: none
	/// 
	/// this class doesn't support 'Get' operation
	/// </summary>
	public class ScaleOverloadCmd : ISACCommand
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="mode">command access mode</param>
        /// <param name="dropAddress">the address to communicate with</param>
		public ScaleOverloadCmd(AccessMode mode, byte dropAddress)
			: base(mode, ADDRESS, dropAddress)
		{
		}

		/// <summary>
		/// The value is sent only by the write form of Marshal.
		/// </summary>
		public ScaleOverloadCmd(float overload, AccessMode mode, byte dropAddress):this(mode, dropAddress)
		{
			m_fOverload = overload;
		}

        /// <summary>
        /// Overload values
        /// </summary>
        public float Overload
		{
			get{return m_fOverload;}
			set{m_fOverload=value;}
		}

        /// <summary>
        /// Establish the 'Set' and 'Get' commands
        /// </summary>
        /// <returns>the marshaled command</returns>
        public override byte[] Marshal()
		{
			// Command id 'B' builds the message from the drop address alone; any other id also
			// sends Overload.
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			else
				return Marshal(DropAddress, Overload);
		}

        /// <summary>
        /// UnMarshal a response message
        /// </summary>
        /// <param name="data">response data</param>
		protected override void UnMarshal(byte[] data)
		{
			// The reply value is read from offset 0 as a float.
			ArrayHelper.ByteArrayTo(data, 0, out m_fOverload);
		}

		/// <summary>
		/// get command value, equivalent to <see cref="Overload"/>.
		/// </summary>
		public override object CommandValue
		{
			get{return m_fOverload;}
		}

		public const ushort ADDRESS = 257;
		private float m_fOverload;
    }
}
