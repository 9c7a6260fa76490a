/*
 * Wraps a SerialNET port so that a request can be sent and its answer awaited synchronously. Open
 * configures and enables the port and hooks its read and forced-close events. Send writes the
 * bytes and blocks on an auto-reset event until OnRead stores a received frame and signals it, or
 * until the timeout passes. OnRead and the waiting Send share the received bytes through a single
 * field. Close unhooks the events and releases the port, and it also runs when the port reports a
 * forced close.
 */
using System;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Util;
using SerialNET;
using System.Threading;

namespace Zalnolia.quaraRen.Port
{
	/// <summary>
	/// Provide the functionalities to communicate with the ISAC device and its timeout is used.
	/// </summary>
	public class SyncPort
	{
		#region Varialbes
		private SerialNET.Port m_SerialPort;
        /// <summary>
        /// Starts unsignalled; OnRead sets it, and each successful wait resets it automatically.
        /// </summary>
        private AutoResetEvent m_eWaitResponse = new AutoResetEvent(false);
		private byte[] m_ReceivedData;
		#endregion

		#region Constructors
		public SyncPort()
		{
		}
		#endregion

		#region Methods
		
		public void Open(PortConfig portConfig)
		{
            // Clears any signal left from an earlier session so the first Send does not return an
            // old frame.
            this.m_eWaitResponse.Reset();
            if (this.IsOpened)
            {
                this.Close();
            }
            License license = new License();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                license.LicenseKey = "YOUR-SERIALNET-LICENSE-KEY-DESKTOP";
            }
            else
            {
                license.LicenseKey = "YOUR-SERIALNET-LICENSE-KEY-DEVICE";
            }
            this.m_SerialPort = new SerialNET.Port();
			m_SerialPort.ComPort	= portConfig.Port;
			// The start and end trigger bytes 0x05 and 0x0C mark the frame boundaries given to
			// SerialNET.
			m_SerialPort.StartTrigger	= SerialNET.Port.ByteArrayToString( new byte[] { 0x05 });
            m_SerialPort.EndTrigger = SerialNET.Port.ByteArrayToString(new byte[] { 0x0C });
			m_SerialPort.BaudRate	= portConfig.BaudRate;
            // Parity codes 0, 1 and 2 map to none, even and odd; any other value leaves the parity
            // as SerialNET set it.
            if (portConfig.Parity == 0)
            {
                this.m_SerialPort.Parity = SerialNET.Parity.NONE;
            }
            else if (portConfig.Parity == 1)
            {
                this.m_SerialPort.Parity = SerialNET.Parity.EVEN;
            }
            else if (portConfig.Parity == 2)
            {
                this.m_SerialPort.Parity = SerialNET.Parity.ODD;
            }
			m_SerialPort.StopBits = StopBits.ONE;
			m_SerialPort.OnRead += new OnRead(OnRead);
            m_SerialPort.OnForceClose += new OnForceClose(OnForceClose);
            m_SerialPort.Enabled = true;
		}

        public bool IsOpened
        {
            get
            {
                // Only tells whether a port object exists, not whether it is enabled; Send checks
                // both.
                return (this.m_SerialPort != null);
            }
        }

        public void Close()
        {
            if (this.m_SerialPort != null)
            {
                this.m_SerialPort.OnRead -= new OnRead(this.OnRead);
                this.m_SerialPort.OnForceClose -= new OnForceClose(this.OnForceClose);
                this.m_SerialPort.Enabled = false;
                this.m_SerialPort.Dispose();
                this.m_SerialPort = null;
            }
        }

        private void OnForceClose(int nErrorCode)
        {
            this.Close();
        }

        private void OnRead(string data)
        {
            this.m_ReceivedData = SerialNET.Port.StringToByteArray(data);
            this.m_eWaitResponse.Set();
        }

        private byte[] WaitForReponse(int timeout)
        {
            if (this.m_eWaitResponse.WaitOne(timeout, false))
            {
                return this.m_ReceivedData;
            }
            // Thrown when no frame arrives within the timeout, given in milliseconds.
            throw new SerialPortException("Unable to communicate with ISAC device.");
        }

        public byte[] Send(byte[] data, int timeout)
        {
            if ((this.m_SerialPort == null) || !this.m_SerialPort.Enabled)
            {
                throw new SerialPortException("COM port is not opened.");
            }
            string s = SerialNET.Port.ByteArrayToString(data);
            this.m_SerialPort.Write(s);
            return this.WaitForReponse(timeout);
        }

        public byte[] Send(byte[] data)
        {
            // Uses a 2000 ms timeout.
            return this.Send(data, 2000);
        }

        public bool Send(byte[] bInPacket, out byte[] bOutPacket, int timeout)
        {
            bOutPacket = null;
            // Any exception from the inner Send, whether the port is not open or the wait timed
            // out, becomes a false result with bOutPacket left null.
            try
            {
                bOutPacket = this.Send(bInPacket, timeout);
                return true;
            }
            catch
            {
                // No need to do nothing.
            }
            return false;
        }
		#endregion
	}
}
