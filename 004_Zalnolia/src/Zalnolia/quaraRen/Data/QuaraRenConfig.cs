/*
 * Holds serial-port, drop-address and startup settings for the device link and keeps them as XML
 * in ISACConfig.icf, in a data folder beside the executable. Load fills the fields from that file.
 * Write builds a fresh CONFIG document from the current fields and overwrites the file.
 * InitDefault resets the values in memory without touching disk. The element names Write creates
 * must match the paths Load reads, DISCORVER_ISAC as spelled included, or a saved file stops
 * loading.
 */
#region Using Directives

using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Port;

#endregion

namespace Zalnolia.quaraRen.Data
{
	public class QuaraRenConfig
	{
		public const byte NUM_OF_SCALES = 4;
		public static readonly string DIRECTORY = AppFolder + @"\data";
		/// <summary>
		/// Built from DIRECTORY, which is declared above it; static field initializers run in
		/// textual order, so DIRECTORY is already set here.
		/// </summary>
		static readonly string PATH = DIRECTORY + @"\ISACConfig.icf";

		public static string AppFolder
		{
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ); }
		}

		byte m_nDropAddress;
		bool m_bDiscoverISAC = false;
		bool m_bAutoConnectISAC = false;
		bool m_bSingleScaleMode = false;
		ushort m_nProcessFlags = 0x0000;
		PortConfig m_PortConfig = new PortConfig();
		
		public ushort ProcessFlags
		{
			get{ return m_nProcessFlags; }
			set{ m_nProcessFlags = value; }
		}

		public PortConfig PortConfig
		{
			get{ return m_PortConfig; }
		}
		
		public byte DropAddress
		{
			get{ return m_nDropAddress; }
			set{ m_nDropAddress = value; }
		}
	
		public bool DiscoverISAC
		{
			get{ return m_bDiscoverISAC; }
			set{ m_bDiscoverISAC = value; }
		}

		public bool AutoConnectISAC
		{
			get{ return m_bAutoConnectISAC; }
			set{ m_bAutoConnectISAC = value; }
		}

		public bool SingleScaleMode
		{
			get{ return m_bSingleScaleMode; }
			set{ m_bSingleScaleMode = value; }
		}

		public bool Load()
		{
			// A missing file returns false with no field changed.
			if( !File.Exists( PATH ) ) return false;

			XmlDocument doc = new XmlDocument();
			// A null resolver keeps external DTDs and entities from being fetched while the file
			// loads.
			doc.XmlResolver = null;
			doc.Load( PATH );

			int nVal;
			bool bVal;

			// Takes the first child node as the root; every path below is read relative to it.
			XmlNode xnConfig = doc.FirstChild;

			// Required values are read in turn, and the first missing or unreadable one returns
			// false. Fields read before it stay updated, so a file lacking PARITY keeps the new
			// port, baud rate and data bits.
			if( !XmlHelper.ReadNode( xnConfig, "PORT/PORT_NUM", out nVal ) ) return false;
			m_PortConfig.Port = nVal;

			if( !XmlHelper.ReadNode( xnConfig, "PORT/BAUD_RATE", out nVal ) ) return false;
			m_PortConfig.BaudRate = nVal;

			if( !XmlHelper.ReadNode( xnConfig, "PORT/DATA_BIT", out nVal ) ) return false;
			m_PortConfig.DataBits = nVal;

			if( !XmlHelper.ReadNode( xnConfig, "PORT/PARITY", out nVal ) ) return false;
			m_PortConfig.Parity = nVal;

			if( !XmlHelper.ReadNode( xnConfig, "PORT/STOP_BIT", out nVal ) ) return false;
			m_PortConfig.StopBit = nVal;

			if( !XmlHelper.ReadNode( xnConfig, "DROP_ADDRESS", out nVal ) ) return false;
			// The cast keeps only the low 8 bits, so a stored 300 loads as 44.
			this.DropAddress = (byte)nVal;

			if( !XmlHelper.ReadNode( xnConfig, "DISCORVER_ISAC", out bVal ) ) return false;
			this.DiscoverISAC = bVal;

			if( !XmlHelper.ReadNode( xnConfig, "AUTO_CONNECT", out bVal ) ) return false;
			this.AutoConnectISAC = bVal;

			if( !XmlHelper.ReadNode( xnConfig, "SINGLE_SCALE_MODE", out bVal ) ) return false;
			this.SingleScaleMode = bVal;

			// Optional: the result is not checked, so a file without this element still loads, and
			// nVal holds whatever ReadNode assigned to the out parameter.
			XmlHelper.ReadNode( xnConfig, "PROCESS_FLAGS", out nVal );
			this.ProcessFlags = (ushort)nVal;

			return true;
		}

		/// <summary>
		/// Updates port, baud rate, parity, data bits and drop address, then saves every field;
		/// stop bit and the flags keep their current values.
		/// </summary>
		public void Write( string port, int boudRate, int parity, int dataBits, byte dropAddress )
		{
			this.PortConfig.Port = PortUtil.GetPortNumber( port );
			this.PortConfig.BaudRate = boudRate;		
			this.PortConfig.Parity = parity;
			this.PortConfig.DataBits = dataBits;
			this.DropAddress = dropAddress;

			Write();
		}

		public void Write()
		{
			// The folder must exist first, or doc.Save throws on the missing directory.
			if( !Directory.Exists( DIRECTORY ) ) Directory.CreateDirectory( DIRECTORY );

			XmlDocument doc = new XmlDocument();
			XmlNode xnConfig = XmlHelper.CreateNode( doc, "CONFIG" );
			// PORT is created before DROP_ADDRESS and filled afterwards; Load reads by path, so
			// element order does not matter.
			XmlNode xnPort = XmlHelper.CreateNode( xnConfig, "PORT" );


			XmlHelper.CreateNode( xnConfig, "DROP_ADDRESS", this.DropAddress );
			XmlHelper.CreateNode( xnConfig, "DISCORVER_ISAC", this.DiscoverISAC );
			XmlHelper.CreateNode( xnConfig, "AUTO_CONNECT", this.AutoConnectISAC );
			XmlHelper.CreateNode( xnConfig, "SINGLE_SCALE_MODE", this.SingleScaleMode );
			XmlHelper.CreateNode( xnConfig, "PROCESS_FLAGS", this.ProcessFlags );

			XmlHelper.CreateNode( xnPort, "PORT_NUM", this.PortConfig.Port );
			XmlHelper.CreateNode( xnPort, "BAUD_RATE", this.PortConfig.BaudRate );
			XmlHelper.CreateNode( xnPort, "DATA_BIT", this.PortConfig.DataBits );
			XmlHelper.CreateNode( xnPort, "PARITY", this.PortConfig.Parity );
			XmlHelper.CreateNode( xnPort, "STOP_BIT", this.PortConfig.StopBit );
			doc.Save( PATH );
		}
	
		/// <summary>
		/// ProcessFlags keeps its value, and nothing is written to disk.
		/// </summary>
		public void InitDefault()
		{
			this.DropAddress = 0;
			this.DiscoverISAC = false;
			this.AutoConnectISAC = false;
			this.SingleScaleMode = false;
			this.PortConfig.InitDefault();
		}
	}
}
