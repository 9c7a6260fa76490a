/*
 * Four device commands, each carrying one float or byte value to or from a device register. The
 * three ISACCommand classes choose their request by CommandId: a read sends only the drop address,
 * and any other mode sends the drop address plus the held value. UnMarshal decodes a reply payload
 * from offset 0 into the same field that the property and CommandValue expose, so one instance can
 * be sent, filled from the reply and then read. NAKCmd instead derives from Command, with command
 * code 4 and address 0.
 */
using System;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Protocol;

namespace Zalnolia.quaraRen.Commands
{
	// Summary:
	//		Command to Get/Set Secondary Decimal Position of the Weight in Diag Mode.
	public class SecondDecimalPosCmd : ISACCommand
	{
        /// <summary>
        /// Base register number; the constructor passes it with the scale index through GetAddress,
        /// so different scales reach different registers.
        /// </summary>
        public const byte ADDRESS   = 154;
        
        #region Private Data Members

        /// <summary>
        /// Outgoing value for writes, and the decoded value after UnMarshal.
        /// </summary>
        private float   m_fSecondDecimalPos;

        #endregion

        #region Constructor

        public SecondDecimalPosCmd( byte scale, AccessMode mode, byte dropAddress ) :
            base( mode, GetAddress( ADDRESS, scale ), dropAddress )
        {
        }

        #endregion

        #region Public Properties and Methods

        public float SecondDecimalPos
        {
            get{ return( m_fSecondDecimalPos ); }
            set{ m_fSecondDecimalPos = value; }
        }

        /// <summary>
        /// For reads the value is left out, so the field is only significant in write mode.
        /// </summary>
        public override byte[ ] Marshal( )
        {
            if ( CommandId == READ_COMMAND )
            {
                return Marshal( DropAddress );
            }
            else 
            {
                return( Marshal( DropAddress, SecondDecimalPos ) );            
            }
        }

        protected override void UnMarshal( byte[] data )
        {
            // Decodes the payload from offset 0; earlier bytes are expected to be stripped before
            // this call.
            ArrayHelper.ByteArrayTo( data, 0, out m_fSecondDecimalPos );
        }

        /// <summary>
        /// Boxed float so callers can handle every command through one untyped property.
        /// </summary>
        public override object CommandValue
        {
            get{ return( m_fSecondDecimalPos ); }
        }
        #endregion
    }


    internal class NAKCmd : Command
    {
        #region Constants

        public const byte COMMAND         = 4;

        #endregion

        #region Static Methods

        public static string    GetDesciption( byte code )
		{
			return( "NAK" );
		}
		
		
        public static string    GetDesciption( byte[] bPacket )
        {
            byte    command;
            byte    dropAddress;
            UInt16  address;
            byte[]  data;

            ISACProtocol.Parse( bPacket, out command, out dropAddress, out address, out data );
            return "NAK";
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// One byte that is sent as payload when marshalling and refilled by UnMarshal from a
        /// reply.
        /// </summary>
        private byte            m_nCode;
    
        #endregion


        #region Constructor

        /// <summary>
        /// Fixed command code 4 and address 0; only the drop address varies between instances.
        /// </summary>
        public NAKCmd( byte dropAddress ) : 
            base(COMMAND, 0, dropAddress )
        {
        }
        

        #endregion


        #region Public Properties and Methods

        public byte Code
        {
            get{ return( m_nCode ); }
            set{ m_nCode = value; }
        }

        public override byte[ ] Marshal( )
        {
            if ( CommandId == 68 )
            {
                return Marshal( DropAddress );
            }
            
            return ( Marshal( DropAddress, Code ) );
        }

        protected override void UnMarshal( byte[] bArray )
        {
            ArrayHelper.ByteArrayTo( bArray, 0, out m_nCode );
        }

        public override object CommandValue
        {
            get{ return( m_nCode ); }
        }

        #endregion
    }

	
	// Summary:
	//		Command to Get/Set the Zero Offset (Zero Reference) in Diag Mode.
	public class IDACZeroWeightCmd : ISACCommand
	{
	    /// <summary>
	    /// Fixed register; unlike the scale and cell commands, no index is combined into it.
	    /// </summary>
	    public const UInt16 ADDRESS = 126;
		
        #region Private Data Members
        
        private float   m_fWeight;

        #endregion

        #region Constructor

        public IDACZeroWeightCmd( float weight, AccessMode mode, byte dropAddress ) :
            base( mode, ADDRESS, dropAddress )
        {
            m_fWeight = weight;
        }

        /// <summary>
        /// Weight defaults to 0, which fits read mode because a read never marshals the weight.
        /// </summary>
        public IDACZeroWeightCmd( AccessMode mode, byte dropAddress ) : this( 0f, mode, dropAddress )
        {
        }

        #endregion

        #region Public Properties and Methods

        public float Weight
        {
            get{ return( m_fWeight ); }
            set{ m_fWeight = value; }
        }

        public override byte[ ] Marshal( )
        {
            if ( CommandId == READ_COMMAND )
            {
                return ( Marshal( DropAddress ) );
            }
            else
            {
                return( Marshal( DropAddress, Weight ) );
            }
        }

        protected override void UnMarshal( byte[] data )
        {
            ArrayHelper.ByteArrayTo( data, 0, out m_fWeight );
        }

        public override object CommandValue
        {
            get{ return( m_fWeight ); }
        }
        #endregion
    }


	// Summary:
	//		Command to retrieve the Gross Weight for a cell.
	public class CellGrossWeightCmd : ISACCommand
	{
        /// <summary>
        /// Base register, offset per cell through GetAddress with the cell id.
        /// </summary>
        public const UInt16  ADDRESS = 253;
		
        #region Private Data Members

        private float                   m_fWeight;

        #endregion


        #region Constructor

        public CellGrossWeightCmd( byte nCellId, AccessMode mode, byte dropAddress ) : 
            base( mode, GetAddress( ADDRESS, nCellId ), dropAddress )
        {            
        }

        #endregion


        #region Public Properties and Methods

        public float Weight
        {
            get{ return( m_fWeight ); }
            set{ m_fWeight = value; }
        }

        /// <summary>
        /// Read requests carry only the drop address; other modes append Weight.
        /// </summary>
        public override byte[ ] Marshal( )
        {
            if ( CommandId == READ_COMMAND )
            {
                return ( Marshal( DropAddress ) );
            }
            
            return( Marshal( DropAddress, Weight ) ); 
        }

        protected override void UnMarshal( byte[] data )
        {
            ArrayHelper.ByteArrayTo( data, 0, out m_fWeight );
        }

        public override object CommandValue
        {
            get{ return( m_fWeight ); }
        }

        #endregion
    }
}
