using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The command to handle the idac zero weight.
	/// </summary>
	public class IDACZeroWeightCmd : ISACCommand
	{
		// four bytes	BCD	      0 ... 999999999                 unit = weighing unit data

		#region Constants
		public	const ushort ADDRESS	=	126;
		#endregion

		#region Variables
		// units in digit
		private float		m_fWeight;
		#endregion

		#region Constructors
		/// <summary>
		/// Construct the command with the weighing unit.
		/// </summary>
		/// <param name="weight">The weighing unit.</param>
		public IDACZeroWeightCmd( float weight, AccessMode mode, byte dropAddress )
			: base( mode, ADDRESS, dropAddress )
		{
			// The weight is counted in weighing digits, not in a mass unit. The two-argument
			// constructor starts it at 0.
			m_fWeight = weight;
		}

		public IDACZeroWeightCmd( AccessMode mode, byte dropAddress )
			: this( 0, mode, dropAddress )
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Weighing weigth in digit format.
		/// </summary>
		public float	Weight
		{
			get{ return m_fWeight; }
			set{ m_fWeight = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A read sends the drop address only. A write also sends Weight.
		/// </summary>
		public override byte[] Marshal()
		{
			if( CommandId == Command.READ )
				return base.Marshal( DropAddress );
			else
				return base.Marshal( DropAddress, Weight );
		}
		protected override void UnMarshal(byte[] data)
		{
			// Overwrites Weight with the value read from the start of the reply.
			ArrayHelper.ByteArrayTo( data, 0, out m_fWeight );
		}
		/// <summary>
		/// Boxed Weight, so callers can treat all commands the same way.
		/// </summary>
		public override object CommandValue
		{
			get
			{
				return Weight;
			}
		}
		#endregion
	}


}
