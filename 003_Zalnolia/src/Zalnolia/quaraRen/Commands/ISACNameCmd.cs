using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The set/query ISAC name command
	/// </summary>
	public class ISACNameCmd: ISACCommand
	{
		/// <summary>
		/// Board register holding the name.
		/// </summary>
		public const ushort ADDRESS		= 0x130;
	
		private string m_sName;
		/// <summary>
		/// Constructs a ISACName read command
		/// </summary>
		/// <param name="mode">the access mode</param>
		/// <param name="dropAddress">the drop address of the board</param>
		public ISACNameCmd(AccessMode mode, byte dropAddress):
		base(mode, ADDRESS, dropAddress)
		{
		}
		/// <summary>
		/// Constructs a ISACName write command
		/// </summary>
		/// <param name="name">the name to write</param>
		/// <param name="mode">the access mode</param>
		/// <param name="dropAddress">the drop address of the board</param>
		public ISACNameCmd(string name, AccessMode mode, byte dropAddress):
			this(mode, dropAddress)
		{
			m_sName						= name;
		}
		/// <summary>
		/// The ISAC's Name
		/// </summary>
		public string ISACName
		{
			get { return m_sName; }
			set { m_sName = value; }
		}
		/// <summary>
		/// Returns the marshalled command
		/// </summary>
		/// <returns>the marshalled byte array</returns>
		public override byte[] Marshal()
		{
			// 0x42 is compared as the read command id; a read sends only the drop address, without
			// data.
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			// The name is padded to 16 characters; a longer name makes the string conversion
			// return null.
			return Marshal(DropAddress, ISACName, 16);
		}
		/// <summary>
		/// Un-marshal the data to this object
		/// </summary>
		/// <param name="data">the data to un-marshal</param>
		protected override void UnMarshal(byte[] data)
		{
			// The reply is read as 16 characters, reversed and trimmed, as the board sends them.
			ArrayHelper.ByteArrayTo(data, 0, 16, out m_sName);
		}
		/// <summary>
		/// Returns the command's value in a string format
		/// </summary>
		public override object CommandValue
		{
			get { return m_sName; }
		}
	}
}
