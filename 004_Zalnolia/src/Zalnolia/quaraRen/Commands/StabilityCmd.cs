/*
 * Carries the float stability value of register 83 for one scale, with the address built by
 * Command.GetAddress from the base address and the scale number. When CommandId equals
 * READ_COMMAND, Marshal sends only the drop address; otherwise it appends Stability. UnMarshal
 * reads the float at offset 0 of the reply, and CommandValue returns it boxed.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    internal class StabilityCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 83;
        private float m_fStability;
        

        /// <summary>
        /// Read form: the stability value starts at 0.
        /// </summary>
        public StabilityCmd(byte nScale, AccessMode mode, byte dropAddress) :
            base(mode, Command.GetAddress(StabilityCmd.ADDRESS, nScale), dropAddress)
        {
        }
        /// <summary>
        /// Chains to the read form so the address is built in one place, then stores the value to
        /// write.
        /// </summary>
        public StabilityCmd(byte nScale, float fStability, AccessMode mode, byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            this.m_fStability = fStability;
        }
        public float Stability
        {
            get
            {
                return this.m_fStability;
            }
            set
            {
                this.m_fStability = value;
            }
        }
        
        public override byte[] Marshal()
        {
            if(this.CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.Stability);
            }
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fStability); 
        }

        public override object CommandValue
        {
            get { return this.m_fStability; }
        }
    }
}
