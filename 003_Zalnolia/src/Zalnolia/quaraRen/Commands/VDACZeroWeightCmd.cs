/*
 * Wraps the command at address 122, which carries a float weight. When the command id is
 * EPROM_READ, Marshal sends only the drop address; otherwise it sends the drop address plus
 * Weight. UnMarshal decodes a float at offset 0 of the reply into the weight, which CommandValue
 * returns boxed.
 */
using AlvaRia.TMR.Device;
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Commands
{
    public class VDACZeroWeightCmd : ISACCommand
    {
        #region Comstruction
        public const ushort ADDRESS = 122;
        private float m_fWeight;
        public VDACZeroWeightCmd(float weight, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            this.m_fWeight = weight;
        }
        /// <summary>
        /// This delegates with a weight of 0, so a read command holds 0 until its reply is
        /// unmarshalled.
        /// </summary>
        public VDACZeroWeightCmd(AccessMode mode, byte dropAddress)
            : this(0, mode, dropAddress)
        {

        }        
        #endregion

        #region Public Properties
        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }
        #endregion

        #region Protected Methods
        public override byte[] Marshal()
        {
            if (CommandId == COMMAND_ID.EPROM_READ)
                return base.Marshal(DropAddress);

            return base.Marshal(DropAddress, this.Weight);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out this.m_fWeight);
        }

        /// <summary>
        /// Return the command value associated with the command
        /// </summary>
        public override object CommandValue
        {
            get
            {
                return m_fWeight;
            }
        }

        #endregion


    }
}
