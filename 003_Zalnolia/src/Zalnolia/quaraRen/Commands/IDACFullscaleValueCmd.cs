/*
 * Reads or writes one 16-bit voltage at a fixed address that does not depend on scale or index. A
 * write sends Voltage after the drop address, and a read reply is decoded from offset 0 back into
 * it.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// IDACFullscaleValueCmd. This command class uses the address of
	/// 0x007F.
	/// </summary>
	public class IDACFullscaleValueCmd : ISACCommand
	{
		public const ushort ADDRESS = 0x007F;
		private ushort m_nVoltage;

		public IDACFullscaleValueCmd(ushort voltage, AccessMode mode, byte dropAddress)
			:base(mode, IDACFullscaleValueCmd.ADDRESS, dropAddress)
		{
			m_nVoltage = voltage ;
		}

		/// <summary>
		/// In the read form, the voltage starts at 0 and is filled in by UnMarshal.
		/// </summary>
		public IDACFullscaleValueCmd(AccessMode mode, byte dropAddress)
			:this(0,mode, dropAddress)
		{}

		public ushort Voltage
		{
			get{return m_nVoltage;}
			set{m_nVoltage = value;}
		}

		public override byte[] Marshal() 
		{
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			return Marshal(DropAddress, Voltage);	
		}

		protected override void UnMarshal(byte[] data) 
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_nVoltage);
		}

		public override object CommandValue
		{
			get
			{
				return m_nVoltage;
			}
		}
	}
}
