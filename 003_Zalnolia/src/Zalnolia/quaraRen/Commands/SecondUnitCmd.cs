/*
 * Reads or writes the second-unit text for one scale, addressed by combining ADDRESS with the
 * scale index through Command.GetAddress. When CommandId equals READ_COMMAND, Marshal sends only
 * the drop address. Otherwise it encodes SecondUnit into an 8-byte field. UnMarshal decodes 8
 * bytes from offset 0 of the reply into SecondUnit, which CommandValue also returns.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    public class SecondUnitCmd : ISACCommand
    {
        #region Constant

        public const UInt16 ADDRESS = 91;

        #endregion

        #region Attribute

        private string m_sSecondUnit;
        #endregion

        #region Constructor

        public SecondUnitCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        {
        }
        /// <summary>
        /// Calls the base directly, not the other constructor, and so repeats its address
        /// computation.
        /// </summary>
        public SecondUnitCmd(byte scale, string sSecondUnit, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        {
            m_sSecondUnit = sSecondUnit;
        }

        #endregion

        #region Attribute Operations

        public string SecondUnit
        {
            get { return m_sSecondUnit; }
            set { m_sSecondUnit = value; }
        }

        #endregion

        #region Operation

        #region Marshal / UnMarshal

        public override byte[] Marshal()
        {
            if (CommandId == READ_COMMAND)
                return Marshal(DropAddress);
            // The 8 is the field width, the same width UnMarshal decodes, so written and read text
            // line up.
            return Marshal(DropAddress, SecondUnit, 8);
        }
        protected override void UnMarshal(byte[] bArray)
        {
            string value = bArray.Length.ToString();
            // The out argument replaces the preset string, so only the decoded text is kept.
            ArrayHelper.ByteArrayTo(bArray, 0, 8, out value);
            SecondUnit = value;
        }

        #endregion

        #endregion
 
        #region ICommand Members

        public override object CommandValue
        {
            get { return m_sSecondUnit; }
        }

        #endregion
    }
}
