/*
 * Carries the float conversion value of register 95 for one scale. Command.GetAddress combines the
 * base address with the scale number, so each scale gets its own address. Marshal sends only the
 * drop address when CommandId equals READ_COMMAND and also sends the float otherwise. UnMarshal
 * reads the float at offset 0 of the reply into the same field that Conversion and CommandValue
 * return.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class PrimToSecConversionCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 95;
        private float m_fConversion;
        
        /// <summary>
        /// Read form: Conversion stays 0 until it is set or unmarshalled.
        /// </summary>
        public PrimToSecConversionCmd(byte scale, AccessMode mode, byte dropAddress) :
            base(mode, Command.GetAddress(PrimToSecConversionCmd.ADDRESS, scale), dropAddress)
        {
        }
        /// <summary>
        /// Calls the base constructor directly rather than chaining to the read form, so any change
        /// to address building has to be made in both constructors.
        /// </summary>
        public PrimToSecConversionCmd(byte scale, float conversion, AccessMode mode, byte dropAddress) :
            base(mode, Command.GetAddress(PrimToSecConversionCmd.ADDRESS, scale), dropAddress)
        {
            m_fConversion = conversion;
        }
                
        public float Conversion
        {
            get
            {
                return m_fConversion;
            }
            set
            {
                m_fConversion = value;
            }
        }
        public override byte[] Marshal()
        {
            if(this.CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.Conversion);
            }
        }

        protected override void UnMarshal(byte[] bArray)
        {
            ArrayHelper.ByteArrayTo(bArray, 0, out m_fConversion);
        }
        public override object CommandValue
        {
            get { return this.Conversion; }
        }
    }
}
