using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for AlgorithmSMCmd.
	/// </summary>
	public class AlgorithmSMCmd : StateMachineCommand
	{
		/// <summary>
		/// Address used in state machine messages for each
		/// scales state machine
		/// </summary>
		public const ushort ADDRESS = 1;

		/// <summary>
		/// Function byte sent to the state machine on a write, or decoded from the reply on a read.
		/// </summary>
		byte m_nFunction;

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public AlgorithmSMCmd(byte dropAddress) 
			: base(AccessMode.READ, ADDRESS, dropAddress) { }

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public AlgorithmSMCmd(byte function, byte dropAddress) 
			: base(AccessMode.WRITE, ADDRESS, dropAddress) 
		{
			m_nFunction = function;
		}

		#region Element Access Routines for Protected and Private Data Members

		public byte Function
		{
			get
			{
				return m_nFunction;
			}
			set
			{
				m_nFunction = value;
			}
		}

		#endregion Element Access Routines for Protected and Private Data Members

		#region ISACCommand Members

		public override byte[] Marshal()
		{
			// Compared with the state machine read id, not READ, because a state machine command
			// carries the state machine command ids.
			if (CommandId == ISACProtocol.STATE_MACHINE_READING)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, Function);
			}
		}

		/// <summary>
		/// Decodes one byte from offset zero into Function.
		/// </summary>
		protected override void UnMarshal(byte[] bArray)
		{
			byte nOutput;

			ArrayHelper.ByteArrayTo(bArray, 0, out nOutput);

			Function = nOutput;
		}

		public override object CommandValue
		{
			get {
				return m_nFunction;
			}
		}

		#endregion ISACCommand Members
	}



}
