using System;
using Zalnolia.quaraRen.SMP.Meta;
using Zalnolia.quaraRen.Commands.Meta;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    //   Operation Summary:
    //       Used for z states in broadcast commands and also to read
    //       scale stability for channel x in all states.
    //
    //       A value of 0.0 means the scale is in motion (or currently
    //       couldn't read in motion).  A value of 9999.9 means the
    //       scale's currently stable.
    //
    //   Operation Details:
    //       Set Operation:
    //           None
    //       Get Operation (Data in = [cell number in unicast commands]; 
    //                      Data out = Current scale in-motion identifier.):
    //           Outputs the current scale-in-motion value for a
    //           specified channel.  (This is stability as true false, 0(false=motion),9999.9(true=stable)
    //
    //       NOTES:
    //           Access:             RO
    //           Output Format:      Single float (4 bytes)
    //           Resolution:         None
    //           Minimum:            0.0 (in motion)
    //           Maximum:            9999.9 (stable)
    //           Units:              None
    //           Address (str):      G2MOTION
    //           Address (hex):      $53
    //           Start Card Code:    na
    //			 Lib24 specific:  Yes


    /// <summary>
    /// Is the scale gross weight in motion?
    /// </summary>
    internal class StabilityCmd : ISACCommand
    {
        /// <summary>
        /// Decimal 83 is the hex address 53 given in the header.
        /// </summary>
        public const ushort ADDRESS = 83;

        /// <summary>
        /// By the header's convention, 0.0 means the scale is in motion and 9999.9 means it is
        /// stable. The raw float is kept as it arrives, with no threshold applied.
        /// </summary>
        private float m_fStability;

        /// <summary>
        /// Current Scale In-motion Indicator.
        /// </summary>
        /// <param name="nScale">Sccle ID.</param>
        /// <param name="mode">Read/Write mode.</param>
        /// <param name="dropAddress">Slave address.</param>
        public StabilityCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, ISACCommand.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }

        /// <summary>
        /// Current Scale In-motion Indicator.
        /// </summary>
        /// <param name="nScale">Sccle ID.</param>
        /// <param name="fStability">Scale motion.</param>
        /// <param name="mode">Read/Write mode.</param>
        /// <param name="dropAddress">Slave address.</param>
        public StabilityCmd(byte nScale, float fStability, AccessMode mode, byte dropAddress)
            :this(nScale, mode, dropAddress)
        {
            // The address is already built by the chained constructor. The protocol lists this
            // value as read-only, but it is still stored so that Marshal can pack it for a non-get
            // command id.
            m_fStability = fStability;
        }

        /// <summary>
        /// Current Scale In-motion Indicator.
        /// </summary>
        public float Stability
        {
            get { return m_fStability; }
            set { m_fStability = value; }
        }

        public override byte[] Marshal()
        {
            // A get sends only the drop address. Other command ids append Stability as a 4-byte
            // float.
            if (CommandId == (byte)CommandId_e.GetValue)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, Stability);
        }

        protected override void UnMarshal(byte[] data)
        {
            // Reads the float at offset 0 of the reply. Callers should compare it with the 0.0 and
            // 9999.9 markers rather than treat it as a bool.
            ArrayHelper.ByteArrayTo(data, 0, out m_fStability);
        }

        public override object CommandValue
        {
            get { return m_fStability; }
        }

    }
}
