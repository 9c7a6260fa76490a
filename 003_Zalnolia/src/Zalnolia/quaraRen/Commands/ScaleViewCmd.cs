/*
 * Command object for a single byte at fixed address 305. A read request is the drop address alone;
 * any other command appends View through the byte overload of the base Marshal. The reply is
 * decoded from offset 0 into View, which CommandValue returns boxed as a byte.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Reads or writes the scale view.
    /// </summary>
    public class ScaleViewCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 305;

        //Byte
        private byte m_nView = 0;

        public ScaleViewCmd(AccessMode mode, byte dropAddress)
            : base(mode, ScaleViewCmd.ADDRESS, dropAddress)
        {
        }

        public ScaleViewCmd(byte view, AccessMode mode, byte dropAddress)
            : base(mode, ScaleViewCmd.ADDRESS, dropAddress)
        {
            m_nView = view;
        }

        public byte View
        {
            get { return m_nView; }
            set { m_nView = value; }
        }

        public override object CommandValue
        {
            get { return m_nView; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
                return base.Marshal(this.DropAddress);
            else
                return base.Marshal(this.DropAddress, this.View);
        }

        protected override void UnMarshal(byte[] data)
        {
            byte nView = 0;
            ArrayHelper.ByteArrayTo(data, 0, out nView);
            this.View = nView;
        }
    }
}
