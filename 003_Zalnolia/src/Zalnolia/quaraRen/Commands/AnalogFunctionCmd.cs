/*
 * Builds a command that carries one byte at the fixed address 0x0081 for a given drop address.
 * Marshal sends the drop address alone when CommandId is 66, and the drop address plus the byte
 * otherwise. UnMarshal fills the byte from the start of a reply, and CommandValue returns it
 * boxed.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// 模拟量输出选择命令
    /// </summary>
    public class AnalogFunctionCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x0081;

        private byte m_nFunction;

        public AnalogFunctionCmd(byte nAnalogFunction, AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
            m_nFunction = nAnalogFunction;
        }

        /// <summary>
        /// Leaves the byte at 0x00 until the property sets it.
        /// </summary>
        public AnalogFunctionCmd(AccessMode mode, byte dropAddress)
            : this(0x00, mode, dropAddress)
        { }

        public byte AnalogFunction
        {
            get { return m_nFunction; }
            set { m_nFunction = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == 66)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, AnalogFunction);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_nFunction);
        }

        public override Object CommandValue
        {
            get { return m_nFunction; }
        }
    }
}
