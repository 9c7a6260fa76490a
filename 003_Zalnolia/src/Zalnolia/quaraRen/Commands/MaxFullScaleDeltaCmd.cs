/*
 * Command object for the float at fixed address 70. Unlike AvgDeactivationCmd it takes no scale
 * number, so the same address is used whatever scale is meant. Marshal sends only the drop address
 * for reads and appends FullScaleDelta otherwise, and UnMarshal decodes the reply into it.
 */
using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    /// <summary>
    /// Reads or writes the maximum full scale delta.
    /// </summary>
    class MaxFullScaleDeltaCmd : ISACCommand
    {
        public const UInt16 ADDRESS = 70;

        //float
        private float m_fFullScaleDelta = 0;

        //constructor
        public MaxFullScaleDeltaCmd(AccessMode mode, byte dropAddress)
            : base(mode, MaxFullScaleDeltaCmd.ADDRESS, dropAddress) { }

        public MaxFullScaleDeltaCmd(float fFullScaleDelta, AccessMode mode, byte dropAddress) :
            base(mode, MaxFullScaleDeltaCmd.ADDRESS, dropAddress)
        {
            m_fFullScaleDelta = fFullScaleDelta;
        }

        public float FullScaleDelta
        {
            get { return m_fFullScaleDelta; }
            set { m_fFullScaleDelta = value; }
        }

        public override object CommandValue
        {
            get { return m_fFullScaleDelta; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND)
                return base.Marshal(this.DropAddress);
            else
                return base.Marshal(this.DropAddress, this.FullScaleDelta);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Decodes from offset 0 into a local and then sets it through the property, which has
            // the same effect as writing the field directly.
            float val = 0;
            ArrayHelper.ByteArrayTo(data, 0, out val);
            this.FullScaleDelta = val;
        }
    }
}
