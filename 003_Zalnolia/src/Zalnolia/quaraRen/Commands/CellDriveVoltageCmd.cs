/*
 * Command that reads or writes a float drive voltage for the cell given by nCellId, addressed by
 * passing 0xB1 and that id to GetAddress. When CommandId equals READ, Marshal sends only the drop
 * address; otherwise it appends the voltage. UnMarshal decodes a float at offset 0 of the reply
 * into the field that Votage and CommandValue return.
 */
using System;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class CellDriveVoltageCmd : ISACCommand
	{
        public const ushort ADDRESS = 0xB1;

        public CellDriveVoltageCmd( byte nCellId, AccessMode mode, byte dropAddress )
            : base( mode, GetAddress( ADDRESS, nCellId ), dropAddress)
		{
		}

        /// <summary>
        /// Sets the value to be written; with a READ mode the value is kept but not sent.
        /// </summary>
        public CellDriveVoltageCmd( byte nCellId, float fVotage, AccessMode mode, byte dropAddress )
            : this( nCellId, mode, dropAddress )
		{
            m_fVotage = fVotage;
        }

        private float m_fVotage;
        public float Votage
        {
            get { return m_fVotage; }
            set { m_fVotage = value; }
        }

        public override byte[] Marshal()
        {
            if ( CommandId == READ )
            {
                return Marshal( DropAddress );
            }
            else
            {
                return Marshal( DropAddress, Votage);
            }
        }

        protected override void UnMarshal( byte[] data )
        {
            ArrayHelper.ByteArrayTo( data, 0, out m_fVotage );
        }

        public override Object CommandValue
        {
            get { return m_fVotage; }
        }
    }
}
