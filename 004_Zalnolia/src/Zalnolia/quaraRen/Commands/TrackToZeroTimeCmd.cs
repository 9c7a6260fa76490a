/*
 * Carries a 16-bit value for register 233 for one scale, with the address from Command.GetAddress.
 * A read is detected by comparing CommandId with AccessMode.READ. In that case Marshal sends only
 * the drop address; otherwise it appends Value. UnMarshal reads a UInt16 from offset 0 of the
 * reply into the same field.
 */
using System;

using Zalnolia.quaraRen.InstrumentProtocol;
using Zalnolia.quaraRen.InstrumentProtocol.MT_2030;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class TrackToZeroTimeCmd: ISACCommand
    {
        public const UInt16 ADDRESS = 233; 

        private UInt16 m_nValue;
        
       
        /// <summary>
        /// Builds the address through the read-form constructor first, then sets the value to
        /// write.
        /// </summary>
        public TrackToZeroTimeCmd(UInt16 val, byte scale, AccessMode mode, byte dropAddress) :
            this(scale, mode, dropAddress)
        {
           
            m_nValue = val;
        }
        /// <summary>
        /// Read form: Value stays 0 until it is set or unmarshalled.
        /// </summary>
        public TrackToZeroTimeCmd(byte scale, AccessMode mode, byte dropAddress) :
            base(mode, Command.GetAddress(TrackToZeroTimeCmd.ADDRESS, scale), dropAddress)
        {
        }
        public UInt16 Value
        {
            get
            {
                return m_nValue;
            }
            set
            {
                m_nValue = value;
            }
        }
        public override byte[] Marshal()
        {
            if (this.CommandId == AccessMode.READ)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, this.Value);
            }
        }
        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_nValue); 
        }
        public override object CommandValue
        {
            get { return this.m_nValue; }
        }
    }
}
