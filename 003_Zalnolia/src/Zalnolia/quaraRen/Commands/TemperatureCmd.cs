/*
 * Command object for the float at fixed address 116. Marshal sends the drop address alone for
 * reads and appends Temperature otherwise, and UnMarshal decodes the reply from offset 0 straight
 * into the field that CommandValue returns.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class TemperatureCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 116;

        //float
        private float m_fTemperature = 0;

        public override object CommandValue
        {
            get { return m_fTemperature; }
        }

        public TemperatureCmd(AccessMode mode, byte dropAddress)
            : base(mode, TemperatureCmd.ADDRESS, dropAddress)
        {
     
        }

    
        /// <summary>
        /// Chains to the read constructor so the address is set in one place, then stores the value
        /// to be written.
        /// </summary>
        public TemperatureCmd(float temperature, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_fTemperature = temperature;
        }

        public float Temperature
        {
            get { return m_fTemperature; }
            set { m_fTemperature = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
                return base.Marshal(this.DropAddress);
            else
                return base.Marshal(this.DropAddress, this.Temperature);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out this.m_fTemperature);
        }
    }
}
