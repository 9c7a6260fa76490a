/*
 * Reads or writes the voltage DAC zero adjust value, a 16-bit number at one fixed address with no
 * index. A read frames only the drop address and any other mode adds Voltage. UnMarshal parses the
 * reply at offset 0 into the field.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    public class VDACZeroValueCmd:ISACCommand
    {
        /// <summary>
        /// Voltage DAC zero adjust value, 0-100 represents 0-5V
        /// </summary>
        public const UInt16 ADDRESS = 0x79;
        private UInt16 m_nVoltage;

        public VDACZeroValueCmd(UInt16 voltage, AccessMode mode, byte dropAddress)
            :base (mode,  ADDRESS, dropAddress)
        {
            m_nVoltage = voltage;
        }

        /// <summary>
        /// Chains with voltage 0, which a write sends unless Voltage is set; on the 0-100 for 0-5V
        /// scale, 50 means 2.5V.
        /// </summary>
        public VDACZeroValueCmd( AccessMode mode, byte dropAddress)
            : this(0, mode, dropAddress)
        {
        }

        public UInt16 Voltage
        {
            get { return m_nVoltage; }
            set { m_nVoltage = value; }
        }
        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Voltage);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_nVoltage);
        }

        public override object CommandValue
        {
            get { return m_nVoltage; }
        }
    }
}
