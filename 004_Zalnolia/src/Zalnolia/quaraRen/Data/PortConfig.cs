/*
 * Holds five integer settings for a serial port, with plain getters and setters and no range
 * checks. A new instance holds 0 in every field until set. InitDefault fills in port 1, 19200
 * baud, 8 data bits, parity 0 and 1 stop bit.
 */
namespace Zalnolia.quaraRen.Data
{
    public class PortConfig
    {
        private int m_nPort;
        private int m_nBaudRate;
        private int m_nDataBits;
        private int m_nParity;
        private int m_nStopBit;

        public int Port
        {
            get
            {
                return m_nPort;
            }
            set
            {
                m_nPort = value;
            }
        }
        public int BaudRate
        {
            get
            {
                return m_nBaudRate;
            }
            set
            {
                m_nBaudRate = value;
            }
        }
        public int DataBits
        {
            get
            {
                return m_nDataBits;
            }
            set
            {
                m_nDataBits = value;
            }
        }
        public int Parity
        {
            get
            {
                return m_nParity;
            }
            set
            {
                m_nParity = value;
            }
        }
        public int StopBit
        {
            get
            {
                return m_nStopBit;
            }
            set
            {
                m_nStopBit = value;
            }
        }
        /// <summary>
        /// Overwrites all five fields on every call, so it has to run before any custom values are
        /// applied, or it will replace them.
        /// </summary>
        public void InitDefault()
        {
            Port = 1;
            BaudRate = 19200;
            DataBits = 8;
            Parity = 0;
            StopBit = 1;
        }
    }
}
