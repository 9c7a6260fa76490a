/*
 * Reads or writes one float state machine value, addressed by index from base address 3. The write
 * constructor stores the value to send, and the read constructor leaves it at zero until a reply
 * is unmarshalled into it.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// AlgorithmValueCmd.
	/// </summary>
	public class AlgorithmValueSMCmd : StateMachineCommand
	{		
		private const ushort ADDRESS = 3;
		private float m_fValue;

		public AlgorithmValueSMCmd(byte index, float val, byte dropAddress)
			:base(AccessMode.WRITE , Command.GetAddress(AlgorithmValueSMCmd.ADDRESS, index), dropAddress)
		{
			m_fValue = val;
		}

		public AlgorithmValueSMCmd(byte index, byte dropAddress)
			:base(AccessMode.READ , Command.GetAddress(AlgorithmValueSMCmd.ADDRESS, index), dropAddress)
		{}

		public float Value
		{
			get{return m_fValue;}
			set{m_fValue = value;}
		}

		public override byte[] Marshal()
		{
			// A read request carries only the drop address, while any other command id also sends
			// the current Value.
			if(CommandId == Protocol.ISACProtocol.STATE_MACHINE_READING)
				return Marshal(DropAddress);
			
			return Marshal(DropAddress, Value);
		}

		protected override void UnMarshal(byte[] bArray)
		{
			float val;
			ArrayHelper.ByteArrayTo(bArray, 0, out val);
			Value = val;
		}

		public override object CommandValue
		{
			get
			{
				return m_fValue;
			}
		}
	}
}
