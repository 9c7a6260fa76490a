// Stand-in for the SerialNET serial-port library (third-party, not available): only the members that
// Zalnolia.quaraRen.Port.SyncPort and PortUtil call. Port COM<n> is the device file named COM<n> in
// the folder given by the environment variable SERIALNET_DIR (default /tmp/serialnet), e.g. a
// symlink to /dev/ttyS0 or to the pseudo-terminal of the ISAC simulator (stubs/isac/isac.py). The
// file is opened, read and written through libc, because Mono's SerialPort fails on a
// pseudo-terminal. Baud rate, parity and stop bits are held only: a pseudo-terminal has no line
// settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SerialNET
{
	public delegate void OnRead(string data);

	public delegate void OnForceClose(int nErrorCode);

	public enum Parity
	{
		NONE,
		EVEN,
		ODD
	}

	public enum StopBits
	{
		ONE
	}

	/// <summary>
	/// Only holds the key it is given.
	/// </summary>
	public class License
	{
		private string m_sLicenseKey;

		public string LicenseKey
		{
			set { m_sLicenseKey = value; }
		}
	}

	/// <summary>
	/// One serial port. Enabled = true opens COM&lt;ComPort&gt;; a reader thread then raises OnRead
	/// with each whole frame from StartTrigger to EndTrigger, and OnForceClose when the device goes
	/// away.
	/// </summary>
	public class Port
	{
		private const int O_RDWR = 2;
		private const int O_NOCTTY = 0x100;
		private const short POLLIN = 1;
		private const int EINTR = 4;
		private const int EAGAIN = 11;

		[StructLayout(LayoutKind.Sequential)]
		private struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		[DllImport("libc", SetLastError = true)]
		private static extern int open(string path, int flags);

		[DllImport("libc", SetLastError = true)]
		private static extern int close(int fd);

		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr read(int fd, byte[] buf, IntPtr count);

		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

		[DllImport("libc", SetLastError = true)]
		private static extern int access(string path, int mode);

		[DllImport("libc", SetLastError = true)]
		private static extern int tcflush(int fd, int queue);

		[DllImport("libc", SetLastError = true)]
		private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

		private int m_nComPort;
		private string m_sStartTrigger = "";
		private string m_sEndTrigger = "";
		private int m_nBaudRate;
		private Parity m_Parity;
		private StopBits m_StopBits;
		private OnRead m_eOnRead;
		private OnForceClose m_eOnForceClose;
		private object m_Lock = new object();
		private int m_nFd = -1;
		private volatile bool m_bRunning;
		private Thread m_Reader;
		private StringBuilder m_Buffer = new StringBuilder();

		public int ComPort
		{
			set { m_nComPort = value; }
		}

		public string StartTrigger
		{
			set { m_sStartTrigger = value ?? ""; }
		}

		public string EndTrigger
		{
			set { m_sEndTrigger = value ?? ""; }
		}

		public int BaudRate
		{
			set { m_nBaudRate = value; }
		}

		public Parity Parity
		{
			set { m_Parity = value; }
		}

		public StopBits StopBits
		{
			set { m_StopBits = value; }
		}

		public event OnRead OnRead
		{
			add { m_eOnRead += value; }
			remove { m_eOnRead -= value; }
		}

		public event OnForceClose OnForceClose
		{
			add { m_eOnForceClose += value; }
			remove { m_eOnForceClose -= value; }
		}

		/// <summary>
		/// The folder holding the COM&lt;n&gt; device files.
		/// </summary>
		private static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("SERIALNET_DIR");
				return string.IsNullOrEmpty(dir) ? "/tmp/serialnet" : dir;
			}
		}

		/// <summary>
		/// The port numbers whose COM&lt;n&gt; file exists, n = 0..255, in ascending order.
		/// </summary>
		public static byte[] List
		{
			get
			{
				List<byte> ports = new List<byte>();
				for (int n = 0; n <= 255; n++)
				{
					// access follows links, so a link left by a simulator that is gone does not count.
					if (access(Path.Combine(Folder, "COM" + n), 0) == 0)
					{
						ports.Add((byte)n);
					}
				}
				return ports.ToArray();
			}
		}

		/// <summary>
		/// Setting true opens the device file and starts the reader; false stops and closes it.
		/// Opening a missing file throws IOException.
		/// </summary>
		public bool Enabled
		{
			get { return m_bRunning; }
			set
			{
				if (value)
				{
					Open();
				}
				else
				{
					Close();
				}
			}
		}

		private void Open()
		{
			lock (m_Lock)
			{
				if (m_bRunning)
				{
					return;
				}
				string path = Path.Combine(Folder, "COM" + m_nComPort);
				int fd = open(path, O_RDWR | O_NOCTTY);
				if (fd < 0)
				{
					throw new IOException("Unable to open " + path + " (errno " + Marshal.GetLastWin32Error() + ").");
				}
				// Bytes left from an earlier user of the device are dropped (TCIFLUSH; fails
				// harmlessly on a file that is not a terminal).
				tcflush(fd, 0);
				m_nFd = fd;
				m_Buffer.Length = 0;
				m_bRunning = true;
				m_Reader = new Thread(new ThreadStart(ReadLoop));
				m_Reader.IsBackground = true;
				m_Reader.Start();
			}
		}

		private void Close()
		{
			Thread reader;
			lock (m_Lock)
			{
				if (!m_bRunning)
				{
					return;
				}
				m_bRunning = false;
				reader = m_Reader;
			}
			// The reader notices the flag within its 100 ms poll; from inside a handler it is the
			// reader itself, which then leaves its loop without touching the file again.
			if (reader != Thread.CurrentThread)
			{
				reader.Join();
			}
			CloseFile();
		}

		private void CloseFile()
		{
			lock (m_Lock)
			{
				if (m_nFd >= 0)
				{
					close(m_nFd);
					m_nFd = -1;
				}
			}
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Writes the string as bytes, one byte per char.
		/// </summary>
		public void Write(string data)
		{
			byte[] bytes = StringToByteArray(data);
			int fd = m_nFd;
			if (!m_bRunning || fd < 0)
			{
				throw new IOException("Port is not open.");
			}
			int done = 0;
			while (done < bytes.Length)
			{
				byte[] rest = new byte[bytes.Length - done];
				Array.Copy(bytes, done, rest, 0, rest.Length);
				int n = (int)write(fd, rest, (IntPtr)rest.Length);
				if (n < 0)
				{
					int errno = Marshal.GetLastWin32Error();
					if (errno == EINTR || errno == EAGAIN)
					{
						continue;
					}
					throw new IOException("Write failed (errno " + errno + ").");
				}
				done += n;
			}
		}

		private void ReadLoop()
		{
			byte[] buf = new byte[256];
			PollFd[] fds = new PollFd[1];
			while (m_bRunning)
			{
				fds[0].fd = m_nFd;
				fds[0].events = POLLIN;
				fds[0].revents = 0;
				int r = poll(fds, 1, 100);
				if (!m_bRunning)
				{
					break;
				}
				int errno = 0;
				if (r > 0)
				{
					int n = (int)read(m_nFd, buf, (IntPtr)buf.Length);
					if (n > 0)
					{
						m_Buffer.Append(ByteArrayToString(buf, n));
						RaiseFrames();
						continue;
					}
					if (n < 0)
					{
						errno = Marshal.GetLastWin32Error();
					}
				}
				else if (r == 0)
				{
					continue;
				}
				else
				{
					errno = Marshal.GetLastWin32Error();
				}
				if (errno == EINTR || errno == EAGAIN)
				{
					continue;
				}
				// End of file or a read error: the device has gone away.
				m_bRunning = false;
				CloseFile();
				OnForceClose handler = m_eOnForceClose;
				if (handler != null)
				{
					handler(errno);
				}
			}
		}

		/// <summary>
		/// Raises OnRead for each whole frame in the buffer; bytes before a start trigger are
		/// dropped, an unfinished frame waits for more bytes.
		/// </summary>
		private void RaiseFrames()
		{
			while (m_bRunning)
			{
				string text = m_Buffer.ToString();
				int start = m_sStartTrigger.Length == 0 ? 0 : text.IndexOf(m_sStartTrigger, StringComparison.Ordinal);
				if (start < 0)
				{
					int keep = Math.Min(text.Length, m_sStartTrigger.Length - 1);
					m_Buffer.Remove(0, text.Length - keep);
					return;
				}
				int end = m_sEndTrigger.Length == 0 ? text.Length : text.IndexOf(m_sEndTrigger, start + m_sStartTrigger.Length, StringComparison.Ordinal);
				if (end < 0)
				{
					m_Buffer.Remove(0, start);
					return;
				}
				if (m_sStartTrigger.Length > 0)
				{
					// A frame cut short is dropped for the start trigger that follows it.
					start = text.LastIndexOf(m_sStartTrigger, end - 1, end - start, StringComparison.Ordinal);
				}
				end += m_sEndTrigger.Length;
				m_Buffer.Remove(0, end);
				OnRead handler = m_eOnRead;
				if (handler != null)
				{
					handler(text.Substring(start, end - start));
				}
			}
		}

		/// <summary>
		/// One char per byte, each char having the byte's value.
		/// </summary>
		public static string ByteArrayToString(byte[] data)
		{
			return ByteArrayToString(data, data.Length);
		}

		private static string ByteArrayToString(byte[] data, int length)
		{
			char[] chars = new char[length];
			for (int i = 0; i < length; i++)
			{
				chars[i] = (char)data[i];
			}
			return new string(chars);
		}

		/// <summary>
		/// One byte per char, the low 8 bits of each char.
		/// </summary>
		public static byte[] StringToByteArray(string data)
		{
			byte[] bytes = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				bytes[i] = (byte)data[i];
			}
			return bytes;
		}
	}
}
