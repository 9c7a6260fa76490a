/*
 * Reads or writes a 16-bit digital variable for one output, addressed as ADDRESS combined with the
 * output number through GetAddress. A write request appends DigitalVarible after the drop address;
 * a reply is decoded from offset 0 as a ushort and stored through the same property.
 */
using System;

using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for DigitalVariableCmd.
	/// </summary>
	internal class DigitalVariableCmd : ISACCommand
	{
		public const byte ADDRESS = 133;
		ushort m_nDigitalVariable;

		#region Constructor

		/// <summary>
		/// Constructor for read requests
		/// </summary>
		public DigitalVariableCmd(byte nOutput, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nOutput), dropAddress)
		{
		}

		/// <summary>
		/// Constructor for write requests
		/// </summary>
		public DigitalVariableCmd(byte nOutput, AccessMode mode, ushort digVal, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nOutput), dropAddress)
		{
			m_nDigitalVariable = digVal;
		}
		#endregion Constructor

		#region Element Access

		public ushort DigitalVarible
		{
			get
			{
				return m_nDigitalVariable;
			}
			set
			{
				m_nDigitalVariable = value;
			}
		}
		#endregion Element Access

		public override byte[] Marshal() 
		{			
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, DigitalVarible);
			}
		}
		protected override void UnMarshal(Byte[] bArray)
		{
			ushort nDigitalVariable;

			Util.ArrayHelper.ByteArrayTo(bArray, 0, out nDigitalVariable);

			DigitalVarible = nDigitalVariable;
		}


		/// <summary>
		/// The ushort is handed back boxed, so a caller must unbox it as ushort; unboxing straight
		/// to int throws an InvalidCastException.
		/// </summary>
		public override object CommandValue 
		{
			get 
			{
				return m_nDigitalVariable;
			}
		}
	}
}
