/*
 * Command that reads or writes a float net weight for the scale numbered nScale, addressed by
 * passing 0x41 and that number to GetAddress. Reads marshal only the drop address, and writes add
 * Weight. UnMarshal decodes a float at offset 0 of the reply into Weight, which CommandValue
 * returns.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class WeightNetCmd : ISACCommand
    {
        public const byte ADDRESS = 0x41;
        private int m_nScale;

        public WeightNetCmd( byte nScale, AccessMode mode, byte dropAddress )
            : base( mode, GetAddress( ADDRESS, nScale ), dropAddress)
        {
            m_nScale = nScale;
        }

        private float m_fWeight;
        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }

        public override byte[] Marshal()
        {
            if ( CommandId == READ )
            {
                return Marshal( DropAddress );
            }
            else
            {
                return Marshal( DropAddress, Weight );
            }
        }

        protected override void UnMarshal( byte[] data )
        {
            float fValue = 0.0f;
            ArrayHelper.ByteArrayTo( data, 0, out fValue );
            Weight = fValue;
        }

        public override Object CommandValue
        {
            get { return m_fWeight; }
        }
    }
}
