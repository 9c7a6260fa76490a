/*
 * A state-machine command for address 7 at a given drop. The write form carries a one-byte code,
 * the read form carries none, and the first byte of a reply becomes ErrorCode.
 */
namespace Zalnolia.quaraRen.Commands
{
    using Zalnolia.quaraRen.Protocol;
    using Zalnolia.quaraRen.Util;

    internal class AlgorithmErrorSMCmd : StateMachineCommand
    {
        private const ushort ADDRESS = 7;
        private byte m_nCode;

        public AlgorithmErrorSMCmd(byte code, byte dropAddress) : base(AccessMode.WRITE, 7, dropAddress)
        {
            this.m_nCode = code;
        }

        public AlgorithmErrorSMCmd(byte dropAddress) : base(AccessMode.READ, 7, dropAddress)
        {
        }

        public override byte[] Marshal()
        {
            // Read requests send only the drop address; otherwise the code byte is appended.
            if (base.CommandId == ISACProtocol.STATE_MACHINE_READING)
            {
                return this.Marshal(base.DropAddress);
            }
            return this.Marshal(base.DropAddress, this.ErrorCode);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            byte num = 0;
            // Only byte 0 of the reply is read.
            ArrayHelper.ByteArrayTo(bArray, 0, out num);
            this.ErrorCode = num;
        }

        public override object CommandValue
        {
            get
            {
                return this.m_nCode;
            }
        }

        public byte ErrorCode
        {
            get
            {
                return this.m_nCode;
            }
            set
            {
                this.m_nCode = value;
            }
        }
    }
}
