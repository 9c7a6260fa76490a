using System;
using Zalnolia.quaraRen.SMP.Meta;
using Zalnolia.quaraRen.Commands.Meta;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    //
    //   Operation Summary:
    //       Used for z states in broadcast commands and also to read
    //       scale supply voltage in all states in unicast (slave)
    //       commands.
    //
    //   Operation Details:
    //       Set Operation:
    //           Reserved for future use
    //       Get Operation (Data in = None; Data out = Supply voltage):
    //           Outputs the current (+) scale supply in 12 volt
    //		    transition board servers
    //
    //       NOTES:
    //           Access:             RO
    //           Output Format:      Single float (4 bytes)
    //           Resolution:         None
    //           Minimum:            0 Volts DC
    //           Maximum:            ± 3276.7 Volts DC
    //           Units:              Volts DC
    //           Address (str):      G2VINSPD
    //           Address (hex):      103
    //           Start Card Code:    na
    //           RUDI Specific:   Yes

    internal class VinVoltageCmd : ISACCommand
    {
        /// <summary>
        /// Register 259 is the decimal form of the hex address 103 in the header. GetAddress
        /// combines it with the cell id, so each cell reads its own supply value.
        /// </summary>
        public const ushort ADDRESS = 259;

        private float m_fSupply;

        /// <summary>
        /// Use this overload for reads. The supply value stays 0 until a reply is unmarshalled into
        /// it.
        /// </summary>
        public VinVoltageCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, ISACCommand.GetAddress(ADDRESS, nCellId), dropAddress)
        {
        }

        /// <summary>
        /// Chains to the read constructor, so the address is built in one place. The supplied value
        /// is only used when the command is not a get.
        /// </summary>
        public VinVoltageCmd(byte nCellId, float fSupply, AccessMode mode, byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            m_fSupply = fSupply;
        }

        /// <summary>
        /// 12 Volt Supply.
        /// </summary>
        public float Supply
        {
            get { return m_fSupply; }
            set { m_fSupply = value; }
        }

        public override byte[] Marshal()
        {
            // A get request carries no data, only the drop address. Any other command id packs
            // Supply as a 4-byte float.
            if (CommandId == (byte)CommandId_e.GetValue)
            {
                return base.Marshal(DropAddress);
            }

            // Transition Board.
            return base.Marshal(DropAddress, Supply);
        }

        /// <summary>
        /// Overwrites Supply with the float at offset 0 of the reply payload.
        /// </summary>
        protected override void UnMarshal(byte[] data)
        {
            // Transition Board.
            ArrayHelper.ByteArrayTo(data, 0, out m_fSupply);
        }

        public override object CommandValue
        {
            get { return m_fSupply; }
        }

    }
}
