using System;
using Zalnolia.quaraRen.SMP.Meta;
using Zalnolia.quaraRen.Commands.Meta;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    //
    //   Operation Summary:
    //       Returns which option card protocol is running (if any)
    //
    //   Operation Details:
    //       Set Operation:
    //           Reserved for future use.
    //       Get Operation (Data in = None; 
    //                      Data out = [value:byte]):
    //           Returns which option card protocol is running... useful to 
    //           a terminal to be able to adapt to using help answers from 
    //           the first inch of the display...
    //
    //       NOTES:
    //           Access:             RO
    //           Output Format:      Single Byte
    //           Min:                0
    //           Max:                255
    //           Resolution:         1
    //           Units:              Model Number
    //           Address (str):      
    //           Address (hex):      xF0
    //           Start Card Code:    na
    //           RUDI Specific:   Yes

    public class OptionCardCmd : ISACCommand
    {
        /// <summary>
        /// Access address.
        /// </summary>
        public const ushort ADDRESS = 240; // $F0

        /// <summary>
        /// Option card model number.
        /// </summary>
        private byte m_nOptionCard;


        /// <summary>
        /// Passes ADDRESS straight to the base without GetAddress, so this command has one address
        /// per drop and is not tied to a scale or cell.
        /// </summary>
        public OptionCardCmd(AccessMode mode, byte dropAddress)
            : base(mode, ADDRESS, dropAddress)
        {
        }

        /// <summary>
        /// Stores the card number after the chained constructor has set the mode, address and drop
        /// address.
        /// </summary>
        public OptionCardCmd(byte optionCard, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_nOptionCard = optionCard;
        }

        /// <summary>
        /// Option card model number.
        /// </summary>
        public byte OptionCard
        {
            get { return m_nOptionCard; }
            set { m_nOptionCard = value; }
        }

        public override byte[] Marshal()
        {
            // A get sends only the drop address. Other command ids pack OptionCard as a single
            // byte.
            if (CommandId == (byte)CommandId_e.GetValue)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, OptionCard);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads one byte at offset 0. The full range 0 to 255 is possible, so any byte value
            // is accepted.
            ArrayHelper.ByteArrayTo(data, 0, out m_nOptionCard);
        }

        /// <summary>
        /// The value is boxed as a byte, so consumers must unbox it to byte.
        /// </summary>
        public override object CommandValue
        {
            get { return m_nOptionCard; }
        }
    }
}
