/*
 * Reads or sets the float setpoint of one digital output. Command.GetAddress combines the output
 * number with base 0x8B, that is 139. Marshal sends only the drop address for a read and adds the
 * setpoint for any other mode. UnMarshal parses a float from offset 0 of the reply.
 */
namespace Zalnolia.quaraRen.Commands
{
    class DigitalSetpointsCmd :ISACCommand
    {
        /// <summary>
        /// To get to the digital setpoints, use address 139 plus 1 for each output, 
        /// i.e. Digital output 1 answers to address 139, output 2 is at address 140. 
        /// </summary>
        public const byte ADDRESS = 0x8B;
        /// <summary>
        /// A float despite its n prefix; it is 0 until the constructor, the property or a reply
        /// sets it.
        /// </summary>
        private float m_nDigitalSetpoint;

        public DigitalSetpointsCmd(byte nOutput, AccessMode mode, byte dropAddress)
            :base (mode,  Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
        }

        /// <summary>
        /// The setpoint follows the access mode here, as in DigitalModeCmd.
        /// </summary>
        public DigitalSetpointsCmd(byte nOutput, AccessMode mode, float digSetPoint, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nOutput), dropAddress)
        {
            m_nDigitalSetpoint = digSetPoint;
        }
        public float DigitalSetPoint
        {
            get { return m_nDigitalSetpoint; }
            set { m_nDigitalSetpoint = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, DigitalSetPoint);
            }
        }

        protected override void UnMarshal(byte[] bArray)
        {
            float setpoint;
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(bArray, 0,
                out setpoint);
            DigitalSetPoint = setpoint;
        }

        public override object CommandValue
        {
            get { return m_nDigitalSetpoint; }
        }
    }
}
