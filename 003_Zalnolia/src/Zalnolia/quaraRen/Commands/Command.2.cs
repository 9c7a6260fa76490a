using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The Command class provides the necessary skeleton for 
	/// generating a command from an object and marshalling an 
	/// object from a command
	/// </summary>
	public abstract partial class Command
	{
		/// <summary>
		/// The id is set once by the constructor and is read-only afterwards.
		/// </summary>
		private byte m_sCommandId		= 0x00;
		private ushort m_nAddress		= 0x0000;
		private byte m_nDropAddress = 0x00;

		/// <summary>
		/// Constructor for Command, 
		/// sets the command and address for the constructor
		/// </summary>
		/// <param name="commandId">the command Id to set</param>
		/// <param name="address">the address to set</param>
		/// <param name="dropAddress">the drop address of the board</param>
		public Command(byte commandId, ushort address, byte dropAddress)
		{
			m_sCommandId	= commandId;
			m_nAddress						= address;
			// The drop address picks which board on the link answers.
			m_nDropAddress							= dropAddress;
		}
		/// <summary>
		/// The drop address of the board
		/// </summary>
		public byte DropAddress
		{
			get { return m_nDropAddress; }
		}


		/// <summary>
		/// The address to the command
		/// </summary>
		public ushort Address
		{
			get { return m_nAddress; }
		}


		/// <summary>
		/// The command Id
		/// </summary>
		public byte CommandId
		{
			get { return m_sCommandId; }
		}


		/// <summary>
		/// Marshals the command to IWA96 command
		/// </summary>
		/// <returns>the byte array to send or receive</returns>
		public abstract byte[] Marshal();
		/// <summary>
		/// Unmarshals the command from the IWA96 command
		/// </summary>
		/// <param name="data">the byte array to convert</param>
		protected abstract void UnMarshal(byte[] data);
		
		
		
		/// <summary>
		/// Returns the command's value
		/// </summary>
		public abstract object CommandValue { get; }
	}
}
