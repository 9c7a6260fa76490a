/*
 * Reads or writes one float normalization value, with the address derived from 0x00F5 and the
 * scale number passed in. The value is sent after the drop address on a write and decoded from
 * offset 0 of a read reply.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// NormalizationValCmd. This command class uses the address of
	/// 0x00F5.
	/// </summary>
	public class NormalizationValCmd : ISACCommand
	{
		public const ushort ADDRESS = 0x00F5;
		private float m_fValue;

		public NormalizationValCmd(byte nScale, AccessMode mode, byte dropAddress)
			:base(mode, Command.GetAddress(NormalizationValCmd.ADDRESS, nScale), dropAddress)
		{}
		/// <summary>
		/// Chains to the other constructor for the address, then sets the value that Marshal sends.
		/// </summary>
		public NormalizationValCmd(byte nScale, float value, AccessMode mode, byte dropAddress)
			:this(nScale, mode, dropAddress)
		{
			m_fValue = value;
		}

		public float Value
		{
			get{return m_fValue;}
			set{m_fValue = value;}
		}

		public override byte[] Marshal() 
		{
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			return Marshal(DropAddress, Value);	
		}

		protected override void UnMarshal(byte[] data) 
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_fValue);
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
