/*
 * An internal command carrying one float per scale. Its address is computed by GetAddress from
 * 0x0067 and the scale number. Marshal sends the drop address alone when CommandId is 66, and
 * otherwise appends the float. UnMarshal fills the float from offset 0 of a reply, and
 * CommandValue returns it boxed.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// 分度命令
    /// </summary>
    class GraduationsCmd : ISACCommand
    {
        /// <summary>
        /// 地址
        /// </summary>
        public const ushort ADDRESS = 0x0067;

        private float m_fGraduation;

        /// <summary>
        /// The float stays 0 until it is given or set.
        /// </summary>
        public GraduationsCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, nScale), dropAddress)
        { }

        public GraduationsCmd(byte nScale, float graduation, AccessMode mode, byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            m_fGraduation = graduation;
        }

        public float Graduation
        {
            get { return m_fGraduation; }
            set { m_fGraduation = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == 66)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, Graduation);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fGraduation);
        }

        public override Object CommandValue
        {
            get { return m_fGraduation; }
        }
    }
}
