/*
 * Command that reads or writes a float hysteresis value for the output numbered nOutput, addressed
 * by passing 0x8e and that number to GetAddress. A read marshals only the drop address, and any
 * other CommandId also carries DigitalHysteresis. UnMarshal decodes a float from offset 0 and
 * stores it through the property, and CommandValue returns it boxed.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class DigitalHysteresisCmd : ISACCommand
    {
        public const byte ADDRESS = 0x8e;

        public DigitalHysteresisCmd( byte nOutput, AccessMode mode, byte dropAddress )
            : base( mode, GetAddress( ADDRESS, nOutput ), dropAddress)
        {
        }

        /// <summary>
        /// Unlike the three-argument constructor, this one also sets the value to write; with a
        /// READ mode it is stored but Marshal does not send it.
        /// </summary>
        public DigitalHysteresisCmd( byte nOutput, AccessMode mode, float digHys, byte dropAddress )
            : base( mode, GetAddress( ADDRESS, nOutput ), dropAddress)
        {
            m_nDigitalHysteresis = digHys;
        }

        private float m_nDigitalHysteresis;
        public float DigitalHysteresis
        {
            get { return m_nDigitalHysteresis; }
            set { m_nDigitalHysteresis = value; }
        }

        public override byte[] Marshal()
        {
            if ( CommandId == READ )
            {
                return Marshal( DropAddress );
            }
            else
            {
                return Marshal( DropAddress, DigitalHysteresis );
            }
        }

        protected override void UnMarshal( byte[] bArray )
        {
            float nValue;
            ArrayHelper.ByteArrayTo( bArray, 0, out nValue );
            DigitalHysteresis = nValue;
        }

        public override Object CommandValue
        {
            get { return m_nDigitalHysteresis; }
        }
    }
}
