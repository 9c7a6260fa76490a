/*
 * Wraps a serial port as a blocking request/response channel. Open builds and configures a fresh
 * SerialPort and hooks OnDataReceived. Send writes a packet and waits on an AutoResetEvent. The
 * receive handler, running on the port's event thread, appends incoming text to a buffer and
 * signals once byte 0x0C appears. It then hands over the whole buffer as bytes. One lock object
 * covers Open, Close, IsOpened and Send, so callers can have only one exchange in progress. Bytes
 * and strings are converted with Encoding.Default in both directions.
 */
using System;
using System.Text;
using System.Threading;
using System.IO.Ports;

using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;


namespace Zalnolia.quaraRen.Port
{
    public class SyncPort
    {
        #region Private Data Members

        private SerialPort      m_SerialPort;
        private Object          m_SyncObject            = new Object( );
        /// <summary>
        /// Signalled by the receive handler when a terminated reply is complete; Send resets it
        /// before writing so an earlier signal cannot end the new wait.
        /// </summary>
        private AutoResetEvent  m_eWaitResponse         = new AutoResetEvent( false );
        /// <summary>
        /// Text received since the last complete reply; built on the event thread without taking
        /// the lock.
        /// </summary>
        private string          m_buf;
        private byte[]          m_ReceivedData;

        #endregion


        #region Constructor

        public SyncPort( )
        {
        }

        #endregion


        #region Private Properties

        private object SyncObject
        {
            get
            {
                return ( m_SyncObject );
            }
        }

        #endregion


        #region Public Methods

        public void Open
            (
                System.Windows.Forms.Control    parent, 
                PortConfig                      portConfig
            )
        {
            // Clears any pending signal before the new port starts delivering data.
            m_eWaitResponse.Reset( );

            lock ( SyncObject )
            {
                if ( IsPortOpened( m_SerialPort ) )
                {
                    Close( m_SerialPort );
                }

                m_SerialPort = new SerialPort( );
                m_SerialPort.Encoding   = Encoding.Default;
                m_SerialPort.PortName   = "COM" + portConfig.Port.ToString( );
                m_SerialPort.BaudRate   = portConfig.BaudRate;

                // Set the data received event.
                m_SerialPort.DataReceived += new SerialDataReceivedEventHandler( OnDataReceived );

                // Parity values other than 0, 1 and 2 leave SerialPort's default parity unchanged.
                if( portConfig.Parity == 0 )
                    m_SerialPort.Parity     = System.IO.Ports.Parity.None;
                else if( portConfig.Parity == 1 )
                    m_SerialPort.Parity     = System.IO.Ports.Parity.Odd;
                else if( portConfig.Parity == 2 )
                    m_SerialPort.Parity     = System.IO.Ports.Parity.Even;

                m_SerialPort.StopBits   = StopBits.One;

                m_SerialPort.Open( );
                // Blocks the caller, still holding the lock, for 500 ms after opening; the buffer
                // is then cleared.
                Thread.Sleep( 500 );

                m_buf = "";

            }
        }

        private void OnDataReceived( object sender, SerialDataReceivedEventArgs e )
        {
            try
            {
                if(m_SerialPort != null && m_SerialPort.IsOpen)
                {
                    // Appends in arrival order; a reply split across several events accumulates
                    // here until the terminator arrives.
                    m_buf += m_SerialPort.ReadExisting ( );

                    if( m_buf != null )
                    {
                        string  recv            = Encoding.Default.GetString( new byte[] { 0x0c }, 0, 1 );
                        if ( m_buf.IndexOf( recv ) != -1 )
                        {
                            // The returned array holds everything buffered, including the 0x0C
                            // byte and any bytes that followed it in the same read.
                            m_ReceivedData      = Encoding.Default.GetBytes( m_buf );

                            m_buf               = "";
                            m_eWaitResponse.Set( );
                        }
                    }
                }
            }
            catch { }
        }

        private bool IsPortOpened( SerialPort port )
        {
            if ( port != null && port.IsOpen )
            {
                return ( true );
            }

            return ( false );
        }

        public bool IsOpened
        {
            get
            {
                bool    fOpened;
                lock ( SyncObject )
                {
                    fOpened     = IsPortOpened( m_SerialPort );
                }

                return fOpened;
            }
        }

        private void Close( SerialPort port )
        {
            if ( port != null )
            {
                port.Close();
                port.Dispose();
                port        = null;
                GC.Collect( );
            }

        }

        public void Close( )
        {
            lock ( SyncObject )
            {
                Close( m_SerialPort );
            }
        }

        /// <summary>
        /// WaitOne returns false when the timeout in milliseconds expires, and that becomes a
        /// SerialPortException.
        /// </summary>
        private byte[] WaitForReponse( int timeout )
        {
            if ( m_eWaitResponse.WaitOne( timeout, false ) )
            {
                return ( m_ReceivedData );
            }

            throw new SerialPortException( "Unable to communicate with ISAC device." );
        }

        public byte[ ] Send( byte[ ] data, int timeout )
        {
            lock ( SyncObject )
            {
                if ( m_SerialPort == null || !m_SerialPort.IsOpen )
                {
                    throw ( new SerialPortException( "COM port is not opened." ) );
                }

                string  sPacket                 = Encoding.Default.GetString( data, 0, data.Length );
                m_eWaitResponse.Reset( );

                // The string was produced from the bytes with Encoding.Default, which the port
                // also uses, so the write sends the bytes back out.
                m_SerialPort.Write( sPacket );
                byte[]  bResponse               = WaitForReponse( timeout );

                return bResponse;
            }
        }

        /// <summary>
        /// Uses a 2000 ms reply timeout.
        /// </summary>
        public byte[ ] Send( byte[ ] data )
        {
            return ( Send( data, 2000 ) );
        }


        /// <summary>
        /// Turns any failure, such as a closed port or timeout, into false with bOutPacket left
        /// null.
        /// </summary>
        public bool Send( byte[] bInPacket, out byte[] bOutPacket, int timeout )
        {
            bOutPacket = null;
            try
            {
                bOutPacket      = Send( bInPacket, timeout );
                return ( true );
            }
            catch
            {          
                return ( false );
            }
        }

        #endregion
    }
}
