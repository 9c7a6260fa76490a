/*
 * Reads the gross weight of one scale as a float, at an address derived from 61 and the scale
 * number. For any command other than a read, Marshal also sends the current Weight.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
	internal class WeightGrossCmd : ISACCommand
	{
		public const byte ADDRESS = 61;

		private byte m_nScale;
		private float m_fWeight;

		public WeightGrossCmd(byte nScale,AccessMode mode, byte dropAddress ):base(mode, Command.GetAddress(WeightGrossCmd.ADDRESS, nScale), dropAddress)
		{
			m_nScale = nScale;
		}

		public float Weight
		{
			get{return m_fWeight;}
			set{m_fWeight = value;}
		}

		public override byte[] Marshal() 
		{
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
			return Marshal(DropAddress, Weight);	
		}

		protected override void UnMarshal(byte[] data)
		{
			// The reply is decoded from offset 0 into a local and stored through the Weight
			// property.
			float val = 0;
			ArrayHelper.ByteArrayTo(data, 0, out val);
			Weight = val;
		}
		
		public override object CommandValue
		{
			get
			{
				return m_fWeight;
			}
		}
	}
}
