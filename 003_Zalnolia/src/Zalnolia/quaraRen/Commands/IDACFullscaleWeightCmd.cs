/*
 * Builds a command carrying one float at the fixed address 0x0080. Marshal sends only the drop
 * address when CommandId equals the inherited READ_COMMAND constant, and otherwise adds the float.
 * UnMarshal reads the float from offset 0 of a reply, and CommandValue exposes it boxed.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// 满量程重量命令
    /// </summary>
    public class IDACFullscaleWeightCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x0080;

        private float m_fWeight;

        public IDACFullscaleWeightCmd(float weight, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            m_fWeight = weight;
        }

        /// <summary>
        /// Starts the weight at 0.0f.
        /// </summary>
        public IDACFullscaleWeightCmd(AccessMode mode, byte dropAddress)
            : this(0.0f, mode, dropAddress)
        { }

        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, Weight);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fWeight);
        }

        public override Object CommandValue
        {
            get { return m_fWeight; }
        }
    }
}
