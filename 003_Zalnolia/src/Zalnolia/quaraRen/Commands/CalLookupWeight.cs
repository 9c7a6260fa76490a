/*
 * Reads or writes the calibration weight of one lookup point of one scale. It turns the scale and
 * point numbers into a register address and carries the weight as a float.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// CalLookupWeight
	/// </summary>
	public class CalLookupWeight : ISACCommand
	{
		public const byte ADDRESS = 0x0029;

		private byte m_nScale;
		private byte m_nPoint;
		private float m_fWeight;

		public CalLookupWeight(byte nScale, byte nPoint, AccessMode mode,byte dropAddress)
			:base(mode, GetAddress(CalLookupWeight.ADDRESS, nScale, nPoint), dropAddress)
		{
			m_nScale = nScale;
			m_nPoint = nPoint;
		}

		public float Weight
		{
			get{return m_fWeight;}
			set{m_fWeight = value;}
		}

		/// <summary>
		/// Scales and points are 1-based, with five points per scale: scale 2, point 3 gives 0x29 +
		/// 2 + 5 = 0x30, and scale 1, point 1 gives 0x29.
		/// </summary>
		private static ushort GetAddress(byte nAddress, byte nScale, byte nPoint)
		{
			return (ushort)(nAddress + (nPoint-1) + ((nScale - 1) * 5));
		}

		public override byte[] Marshal() 
		{
			if(CommandId == READ_COMMAND)
				return Marshal(DropAddress);
			return Marshal(DropAddress, Weight);	
		}


		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_fWeight);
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
