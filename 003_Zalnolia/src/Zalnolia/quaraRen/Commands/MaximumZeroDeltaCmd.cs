/*
 * Wraps the command at address 111, which carries one float zero-delta value for a given drop
 * address. When the command id is EPROM_READ, Marshal builds a frame with only the drop address;
 * for any other id it adds the current ZeroDelta. UnMarshal decodes a float from the start of a
 * reply and stores it, and CommandValue returns it boxed.
 */
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
    internal class MaximumZeroDeltaCmd : ISACCommand
    {
        #region Construction
        public const ushort ADDRESS = 111;

        private float m_fZeroDelta;
        public MaximumZeroDeltaCmd(AccessMode mode, byte dropAddress)
            :base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// The mode-only constructor above leaves the value at 0, so a non-read command built with
        /// it sends 0 unless ZeroDelta is set first.
        /// </summary>
        public MaximumZeroDeltaCmd(float fZeroDelta, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS,dropAddress)
        {
            this.m_fZeroDelta = fZeroDelta;
        }
        #endregion

        #region Public Properties
        public float ZeroDelta
        {
            get { return m_fZeroDelta; }
            set { m_fZeroDelta = value; }
        }
        /// <summary>
        /// Return the associated command value
        /// </summary>
        public override object CommandValue
        {
            get { return m_fZeroDelta; }
        }
        #endregion

        #region Protected Methods
        public override byte[] Marshal()
        {
            if (CommandId == COMMAND_ID.EPROM_READ)
                return base.Marshal(DropAddress);

            return base.Marshal(DropAddress, ZeroDelta);
        }

        protected override void UnMarshal(byte[] data)
        {
            float zeroDelta = 0;
            ArrayHelper.ByteArrayTo(data, 0 , out zeroDelta);
            ZeroDelta = zeroDelta;
        }
        #endregion
    }
}
