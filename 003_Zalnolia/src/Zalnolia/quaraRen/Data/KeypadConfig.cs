/*
 * Stores five keypad calibration settings and saves them as attributes on one root element in an
 * XML file under QuaraRenConfig.DIRECTORY. Load runs only when the file exists and matches
 * attributes by name. It ignores unknown attributes and leaves the field for any absent attribute
 * unchanged. A parse error makes it return false, with attributes read before that point already
 * applied. Write creates the directory if needed and rewrites the whole file from the current
 * properties, using the same attribute names that Load looks for.
 */
using System.IO;
using System.Xml;
using Zalnolia.quaraRen.Util;
using Zalnolia.quaraRen.Manager;

namespace Zalnolia.quaraRen.Data
{
    public class KeypadConfig
    {
        /// <summary>
        /// The path is fixed once, when the type is first used, from QuaraRenConfig.DIRECTORY.
        /// </summary>
        public static readonly string PATH = QuaraRenConfig.DIRECTORY + "\\KeyPadConfig.icf";

        public float LinearCalWeight
        {
            get { return this.m_fLinearCalWeight; }
            set { this.m_fLinearCalWeight = value; }
        }
        public float MaximumFullScaleDelta
        {
            get { return this.m_fMaximumFullScaleDelta; }
            set { this.m_fMaximumFullScaleDelta = value; }
        }
        public float ZeroDelta
        {
            get { return this.m_fZeroDelta; }
            set { this.m_fZeroDelta = value; }
        }
        public byte IsFirstCall
        {
            get { return this.m_nIsFirstCall; }
            set { this.m_nIsFirstCall = value; }
        }
        public ushort ProcessEnableFlags
        {
            get { return this.m_nProcessEnableFlags; }
            set { this.m_nProcessEnableFlags = value; }
        }

        public bool Load()
        {
            try
            {
                if (!File.Exists(PATH)) return false;
                
                XmlDocument doc = new XmlDocument();
                doc.Load(PATH);
                // The document's first node must be the element holding the attributes; any other
                // node type has null Attributes, which throws and makes Load return false.
                foreach (XmlAttribute att in doc.FirstChild.Attributes)
                {
                    switch (att.Name)
                    {
                        case "LinearCalWeight":
                            // float.Parse uses the current culture's decimal separator.
                            m_fLinearCalWeight = float.Parse(att.Value);
                            break;
                        case "MaximumFullScaleDelta":
                            m_fMaximumFullScaleDelta = float.Parse(att.Value);
                            break;
                        case "ZeroDelta":
                            m_fZeroDelta = float.Parse(att.Value);
                            break;
                        case "IsFirstCall":
                            // byte.Parse rejects values above 255, and ushort.Parse below rejects
                            // values above 65535.
                            m_nIsFirstCall = byte.Parse(att.Value);
                            break;
                        case "ProcessEnableFlags":
                            m_nProcessEnableFlags = ushort.Parse(att.Value);
                            break;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Write()
        {
            // Unlike Load, Write catches nothing, so I/O errors reach the caller.
            if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
            {
                Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
            }
            XmlDocument doc = new XmlDocument();
            XmlNode rootNode = XmlHelper.CreateNode(doc, "KeyPadConfig");
            XmlHelper.CreateAttribute(rootNode, "LinearCalWeight", this.LinearCalWeight);
            XmlHelper.CreateAttribute(rootNode, "MaximumFullScaleDelta", this.MaximumFullScaleDelta);
            XmlHelper.CreateAttribute(rootNode, "ZeroDelta", this.ZeroDelta);
            XmlHelper.CreateAttribute(rootNode, "IsFirstCall", this.IsFirstCall);
            XmlHelper.CreateAttribute(rootNode, "ProcessEnableFlags", this.ProcessEnableFlags);

            // Save the document to a file.
            doc.Save(PATH);
        }

        private float m_fLinearCalWeight;
        private float m_fMaximumFullScaleDelta;
        private float m_fZeroDelta;
        private byte m_nIsFirstCall;
        private ushort m_nProcessEnableFlags;
    }
}
