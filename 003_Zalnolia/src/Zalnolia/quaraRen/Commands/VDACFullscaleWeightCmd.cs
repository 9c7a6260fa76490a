/*
 * Command object for the float at fixed address 124. The mode-only constructor chains to the main
 * one with 0.0, so Weight stays 0 until it is set or UnMarshal decodes a reply from offset 0.
 * Marshal includes the weight in every request except a read.
 */
using System;
using Zalnolia.quaraRen.Util;


namespace Zalnolia.quaraRen.Commands
{
    public class VDACFullscaleWeightCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 124;
        //float
        private float m_fWeight = 0;

        public VDACFullscaleWeightCmd(float weight, AccessMode mode, byte dropAddress) :
            base(mode, VDACFullscaleWeightCmd.ADDRESS, dropAddress)
        {
            m_fWeight = weight;
        }

        public VDACFullscaleWeightCmd(AccessMode mode, byte dropAddress)
            : this(0.0f, mode, dropAddress)
        {
        }

        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
                return base.Marshal(this.DropAddress);
            else
                return base.Marshal(this.DropAddress, this.Weight);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out this.m_fWeight);
        }

        public override object CommandValue
        {
            get { return this.m_fWeight; }
        }
    }
}
