/*
 * Holds one load cell's settings and saves or loads a whole list of them as an XML file at
 * data\LoadCellConfig.icf, relative to the working directory. Static Load fills a caller's list by
 * building one instance per Cell element and letting its private Load read the attributes. Static
 * Write has each instance append its own Cell element under a LoadCells node. Both report failure
 * by returning false rather than throwing.
 */
namespace Zalnolia.quaraRen.Data
{
    using Zalnolia.quaraRen.Util;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public class LoadCellConfig
    {
        private float m_fCapacity;
        private float m_fCellNoise;
        private byte m_nCellAssingment;
        private byte m_nCellId;
        private byte m_nPGAGain;
        private float m_fmV;
        public const string DIRECTORY = "data";
        private const string PATH = "data\\LoadCellConfig.icf";

        /// <summary>
        /// A new cell defaults to id 0 until Load or the CellId setter changes it.
        /// </summary>
        public LoadCellConfig() : this(0)
        {
        }

        public LoadCellConfig(byte id)
        {
            this.m_nCellId = id;
        }

        /// <summary>
        /// Returns false without touching the list when the file is absent. The list is cleared
        /// only after the document parses, so a malformed file leaves it intact. A bad Cell partway
        /// through leaves the cells read so far in the list and still returns false.
        /// </summary>
        public static bool Load(List<LoadCellConfig> lstCells)
        {
            bool flag;
            try
            {
                // The full path, as Mono's File.Exists does not map the backslash of a relative path.
                if (!File.Exists(Path.GetFullPath("data\\LoadCellConfig.icf")))
                {
                    return false;
                }
                XmlDocument document = new XmlDocument();
                // With no resolver, external references such as DTDs are not fetched while
                // loading.
                document.XmlResolver = null;
                document.Load("data\\LoadCellConfig.icf");
                lstCells.Clear();
                // The first node is taken as the root; only its children named Cell become
                // entries, and any others are skipped.
                XmlNode firstChild = document.FirstChild;
                foreach (XmlNode node2 in firstChild.ChildNodes)
                {
                    if (node2.Name == "Cell")
                    {
                        LoadCellConfig item = new LoadCellConfig();
                        item.Load(node2);
                        lstCells.Add(item);
                    }
                }
                flag = true;
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        private void Load(XmlNode node)
        {
            // Each of the six attributes is required. A missing one makes Attributes[...] null and
            // throws, and a value that is not numeric or is outside 0 to 255 for a byte also
            // throws; the static Load catches both.
            this.m_nCellId = byte.Parse(node.Attributes["id"].Value);
            this.m_fCapacity = float.Parse(node.Attributes["capacity"].Value);
            this.m_fmV = float.Parse(node.Attributes["mV"].Value);
            this.m_nPGAGain = byte.Parse(node.Attributes["pga"].Value);
            this.m_fCellNoise = float.Parse(node.Attributes["noise"].Value);
            this.m_nCellAssingment = byte.Parse(node.Attributes["assignment"].Value);
        }

        public static bool Write(List<LoadCellConfig> lstCells)
        {
            bool flag;
            try
            {
                // Creates the data folder on first save so Save does not fail on a missing
                // directory.
                if (!Directory.Exists("data"))
                {
                    Directory.CreateDirectory("data");
                }
                XmlDocument document = new XmlDocument();
                XmlNode nodeParent = XmlHelper.CreateNode(document, "LoadCells");
                foreach (LoadCellConfig config in lstCells)
                {
                    config.Write(nodeParent);
                }
                // Overwrites any previous file; an empty list writes no Cell elements.
                document.Save("data\\LoadCellConfig.icf");
                flag = true;
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        private void Write(XmlNode nodeParent)
        {
            // Attribute names match the ones the private Load reads.
            XmlNode node = XmlHelper.CreateNode(nodeParent, "Cell");
            XmlHelper.CreateAttribute(node, "id", this.CellId);
            XmlHelper.CreateAttribute(node, "capacity", this.Capacity);
            XmlHelper.CreateAttribute(node, "mV", this.mV);
            XmlHelper.CreateAttribute(node, "pga", this.PGAGain);
            XmlHelper.CreateAttribute(node, "noise", this.CellNoise);
            XmlHelper.CreateAttribute(node, "assignment", this.CellAssignment);
        }

        public float Capacity
        {
            get
            {
                return this.m_fCapacity;
            }
            set
            {
                this.m_fCapacity = value;
            }
        }

        public float CellNoise
        {
            get
            {
                return this.m_fCellNoise;
            }
            set
            {
                this.m_fCellNoise = value;
            }
        }

        public byte CellAssignment
        {
            get { return m_nCellAssingment; }
            set { m_nCellAssingment = value; }
        }

        public byte CellId
        {
            get
            {
                return this.m_nCellId;
            }
            set
            {
                this.m_nCellId = value;
            }
        }

        public byte PGAGain
        {
            get
            {
                return this.m_nPGAGain;
            }
            set
            {
                this.m_nPGAGain = value;
            }
        }

        public float mV
        {
            get
            {
                return this.m_fmV;
            }
            set
            {
                this.m_fmV = value;
            }
        }
    }
}
