/*
 * Builds a read or write frame for one scale's Samples byte and reads that byte back from a
 * response, with the address derived from ADDRESS and the scale number by Command.GetAddress.
 */
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class ScaleAvgCmd :ISACCommand 
    {
        public const ushort ADDRESS = 0x47;
        /// <summary>
        /// Starts at 0, which is what a write would send if built with the read constructor.
        /// </summary>
        private byte m_bSamples = 0; 

        public ScaleAvgCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        public ScaleAvgCmd(byte nScale, AccessMode mode, byte samples, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
            this.m_bSamples = samples;
        }

        public byte Samples
        {
            get { return m_bSamples; }
            set { m_bSamples = value; }
        }

        public override byte[] Marshal()
        {
            if (this.CommandId == READ_COMMAND) //Read 
                return this.Marshal(this.DropAddress);
            else  //Write
                return this.Marshal(this.DropAddress, this.Samples);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            byte lSamples;
            // Reads one byte at offset 0 of the response into Samples.
            ArrayHelper.ByteArrayTo(bArray, 0 , out lSamples);
            this.Samples = lSamples;
        }

        public override object CommandValue
        {
            get { return m_bSamples; }
        }
    }
}
