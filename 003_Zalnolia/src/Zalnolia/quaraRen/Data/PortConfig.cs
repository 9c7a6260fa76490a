/*
 * Holds serial port settings as plain integers. InitDefault sets port 1, 19200 baud, 8 data bits,
 * no parity and one stop bit. Nothing calls it automatically, so every field is zero until
 * InitDefault or a setter runs.
 */
using System.IO.Ports;

namespace Zalnolia.quaraRen.Data
{    
    public class PortConfig
    {
        public int Port
        {
            get { return this.m_nPort; }
            set { this.m_nPort = value; }
        }

        public int BaudRate
        {
            get { return this.m_nBaudRate; }
            set { this.m_nBaudRate = value; }
        }

        public int DataBits
        {
            get { return this.m_nDataBits; }
            set { this.m_nDataBits = value; }
        }

        public int Parity
        {
            get { return this.m_nParity; }
            set { this.m_nParity = value; }
        }

        public int StopBit
        {
            get { return this.m_nStopBit; }
            set { this.m_nStopBit = value; }
        }

        public void InitDefault()
        {
            Port = 1;
            BaudRate = 19200;
            DataBits = 8;
            // The enum values are stored as ints, Parity.None being 0 and StopBits.One being 1,
            // and can be cast back to Parity and StopBits.
            Parity = (int)System.IO.Ports.Parity.None; 
            StopBit = (int)StopBits.One;
        }

        private int m_nPort;
        private int m_nBaudRate;
        private int m_nDataBits;
        private int m_nParity;
        private int m_nStopBit;
    }
}
