/*
 * Reads or writes the manual tare weight of one scale as a float. For a write, the weight must be
 * given to the constructor or to Weight before Marshal runs; a read sends only the drop address.
 * UnMarshal parses the reply from offset 0 and stores it through Weight.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    public class ManualTareCmd : ISACCommand
    {
        /// <summary>
        /// Mannual Tare 
        /// </summary>
        public const UInt16 ADDRESS = 0x11D;
        private float m_fWeight;

        public ManualTareCmd(byte nScale, float weight, AccessMode mode, byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            m_fWeight = weight;
        }

        public ManualTareCmd(byte nScale, AccessMode mode, byte dropAddress)
            :base (mode,  Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }
        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Weight);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            // The initial 0 is overwritten, since the call must assign its out argument.
            float weight = 0;
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out weight);
            Weight = weight;
        }

        public override object CommandValue
        {
            get { return m_fWeight; }
        }
    }
}
