/*
 * Reads or writes a float sensitivity for one cell, addressed by combining ADDRESS with the cell
 * id through Command.GetAddress. When CommandId equals READ_COMMAND, Marshal sends only the drop
 * address. Otherwise it also sends Sensitivity. UnMarshal decodes the float at offset 0 of the
 * reply into the field, which Sensitivity and CommandValue both return.
 */
using System;

using Zalnolia.quaraRen.Util;
namespace Zalnolia.quaraRen.Commands
{
    public class CellSensitivityCmd : ISACCommand
    {
        #region Constant

        public const byte ADDRESS = 0x11;

        #endregion

        #region Attribute

        float m_fSensitivity;

        #endregion

        #region Constructor

        public CellSensitivityCmd(byte nCellId, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, nCellId), dropAddress) { }
        /// <summary>
        /// The given value is ignored by Marshal when CommandId is READ_COMMAND.
        /// </summary>
        public CellSensitivityCmd(byte nCellId, float fSensitivity, AccessMode mode, byte dropAddress)
            : this(nCellId, mode, dropAddress)
        {
            m_fSensitivity = fSensitivity;
        }

        #endregion

        #region Attribute Operations

        public float Sensitivity
        {
            set { m_fSensitivity = value; }
            get { return m_fSensitivity; }
        }

        #endregion

        #region Operation

        #region Marshal / UnMarshal

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            return Marshal(DropAddress, Sensitivity);
        }

        protected override void UnMarshal(byte[] data)
        {
            ArrayHelper.ByteArrayTo(data, 0, out m_fSensitivity);
        }

        #endregion

        #endregion
 
        #region ICommand Members

        public override object CommandValue
        {
            get { return m_fSensitivity; }
        }

        #endregion
    }
}
