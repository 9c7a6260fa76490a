/*
 * Reads or sets the tare mode byte of one scale; its values are listed in the comment below. The
 * scale number and ADDRESS give the register through Command.GetAddress. A read frame carries only
 * the drop address and a write frame adds the mode byte. UnMarshal decodes the reply at offset 0
 * into the mode field.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    class TareModeCmd :  ISACCommand
    {
        //Tare mode  Address: 0x0119
	    //0 – Tare cleared
	    //1 – Auto
	    //3 – Manual
	    //4 – Push Button 
	    //128 – Load Cell

        public const UInt16 ADDRESS = 0x119;
        private byte m_bTareMode;

        public TareModeCmd(byte nScale, AccessMode mode, byte dropAddress)
            :base (mode,  Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
        }
        /// <summary>
        /// The mode byte follows the access mode; for example, 3 selects manual tare per the list
        /// above.
        /// </summary>
        public TareModeCmd(byte nScale, AccessMode mode, byte tareMode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        {
            m_bTareMode = tareMode;
        }

        public byte TareMode
        {
            get { return m_bTareMode; }
            set { m_bTareMode = value; }
        }

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, TareMode);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_bTareMode);
        }

        public override object CommandValue
        {
            get { return m_bTareMode; }
        }
    }
}
