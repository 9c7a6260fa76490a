using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    //
    //   Operation Summary:
    //       Used for X states in broadcast commands.  Allows client to 
    //       specify a track to zero banding time.
    //
    //   Operation Details:
    //       Set Operation (Data in = Tracking to zero band time [4 bytes */20]):
    //           Sets the time during which the scale will track to zero.  
    //           The time is controlled by changing the scale division rate.
    //           Number of levels =  [0 digital to 5 digital]
    //                               [20% div to 60% div]
    //                               [1 second to 8 seconds]
    //
    //           For G2, the effective tracking (default) is .2 seconds up
    //           to .6 seconds.  For G2, 0 results in No delay,
    //           1 results in 2/3 minimum time, while 2 results in full
    //           minimum time.  However, 17.5 per second scales for cattle
    //           tracking scales will be set to wait 8 seconds instead of
    //           10.5 seconds.
    //
    //           Resolution = 1 digital unit (10000/20 = 5 seconds)
    //           Min = 0 Digital, Max = 20 Digital (Dec 256, Hex $100)
    //           Units = seconds to zero
    //
    //        Get Operation: (Data in = None; Data out = Tracking zero reading [4 bytes])
    //           Outputs currently selected track banding time.
    //
    //           Resolution = 1 digital unit (10000/20 = 5 seconds)
    //           Min = 0 Digital
    //           Max = 20 Digital
    //           Units = seconds to zero
    //
    //        NOTES:
    //           Access: xA/xE/RW
    //           Output Format: 16-bit Fixed Point Unsigned Int.  2 bytes
    //           (MSByte, LSByte)
    //           Resolution = 1 Digital unit (10000/20 = 5 seconds)
    //           Minimum:    0 Digital
    //           Maximum:    20 Digital
    //           Address (str): G2TRACKTM
    //           Address (hex): xE9
    //           Start Card Code: na                
    //			 Lib24 specific:  Yes

    /// <summary>
    /// Used to change the track to zero time based on the scale interval.
    /// </summary>
    public class TrackToZeroTimeCmd : ISACCommand
    {
        /// <summary>
        /// Decimal 233 is the hex address E9 given in the header.
        /// </summary>
        public const ushort ADDRESS = 233;

        /// <summary>
        /// This is a 16-bit unsigned value, so the header range of 0 to 20 digital units fits with
        /// room to spare. Nothing here enforces that range.
        /// </summary>
        private ushort m_nValue;

        /// <summary>
        /// Sets the current track to zero time based on the scale interval.
        /// </summary>
        /// <param name="val">Track to zero time value.</param>
        /// <param name="scale">Scale Config</param>
        /// <param name="mode">Read/Write mode.</param>
        /// <param name="dropAddress">Slave address.</param>
        public TrackToZeroTimeCmd(ushort val, byte scale, AccessMode mode, byte dropAddress)
            : this(scale, mode, dropAddress)
        {
            // The this(...) chain has already built the address from the scale, so only the value
            // is stored here.
            m_nValue = val;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scale">Scale Config</param>
        /// <param name="mode">Mode of access (R / W / S)</param>
        /// <param name="dropAddress">Drop Address</param>
        public TrackToZeroTimeCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, GetAddress(ADDRESS, scale), dropAddress)
        {
        }

        public ushort Value
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }

        public override byte[] Marshal()
        {
            // The read id sends only the drop address. Any other id sends Value as a ushort
            // payload.
            if (CommandId == READ_COMMAND)
            {
                return base.Marshal(DropAddress);
            }
            return base.Marshal(DropAddress, Value);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads a ushort from offset 0 of the reply, replacing Value.
            ArrayHelper.ByteArrayTo( data, 0, out m_nValue);
        }

        /// <summary>
        /// The value is boxed as a ushort. Callers that cast it must unbox to ushort, not to int.
        /// </summary>
        public override object CommandValue
        {
            get { return m_nValue; }
        }

    }
}
