/*
 * Command object for a scale register addressed by ADDRESS combined with a scale number, carrying
 * one float value. Marshal builds a message without the value when CommandId is 66 and with the
 * value otherwise. UnMarshal reads the float from the start of a reply into the field behind
 * PrimaryDecimalPos and CommandValue.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class PrimaryDecimalPosCmd : ISACCommand
    {
        /// <summary>
        /// Declared as a byte and combined with the scale number by Command.GetAddress in the
        /// constructor.
        /// </summary>
        public const byte ADDRESS = 0x004f;

        private float m_fPrimaryDecimalPos;

        public PrimaryDecimalPosCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        { }

        /// <summary>
        /// Chains to the addressing constructor first, then stores the value to send.
        /// </summary>
        public PrimaryDecimalPosCmd(byte scale, float pos, AccessMode mode, byte dropAddress)
            : this(scale, mode, dropAddress)
        {
            m_fPrimaryDecimalPos = pos;
        }

        #region properties

        /// <summary>
        /// Most significant digit on the primary scale, only use for info purpose and do not use
        /// it for calculation
        /// </summary>
        public float PrimaryDecimalPos
        {
            get { return m_fPrimaryDecimalPos; }
            set { m_fPrimaryDecimalPos = value; }
        }

        #endregion

        public override byte[] Marshal()
        {
            if (CommandId == 66) return Marshal(DropAddress);

            return Marshal(DropAddress, PrimaryDecimalPos);
        }

        protected override void UnMarshal(byte[] data)
        {
            // The float is read from offset 0 of the data.
            ArrayHelper.ByteArrayTo(data, 0, out m_fPrimaryDecimalPos);
        }

        public override object CommandValue
        {
            get { return m_fPrimaryDecimalPos; }
        }
    }
}
