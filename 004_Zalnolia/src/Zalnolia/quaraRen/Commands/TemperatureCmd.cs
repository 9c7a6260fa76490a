/*
 * Reads or writes a single float temperature register at address 116 for the device at a given
 * drop address. Both constructors pass the mode and ADDRESS to the base command. Marshal sends
 * only the drop address for a read and adds the stored temperature otherwise. UnMarshal decodes a
 * reply from offset 0 into the Temperature property, which CommandValue returns boxed.
 */
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands 
{
	public class TemperatureCmd : ISACCommand
	{                
		public const ushort ADDRESS = 116;
		
		private float m_fTemperature = (float) 0;

		public TemperatureCmd (AccessMode mode, byte dropAddress) : base(mode, ADDRESS, dropAddress) 
		{
		}    

        /// <summary>
        /// Chains to the mode constructor, so the base setup stays in one place before the value is
        /// stored.
        /// </summary>
        public TemperatureCmd(float temperature, AccessMode mode, byte dropAddress)
            : this(mode, dropAddress)
        {
            m_fTemperature = temperature;
        }

		public float Temperature
		{
			get { return m_fTemperature; }
			set { m_fTemperature  = (float) value; }
		}

        #region ISACCommand Members

        /// <summary>
        /// Marshals this instance.
        /// </summary>
        /// <returns>data computed within this command</returns>
        override public byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, Temperature);
            }
        }

        /// <summary>
        /// UnMarshals the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void UnMarshal(byte[] data)
        {
            float temperature = 0.0F;
            // The float is read from the first bytes of the reply buffer.
            Util.ArrayHelper.ByteArrayTo(data, 0, out temperature);
            Temperature = temperature;
        }

        /// <summary>
        /// Gets the command value.
        /// </summary>
        /// <value>The command value.</value>
        public override object CommandValue
        {
            get { return m_fTemperature; }
        }

        #endregion
    }
}
