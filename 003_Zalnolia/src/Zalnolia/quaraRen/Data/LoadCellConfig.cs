/*
 * Holds the settings of one load cell (id, capacity, mV, PGAGain, noise and assignment) and saves
 * or loads a list of them as XML at data\LoadCellConfig.icf. The static Write creates the
 * directory if needed, builds a LoadCells root, has each cell append a Cell element with six
 * attributes, and saves. The static Load reads the file back, clears the caller's list and adds
 * one object per Cell child of the document's first node. Both methods catch every exception and
 * return false instead.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Data
{
    public class LoadCellConfig
    {
        public const string DIRECTORY = "data";
        /// <summary>
        /// This is a relative path, so it resolves against the process's current directory; Write
        /// creates DIRECTORY before saving here.
        /// </summary>
        private const string PATH = "data\\LoadCellConfig.icf";

        private byte m_nCellId;
        private float m_fCapacity;
        private float m_fmV;
        private byte m_nPGAGain;
        private float m_fCellNoise;
        private byte m_nCellAssingment;

        /// <summary>
        /// A default cell has id 0, and every other value keeps its zero default.
        /// </summary>
        public LoadCellConfig()
            : this( 0 )
        {
        }

        public LoadCellConfig( byte id )
        {
            m_nCellId = id;
        }

        public byte CellId
        {
            get { return m_nCellId; }
            set { m_nCellId = value; }
        }

        public float Capacity
        {
            get { return m_fCapacity; }
            set { m_fCapacity = value; }
        }

        public float mV
        {
            get { return m_fmV; }
            set { m_fmV = value; }
        }

        public byte PGAGain
        {
            get { return m_nPGAGain; }
            set { m_nPGAGain = value; }
        }

        public float CellNoise
        {
            get { return m_fCellNoise; }
            set { m_fCellNoise = value; }
        }

        public byte CellAssignment
        {
            get { return m_nCellAssingment; }
            set { m_nCellAssingment = value; }
        }

        #region File Operation
        public static bool Load( List<LoadCellConfig> lstCells )
        {
            try
            {
                // A missing file returns false before the list is touched, so the caller's
                // existing entries remain.
                if ( !File.Exists( PATH ) )
                {
                    return false;
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load( PATH );
                // The list is cleared only after the XML has parsed. A parse error leaves the list
                // intact, but an error in a later Cell leaves it holding only the cells read
                // before that error.
                lstCells.Clear();

                // If the first node is an XML declaration or comment rather than the element, it
                // has no Cell children, so the list ends up empty while Load still returns true.
                XmlNode nodeRoot = doc.FirstChild;
                foreach ( XmlNode node in nodeRoot.ChildNodes )
                {
                    // Child nodes with any other name are skipped.
                    if ( node.Name == "Cell" )
                    {
                        LoadCellConfig cell = new LoadCellConfig();
                        cell.Load( node );
                        lstCells.Add( cell );
                    }
                }
                
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Every attribute must be present and parse. A missing attribute makes the indexer return
        /// null, and a value like "abc" fails to parse; either exception propagates to the static
        /// Load, which returns false. For example, id="3" capacity="500" gives CellId 3 and
        /// Capacity 500.
        /// </summary>
        private void Load( XmlNode node )
        {
            m_nCellId = byte.Parse( node.Attributes["id"].Value );
            m_fCapacity = float.Parse( node.Attributes["capacity"].Value );
            m_fmV = float.Parse( node.Attributes["mV"].Value );
            m_nPGAGain = byte.Parse( node.Attributes["pga"].Value );
            m_fCellNoise = float.Parse( node.Attributes["noise"].Value );
            m_nCellAssingment = byte.Parse( node.Attributes["assignment"].Value );
        }

        /// <summary>
        /// Saving replaces any previous file at PATH.
        /// </summary>
        public static bool Write( List<LoadCellConfig> lstCells )
        {
            try
            {
                if ( !Directory.Exists( DIRECTORY ) )
                {
                    Directory.CreateDirectory( DIRECTORY );
                }

                XmlDocument doc = new XmlDocument();
                XmlNode nodeRoot = XmlHelper.CreateNode( doc, "LoadCells" );

                foreach ( LoadCellConfig lstCell in lstCells )
                {
                    lstCell.Write( nodeRoot );
                }
                doc.Save( PATH );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// These attribute names must match the ones the private Load reads, or saved files will
        /// fail to load.
        /// </summary>
        private void Write( XmlNode nodeParent )
        {
            XmlNode node = XmlHelper.CreateNode( nodeParent, "Cell" );
            XmlHelper.CreateAttribute( node, "id", CellId );
            XmlHelper.CreateAttribute( node, "capacity", Capacity );
            XmlHelper.CreateAttribute( node, "mV", mV );
            XmlHelper.CreateAttribute( node, "pga", PGAGain );
            XmlHelper.CreateAttribute( node, "noise", CellNoise );
            XmlHelper.CreateAttribute( node, "assignment", CellAssignment );
        }

        #endregion

    }
}
