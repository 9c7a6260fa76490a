/*
 * Holds the scale connection settings and stores them as XML in ISACConfig.icf, in a data folder
 * beside the executable. The settings are the serial port parameters, the drop address, three
 * startup flags and a process-flags word. Load reads each node in a fixed order and stops at the
 * first required node that is missing or unreadable; it returns false, and fields read before that
 * point stay updated. Write always rebuilds the whole document and overwrites the file.
 * InitDefault resets the flags and the drop address, and asks PortConfig to reset its own
 * defaults.
 */
using Zalnolia.quaraRen.Util;
using System.Xml;
using System.IO;
using System.Reflection;
using Zalnolia.quaraRen.Port;

namespace Zalnolia.quaraRen.Data
{
    public class QuaraRenConfig
    {
        public const byte NUM_OF_SCALES = 4;
        /// <summary>
        /// The static AppFolder property supplies this value once, when the type is first used, so
        /// the path follows the executing assembly's location.
        /// </summary>
        public static readonly string DIRECTORY = AppFolder + @"\data";
        private static readonly string PATH = DIRECTORY + @"\ISACConfig.icf";

        public static string AppFolder
        {
            get 
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }
        }

        private PortConfig m_PortConfig = new PortConfig();
        private byte m_nDropAddress;
        private bool m_bDiscoverISAC;
        private bool m_bAutoConnectISAC;
        private bool m_bSingleScaleMode;
        /// <summary>
        /// This starts at 0 and, unlike the other settings, InitDefault does not reset it.
        /// </summary>
        private ushort m_nProcessFlags = 0;

        public ushort ProcessFlags
        {
            get { return m_nProcessFlags; }
            set { m_nProcessFlags = value; }
        }

        public PortConfig PortConfig
        {
            get { return m_PortConfig; }
        }

        public byte DropAddress
        {
            get { return m_nDropAddress; }
            set { m_nDropAddress = value; }
        }

        public bool DiscoverISAC
        {
            get { return m_bDiscoverISAC; }
            set { m_bDiscoverISAC = value; }
        }

        public bool AutoConnectISAC
        {
            get { return m_bAutoConnectISAC; }
            set { m_bAutoConnectISAC = value; }
        }

        public bool SingleScaleMode
        {
            get { return m_bSingleScaleMode; }
            set { m_bSingleScaleMode = value; }
        }

        public bool Load()
        {
            // If the file is missing, the method returns false before any field changes.
            if (!File.Exists(PATH))
                return false;

            var doc = new XmlDocument();
            // With a null XmlResolver, the document does not fetch external resources such as DTDs
            // while it loads.
            doc.XmlResolver = null;
            doc.Load(PATH);
            int port;
            bool state;

            // Every path below is read relative to the document's first child, which is expected
            // to be the CONFIG element that Write creates.
            var root = doc.FirstChild;
            // The out variable port is reused for every integer node, not only the port number.
            if (!XmlHelper.ReadNode(root, "PORT/PORT_NUM", out port))
                return false;
            this.m_PortConfig.Port = port;

            if (!XmlHelper.ReadNode(root, "PORT/BAUD_RATE", out port))
                return false;
            this.m_PortConfig.BaudRate = port;

            if (!XmlHelper.ReadNode(root, "PORT/DATA_BIT", out port))
                return false;
            this.m_PortConfig.DataBits = port;

            if (!XmlHelper.ReadNode(root, "PORT/PARITY", out port))
                return false;
            this.m_PortConfig.Parity = port;

            if (!XmlHelper.ReadNode(root, "PORT/STOP_BIT", out port))
                return false;
            this.m_PortConfig.StopBit = port;

            if (!XmlHelper.ReadNode(root, "DROP_ADDRESS", out port))
                return false;
            // The int is narrowed to a byte by a plain cast; in the default unchecked context, 300
            // would become 44.
            this.DropAddress = (byte)port;

            // The node name DISCORVER_ISAC must match the spelling that Write uses, or the flag
            // fails to load and Load returns false.
            if (!XmlHelper.ReadNode(root, "DISCORVER_ISAC", out state))
                return false;
            this.DiscoverISAC = state;

            if (!XmlHelper.ReadNode(root, "AUTO_CONNECT", out state))
                return false;
            this.AutoConnectISAC = state;

            if (!XmlHelper.ReadNode(root, "SINGLE_SCALE_MODE", out state))
                return false;
            this.SingleScaleMode = state;

            // Unlike the nodes above, a failed read here does not fail the load; ProcessFlags then
            // gets whatever value ReadNode leaves in port, cast to ushort.
            XmlHelper.ReadNode(root, "PROCESS_FLAGS", out port);
            this.ProcessFlags = (ushort)port;

            return true;
        }

        /// <summary>
        /// Updates the port, baud rate, parity, data bits and drop address, then saves at once; the
        /// stop bit and the flags keep their current values.
        /// </summary>
        public void Write(string port, int boudRate, int parity, int dataBits, byte dropAddress)
        {
            // The port name is turned into a number by PortUtil before it is stored.
            this.PortConfig.Port = PortUtil.GetPortNumber(port);
            this.PortConfig.BaudRate = boudRate;
            this.PortConfig.Parity = parity;
            this.PortConfig.DataBits = dataBits;

            this.DropAddress = dropAddress;

            this.Write();
        }

        public void Write()
        {
            // The data folder is created first, because XmlDocument.Save does not create missing
            // directories.
            if (!Directory.Exists(DIRECTORY))
                Directory.CreateDirectory(DIRECTORY);

            XmlDocument doc = new XmlDocument();
            var root = XmlHelper.CreateNode(doc, "CONFIG");
            var portRoot = XmlHelper.CreateNode(root, "PORT");
            
            XmlHelper.CreateNode(root, "DROP_ADDRESS", this.DropAddress);
            XmlHelper.CreateNode(root, "DISCORVER_ISAC", this.DiscoverISAC);
            XmlHelper.CreateNode(root, "AUTO_CONNECT", this.AutoConnectISAC);
            XmlHelper.CreateNode(root, "SINGLE_SCALE_MODE", this.SingleScaleMode);
            XmlHelper.CreateNode(root, "PROCESS_FLAGS", this.ProcessFlags);

            // These node names must stay the same as the paths Load reads, such as PORT/PORT_NUM,
            // or a saved file will not load back.
            XmlHelper.CreateNode(portRoot, "PORT_NUM", this.PortConfig.Port);
            XmlHelper.CreateNode(portRoot, "BAUD_RATE", this.PortConfig.BaudRate);
            XmlHelper.CreateNode(portRoot, "DATA_BIT", this.PortConfig.DataBits);
            XmlHelper.CreateNode(portRoot, "PARITY", this.PortConfig.Parity);
            XmlHelper.CreateNode(portRoot, "STOP_BIT", this.PortConfig.StopBit);

            doc.Save(PATH);
        }

        public void InitDefault()
        {
            this.DropAddress = 0;
            this.DiscoverISAC = false;
            this.AutoConnectISAC = false;
            this.SingleScaleMode = false;
            this.m_PortConfig.InitDefault();
        }
    }
}
