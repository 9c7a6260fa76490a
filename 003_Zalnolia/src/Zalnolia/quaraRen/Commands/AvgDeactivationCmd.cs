/*
 * Command object for one float value of the ISAC device, read or written per scale. Its address
 * comes from Command.GetAddress with the base ADDRESS 75 and the scale number. Marshal builds the
 * request through the base class, and UnMarshal stores the float from the reply, so Value and
 * CommandValue return it.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Reads or writes the averaging deactivation value of a scale.
    /// </summary>
    public class AvgDeactivationCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 75;

        /// <summary>
        /// Value of the command
        /// </summary>
        //float
        private float m_fValue = 0;

        //constructor
        public AvgDeactivationCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(AvgDeactivationCmd.ADDRESS, nScale), dropAddress) { }

        public AvgDeactivationCmd(byte nScale, float val, AccessMode mode, byte dropAddress) :
            base(mode, Command.GetAddress(AvgDeactivationCmd.ADDRESS, nScale), dropAddress)
        {
            m_fValue = val;
        }

        public float Value
        {
            get { return m_fValue; }
            set { m_fValue = value; }
        }

        public override byte[] Marshal()
        {
            // A read request carries only the drop address; any other command id also serialises
            // the current float value.
            if (this.CommandId == READ_COMMAND)
                return base.Marshal(this.DropAddress);
            else
                return base.Marshal(this.DropAddress, this.Value);
        }

        protected override void UnMarshal(byte[] data)
        {
            // The float is decoded from the reply starting at offset 0, directly into the backing
            // field.
            ArrayHelper.ByteArrayTo(data, 0, out this.m_fValue);
        }

        public override object CommandValue
        {
            get { return m_fValue; }
        }
    }
}
