/*
 * Reads or writes a float corrected-cell value for one scale, using the scale number and ADDRESS
 * to form the register address. A read request carries only the drop address, while a write also
 * carries the stored float. UnMarshal decodes a reply from offset 0 into the field.
 */
using System;

namespace Zalnolia.quaraRen.Commands
{
    public class CorrectedCellCmd :ISACCommand
    {
        /// <summary>
        /// Corrected Cell used to handle the possibility that a cell is heald from doing 
        /// into or out of a stance
        /// </summary>
        public const UInt16 ADDRESS = 0xC3;
        private float m_fCorrectCell;

        public CorrectedCellCmd(byte nScale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nScale), dropAddress)
        { }

        public CorrectedCellCmd(byte nScale, float value, AccessMode mode, byte dropAddress)
            : this(nScale, mode, dropAddress)
        {
            m_fCorrectCell = value;
        }
        
        public float CorrectedCell
        {
            get { return m_fCorrectCell; }
            set { m_fCorrectCell = value; }
        }

        public override byte[] Marshal()
        {
            // Any mode other than READ_COMMAND is framed as a write, so CorrectedCell must be set
            // before Marshal runs on a write command.
            if (CommandId == READ_COMMAND)
            {
                return Marshal(DropAddress);
            }
            else
            {
                return Marshal(DropAddress, CorrectedCell);
            }
        }

        protected override void UnMarshal(byte[] data)
        {
            Zalnolia.quaraRen.Util.ArrayHelper.ByteArrayTo(data, 0,
                out m_fCorrectCell);
        }

        public override object CommandValue
        {
            get { return m_fCorrectCell; }
        }
    }
}
