namespace Zalnolia.quaraRen.Commands {
    /// <summary>
    /// Class for VDAC Fullscale Weight Command 
    /// </summary>
    public class VDACFullscaleWeightCmd : ISACCommand
    {
        /// <summary>
        /// Register Address
        /// </summary>
        public const ushort ADDRESS = 124;

        /// <summary>
        /// VDAC Weight
        /// </summary>
        private float m_fWeight = 0.0F;

        /// <summary>
        /// Initializes an instance of the <see cref="VDACFullscaleWeightCmd"/> class.
        /// </summary>
        /// <param name="weight">The weight.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public VDACFullscaleWeightCmd(float weight, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            // Stored for a write; a read fills it from the reply in UnMarshal.
            m_fWeight = weight;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="VDACFullscaleWeightCmd"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public VDACFullscaleWeightCmd(AccessMode mode, byte dropAddress)
            : this(0, mode, dropAddress)
        {
        }

        /// <summary>
        /// Gets or sets the weight.
        /// </summary>
        /// <value>The weight.</value>
        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = (float) value; }
        }

        #region Command Members

        /// <summary>
        /// Marshals this instance.
        /// </summary>
        /// <returns>data computed within this command</returns>
        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            
            return Marshal(DropAddress, Weight);
        }

        /// <summary>
        /// UnMarshals the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void UnMarshal(byte[] data)
        {
            float fWeight = 0.0F;
            Util.ArrayHelper.ByteArrayTo(data, 0, out fWeight);
            Weight = fWeight;
        }

        /// <summary>
        /// Gets the command value.
        /// </summary>
        /// <value>The command value.</value>
        public override object CommandValue
        {
            get { return m_fWeight; }
        }

        #endregion
    }
}
