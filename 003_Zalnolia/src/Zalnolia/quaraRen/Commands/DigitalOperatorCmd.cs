/*
 * Reads or writes the one-byte operator setting of a digital output, whose register address is
 * ADDRESS combined with the output number. Marshal sends just the drop address when CommandId is
 * the read command and otherwise appends DigitalOperator; UnMarshal decodes the first byte of a
 * reply into that property.
 */
using System;

using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for DigitalOperatorCmd.
	/// </summary>
	internal class DigitalOperatorCmd : ISACCommand
	{
		public const byte ADDRESS = 136;
		byte m_nDigitalOperator;

		#region Constructor

		/// <summary>
		/// Constructor for read requests
		/// </summary>
		public DigitalOperatorCmd(byte nOutput, AccessMode mode, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nOutput), dropAddress)
		{
		}

		/// <summary>
		/// Constructor for write requests
		/// </summary>
		public DigitalOperatorCmd(byte nOutput, AccessMode mode, byte digOp, byte dropAddress) 
			: base(mode, GetAddress(ADDRESS,nOutput), dropAddress)
		{
			// Only this constructor sets the operator; the other leaves it at zero until UnMarshal
			// or the setter fills it.
			m_nDigitalOperator = digOp;
		}
		#endregion Constructor

		#region Element Access

		public byte DigitalOperator
		{
			get
			{
				return m_nDigitalOperator;
			}
			set
			{
				m_nDigitalOperator = value;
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
				return Marshal(DropAddress, DigitalOperator);
			}
		}
		protected override void UnMarshal(Byte[] bArray)
		{
			byte nDigitalOperator;

			Util.ArrayHelper.ByteArrayTo(bArray, 0, out nDigitalOperator);

			DigitalOperator = nDigitalOperator;
		}


		public override object CommandValue 
		{
			get 
			{
				return m_nDigitalOperator;
			}
		}
	}
}
