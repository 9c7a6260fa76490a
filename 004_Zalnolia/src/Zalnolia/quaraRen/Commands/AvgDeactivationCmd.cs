using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands 
{
	/// <summary>
	/// Each scale has its own register, derived from base 75 by GetAddress, so scale numbers map to
	/// different registers.
	/// </summary>
	public class AvgDeactivationCmd : ISACCommand
	{          
        public const ushort ADDRESS = 75;

		private float m_fValue = (float) 0;

        public AvgDeactivationCmd(byte nScale, AccessMode mode, byte dropAddress) 
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress) 
		{
		}    

        /// <summary>
        /// The scale must be passed again when writing, because the address is fixed at
        /// construction.
        /// </summary>
        public AvgDeactivationCmd(byte nScale, float val, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        {
            m_fValue = val;
        }

		/// <summary>
		/// Value
		/// </summary>
		public float Value
		{
			get { return m_fValue; }
			set { m_fValue = (float) value; }
		}

        #region Command Members

        /// <summary>
        /// Marshals this instance.
        /// </summary>
        /// <returns>data computed within this command</returns>
        public override byte[] Marshal()
        {
            // Id 66 sends only the drop address. Other ids send it plus the float value.
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }

            return Marshal(DropAddress, Value);
        }

        /// <summary>
        /// UnMarshals the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void UnMarshal(byte[] data)
        {
            // Decodes straight into the field. The setter call after it then assigns the same
            // value again.
            ArrayHelper.ByteArrayTo(data, 0, out m_fValue);
            Value = m_fValue;
        }

        /// <summary>
        /// Gets the command value.
        /// </summary>
        /// <value>The command value.</value>
        public override object CommandValue
        {
            get { return m_fValue; }
        }

        #endregion
	}
}
