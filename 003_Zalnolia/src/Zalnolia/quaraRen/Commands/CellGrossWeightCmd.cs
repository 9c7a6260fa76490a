using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The command to load the weighing units' gross weight of a cell.
    /// </summary>
	public class CellGrossWeightCmd : ISACCommand
	{
		// four bytes	BCD	      0 ... 999999999                 unit = weighing unit data

		#region Constants
		public	const ushort ADDRESS	=	253;
		#endregion

		#region Variables
		// units in digit
		private float		m_fWeight;
		#endregion

		#region Constructors
		/// <summary>
		/// Construct the command for the given cell.
		/// </summary>
		/// <param name="nCellId">The cell id.</param>
        public CellGrossWeightCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nCellId), dropAddress)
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
		/// A read sends the drop address only. A write also sends Weight, counted in digits.
		/// </summary>
		public override byte[] Marshal()
		{
			if( CommandId == Command.READ )
				return base.Marshal( DropAddress );
			else
				return base.Marshal( DropAddress, Weight );
		}
		/// <summary>
		/// The gross weight is read from the start of the reply data.
		/// </summary>
		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo( data, 0, out m_fWeight );
		}
		/// <summary>
		/// Boxed Weight, given back to generic command handling.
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
