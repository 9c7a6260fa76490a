using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands {
    /// <summary>
    /// MaxFullScaleDeltaCmd Command
    /// </summary>
    class MaxFullScaleDeltaCmd : ISACCommand
    {
        /// <summary>
        /// Delta Change Register Address
        /// </summary>
        public const ushort ADDRESS = 70;

        /// <summary>
        /// Margin of  Full Scale Delta 
        /// </summary>
        private float m_fFullScaleDelta = (float)0;

        /// <summary>
        /// Initializes an instance of the <see cref="MaxFullScaleDeltaCmd"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public MaxFullScaleDeltaCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="MaxFullScaleDeltaCmd"/> class.
        /// </summary>
        /// <param name="fFullScaleDelta">The f full scale delta.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public MaxFullScaleDeltaCmd(float fFullScaleDelta, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            // Sets the field directly. A value passed to the mode-only constructor stays at 0
            // until UnMarshal or the setter changes it.
            m_fFullScaleDelta = fFullScaleDelta;
        }

        /// <summary>
        /// Gets or sets the delta value for Max Full Scale.
        /// </summary>
        /// <value>The full scale delta.</value>
        public float FullScaleDelta
        {
            get { return m_fFullScaleDelta; }
            set { m_fFullScaleDelta = (float)value; }
        }

        #region Command Members

        /// <summary>
        /// Gets the command value.
        /// </summary>
        /// <value>The command value.</value>
        public override object CommandValue
        {
            get { return m_fFullScaleDelta; }
        }

        /// <summary>
        /// Marshals this instance.
        /// </summary>
        /// <returns>data computed within this command</returns>
        public override byte[] Marshal()
        {
            // Id 66 leaves out the delta and sends just the drop address. Other ids include it as
            // a float after the address.
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }

            return Marshal(DropAddress, FullScaleDelta);
        }

        /// <summary>
        /// UnMarshals the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void UnMarshal(byte[] data)
        {
            // A float is decoded from offset 0. The reply must hold at least a float's worth of
            // bytes there.
            float fDelta = 0;
            ArrayHelper.ByteArrayTo(data, 0, out fDelta);
            FullScaleDelta = fDelta;
        }

        #endregion
    }
}
