using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// The command to handle the second decimal position of a scale.
	/// </summary>
	public class SecondDecimalPosCmd : ISACCommand
	{
		//one byte	BCD	000 - 999 ; units = NUMBER of weighing resolution ("nounit")

		#region Constants
		public	const	byte	ADDRESS	=	154;
		#endregion

		#region Variables
		/// <summary>
		/// The decimal position is kept as a float, even though the register comment describes one
		/// BCD byte.
		/// </summary>
		private float	m_fSecondDecimalPos;
		#endregion

		#region Constructors
		/// <summary>
		/// Construct the ISAC command based on the given scale.
		/// </summary>
		/// <param name="scale">The given scale</param>
		/// <param name="mode">The given access mode</param>
		/// <param name="dropAddress">The device's drop address</param>
		public SecondDecimalPosCmd( byte scale, AccessMode mode, byte dropAddress )
			: base( mode, GetAddress( ADDRESS, scale ), dropAddress )
		{
		}
		#endregion

		#region Properties
		public	float SecondDecimalPos
		{
			get{ return m_fSecondDecimalPos; }
			set{ m_fSecondDecimalPos = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A read sends only the drop address. A write also carries the current SecondDecimalPos
		/// value.
		/// </summary>
		public override byte[] Marshal()
		{
			if( CommandId == Command.READ )
				return base.Marshal( DropAddress );
			else
				return base.Marshal( DropAddress, SecondDecimalPos  );
		}
		/// <summary>
		/// The value is read from the start of the reply data.
		/// </summary>
		protected override void UnMarshal(byte[] data)
		{
			ArrayHelper.ByteArrayTo(data, 0, out m_fSecondDecimalPos );
		}
		public override object CommandValue
		{
			get
			{
				return SecondDecimalPos;
			}
		}
		#endregion
	}
}
