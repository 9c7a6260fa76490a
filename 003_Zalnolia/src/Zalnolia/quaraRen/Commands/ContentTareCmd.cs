/*
 * Builds a read or write frame for one scale's content tare and reads the float weight back from a
 * response, with the address derived from ADDRESS and the scale number by Command.GetAddress.
 */
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class ContentTareCmd : ISACCommand   
    {
        public const ushort ADDRESS = 0x0D3;
        private float m_fWeight;

        /// <summary>
        /// Chains to the read constructor for the address setup, then stores the weight that a
        /// write sends.
        /// </summary>
        public ContentTareCmd(byte nScale, float weight, AccessMode mode, byte dropAddress)
            : this( nScale, mode, dropAddress)
        {
            this.m_fWeight = weight;
        }

        public ContentTareCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS,nScale), dropAddress)
        {
        }

        public float Weight
        {
            get { return m_fWeight; }
            set { m_fWeight = value; }
        }

        public override byte[] Marshal()
        {
            // Any CommandId other than READ_COMMAND is treated as a write, so the weight follows
            // the drop address.
            if (this.CommandId == READ_COMMAND) //Read 
                return this.Marshal(this.DropAddress);
            else  //Write
                return this.Marshal(this.DropAddress, this.Weight);
        }

        protected override void UnMarshal(byte[] data)
        {
            float lWeight = 0;
            // Reads a float at offset 0 of the response; CommandValue then returns it.
            ArrayHelper.ByteArrayTo(data, 0, out lWeight);
            this.Weight = lWeight;
        }

        public override object CommandValue
        {
            get { return m_fWeight; }
        }
    }
}
