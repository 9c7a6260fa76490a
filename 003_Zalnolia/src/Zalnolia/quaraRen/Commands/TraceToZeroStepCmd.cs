/*
 * Reads or writes a scale's trace-to-zero step as a float, at the address formed from ADDRESS and
 * the scale number. The write constructor stores the step that Marshal appends after the drop
 * address, and UnMarshal decodes a reply from offset 0 straight into that same field.
 */
using System;

using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for TraceToZeroStepCmd.
	/// </summary>
	internal class TraceToZeroStepCmd : ISACCommand
	{
		public const ushort ADDRESS = 158;

		float m_fStep;

		#region Constructors

		public TraceToZeroStepCmd(byte nScale, AccessMode mode, byte dropAddress) : base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{			

		}


		public TraceToZeroStepCmd(byte nScale, AccessMode mode, float step, byte dropAddress) : base(mode, GetAddress(ADDRESS,nScale), dropAddress)
		{
			m_fStep = step;
		}

		#endregion Constructors

		#region Other Element Access

		public float Step
		{
			get
			{
				return m_fStep;
			}
			set
			{
				m_fStep = value;
			}
		}

		#endregion Other Element Access

		public override byte[] Marshal() 
		{			
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, Step);
			}
		}

		protected override void UnMarshal(Byte[] bArray)
		{
			ArrayHelper.ByteArrayTo(bArray, 0, out m_fStep);
		}


		/// <summary>
		/// Boxed as float, so callers unboxing CommandValue must use float.
		/// </summary>
		public override object CommandValue 
		{
			get 
			{
				return m_fStep;
			}
		}

	}
}
