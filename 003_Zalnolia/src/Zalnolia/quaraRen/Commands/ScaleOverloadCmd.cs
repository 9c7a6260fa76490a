/*
 * Command object for one float register at the fixed address ADDRESS, which is not combined with a
 * scale or cell number. Marshal builds a message with only the drop address when CommandId is 66
 * and includes Overload otherwise. UnMarshal fills Overload from the start of a reply.
 */
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Commands
{
    public class ScaleOverloadCmd : ISACCommand
    {
        public const ushort ADDRESS = 0x0101;

        private float m_fOverload;

        /// <summary>
        /// The address goes to the base unchanged, unlike commands that pass it through
        /// Command.GetAddress.
        /// </summary>
        public ScaleOverloadCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        { }

        public ScaleOverloadCmd(float overload, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_fOverload = overload;
        }

        #region properties

        public float Overload
        {
            get { return m_fOverload; }
            set { m_fOverload = value; }
        }

        #endregion

        public override byte[] Marshal()
        {
            if (CommandId == 66) return Marshal(DropAddress);

            return Marshal(DropAddress, Overload);
        }

        protected override void UnMarshal(byte[] data)
        {
            // The float is read from offset 0 of the data.
            ArrayHelper.ByteArrayTo(data, 0, out m_fOverload);
        }

        public override object CommandValue
        {
            get { return m_fOverload; }
        }
    }
}
