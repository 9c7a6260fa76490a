using System;
using System.Runtime.InteropServices;
using Zalnolia.quaraRen.SMP.Meta;
using Zalnolia.quaraRen.Commands.Meta;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    //   Operation Summary:
    //       Returns the number to multiply the primary value by to convert primary values to secondary values.
    //
    //   Operation Details:
    //       Set Operation:
    //           No Set operation.
    //
    //       Get Operation (Data in = [scale]; 
    //                      Data out = [value:float]. ):
    //           Returns the number to multiply the primary value by to get secondary units.
    //
    //       NOTES:
    //           Access:             RO
    //           Output Format:      Single float (4 bytes)
    //           Min:                ±0
    //           Max:                ±16383.9999390
    //           Resolution:         None
    //           Units:              Unitless
    //           Address (str):      
    //           Address (hex):      $5F
    //           Start Card Code:    na
    //           RUDI Specific:   Yes

    public class PrimToSecConversionCmd : ISACCommand
    {
        /// <summary>
        /// Access address for this command.
        /// </summary>
        public const ushort ADDRESS = 95; // $5F

        /// <summary>
        /// Primary to secondary units conversion factor.
        /// </summary>
        private float m_fConversion;

        /// <summary>
        /// Read constructor: the factor stays 0 until UnMarshal fills it.
        /// </summary>
        public PrimToSecConversionCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, ISACCommand.GetAddress(ADDRESS, scale), dropAddress)
        {
        }


        /// <summary>
        /// Builds the address itself rather than chaining, so any change to address building must
        /// be made in both constructors.
        /// </summary>
        public PrimToSecConversionCmd(byte scale, float conversion, AccessMode mode, byte dropAddress)
            : base(mode, ISACCommand.GetAddress(ADDRESS, scale), dropAddress)
        {
            m_fConversion = conversion;
        }

        /// <summary>
        /// Primary to secondary units conversion factor.
        /// </summary>
        public float Conversion
        {
            get { return m_fConversion; }
            set { m_fConversion = value; }
        }

        public override byte[] Marshal()
        {
            // A get sends no data. Other command ids pack Conversion as a 4-byte float.
            if (CommandId == (byte)CommandId_e.GetValue)
            {
                return base.Marshal(DropAddress);
            }

            return base.Marshal(DropAddress, Conversion);
        }

        protected override void UnMarshal(byte[] bArray)
        {
            // Reads the float at offset 0. Secondary value = primary value × factor; for example,
            // 100 primary × 2.5 = 250 secondary.
            ArrayHelper.ByteArrayTo(bArray, 0, out m_fConversion);
        }

        public override object CommandValue
        {
            get { return m_fConversion; }
        }
    }
}
