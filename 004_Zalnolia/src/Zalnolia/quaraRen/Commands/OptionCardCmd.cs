/*
 * Wraps a one-byte option card value for the register at address 240 on the device with the given
 * drop address. The address is passed as is, with no scale index. Marshal sends only the drop
 * address when CommandId equals READ_COMMAND and appends the byte otherwise. UnMarshal reads the
 * byte from offset 0 of the reply, and CommandValue returns it boxed.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class OptionCardCmd: ISACCommand
    {
        public const UInt16 ADDRESS = 240;
        private byte m_nOptionCard;

        /// <summary>
        /// Read form: the option card value stays 0 until it is set or filled by UnMarshal.
        /// </summary>
        public OptionCardCmd(AccessMode mode, byte dropAddress) :
            base(mode, OptionCardCmd.ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// Chains to the read form, then stores the value that a write will send.
        /// </summary>
        public OptionCardCmd(byte optionCard, AccessMode mode, byte dropAddress) :
            this(mode, dropAddress)
        {
            this.m_nOptionCard = optionCard;
        }
        public byte OptionCard
        {
            set
            {
                this.m_nOptionCard = value;
            }
            get
            {
                return this.m_nOptionCard;
            }
        }
        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.OptionCard);
            }
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_nOptionCard);
        }
        public override object CommandValue
        {
            get { return this.m_nOptionCard; }
        }
		
    }
}
