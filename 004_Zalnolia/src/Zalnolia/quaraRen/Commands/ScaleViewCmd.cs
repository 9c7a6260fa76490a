namespace Zalnolia.quaraRen.Commands {
    /// <summary>
    /// Command class for Scale View
    /// </summary>
    public class ScaleViewCmd : ISACCommand
    {
        /// <summary>
        /// Register Address of Scale View
        /// </summary>
        public const ushort ADDRESS = 305;

        /// <summary>
        /// View of scale
        /// </summary>
        private byte m_nView;

        /// <summary>
        /// Initializes an instance of the <see cref="ScaleViewCmd"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public ScaleViewCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="ScaleViewCmd"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="dropAddress">The drop address.</param>
        public ScaleViewCmd(byte view, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            // Goes through the property; the mode-only constructor leaves the view at 0.
            View = view;        
        }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        public byte View
        {
            get { return m_nView; }
            set { m_nView = value; }
        }

        #region Command Members

        /// <summary>
        /// Gets the command value.
        /// </summary>
        /// <value>The command value.</value>
        public override object CommandValue
        {
            get { return m_nView; }
        }

        /// <summary>
        /// Marshals this instance.
        /// </summary>
        /// <returns>data computed within this command</returns>
        public override byte[] Marshal()
        {
            // Id 66 sends only the drop address. Other ids send the drop address followed by the
            // view byte.
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }

            return Marshal(DropAddress, View);
        }

        /// <summary>
        /// UnMarshals the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void UnMarshal(byte[] data)
        {
            // Only the byte at offset 0 of the reply is used. Any extra bytes are ignored.
            byte view = 0;
            Util.ArrayHelper.ByteArrayTo(data, 0, out view);
            View = view;
        }

        #endregion
    }
}
