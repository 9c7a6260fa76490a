/*
 * Holds five keypad settings in memory and saves or restores them as a file under
 * QuaraRenConfig.DIRECTORY. Write makes sure the directory exists, builds a KeyPadConfig element
 * with one attribute per setting through XmlHelper, and saves the document over any existing file.
 * Load reads the attributes of the document's first child node and matches them by name. Unknown
 * names are ignored, and any setting with no attribute keeps its current value.
 */
using System;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;
using System.Xml;
using System.IO;


namespace Zalnolia.quaraRen.Data
{
    /// <summary>
    /// Keypad calibration values, stored as attributes of one XML element in the quaraRen directory.
    /// </summary>
    public class KeypadConfig
    {
        /// <summary>
        /// The path is built once, when the type is first used, by joining the directory with a
        /// backslash separator.
        /// </summary>
        public static readonly string PATH = QuaraRenConfig.DIRECTORY + "\\KeyPadConfig.icf";
        

        private float m_fLinearCalWeight;
        private float m_fMaximumFullScaleDelta;
        private float m_fZeroDelta;
        private byte m_nIsFirstCall;
        private UInt16 m_nProcessEnableFlags;

        public float LinearCalWeight
        {
            get
            {
                return m_fLinearCalWeight;
            }
            set
            {
                m_fLinearCalWeight = value;
            }
        }
        public float MaximumFullScaleDelta
        {
            get
            {
                return m_fMaximumFullScaleDelta;
            }
            set
            {
                m_fMaximumFullScaleDelta = value;
            }
        }
        public float ZeroDelta
        {
            get
            {
                return m_fZeroDelta;
            }
            set
            {
                m_fZeroDelta = value;
            }
        }
        public Byte IsFirstCall
        {
            get
            {
                return m_nIsFirstCall;
            }
            set
            {
                m_nIsFirstCall = value;
            }
        }
        public UInt16 ProcessEnableFlags
        {
            get
            {
                return m_nProcessEnableFlags;
            }
            set
            {
                m_nProcessEnableFlags = value;
            }
        }
        /// <summary>
        /// Returns false when the file is missing or when any read or parse step throws. Settings
        /// parsed before the failure stay changed, so a failed load can leave a mix of old and new
        /// values. float.Parse and the integer Parse calls use the current culture's number format.
        /// </summary>
        public bool Load()
        {
            try
            {
                if (!File.Exists(PATH)) return false;

                XmlDocument doc = new XmlDocument();
                doc.Load(PATH);

                // Only the document's first child node is examined, so the settings element has to
                // come first in the file.
                foreach (XmlAttribute attribute in doc.FirstChild.Attributes)
                {
                    if (attribute.Name == "LinearCalWeight")
                    {
                        LinearCalWeight = float.Parse(attribute.Value);
                    }
                    else if (attribute.Name == "MaximumFullScaleDelta")
                    {
                        MaximumFullScaleDelta = float.Parse(attribute.Value);
                    }
                    else if (attribute.Name == "ZeroDelta")
                    {
                        ZeroDelta = float.Parse(attribute.Value);
                    }
                    else if (attribute.Name == "IsFirstCall")
                    {
                        // byte.Parse accepts 0 to 255 only; a larger value throws
                        // OverflowException, which ends the load with false.
                        IsFirstCall = byte.Parse(attribute.Value);
                    }
                    else if (attribute.Name == "ProcessEnableFlags")
                    {
                        // UInt16.Parse accepts 0 to 65535; anything outside that range makes the
                        // load fail the same way.
                        ProcessEnableFlags = UInt16.Parse(attribute.Value);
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
        /// Unlike Load, this catches nothing, so directory or file errors reach the caller.
        /// </summary>
        public void Write()
        {
            // The directory is created first because XmlDocument.Save does not create missing
            // directories.
            if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
            {
                Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
            }
            
            XmlDocument doc = new XmlDocument();
            XmlNode root = XmlHelper.CreateNode(doc, "KeyPadConfig");
            XmlHelper.CreateAttribute(root, "LinearCalWeight", this.LinearCalWeight);
            XmlHelper.CreateAttribute(root, "MaximumFullScaleDelta", this.MaximumFullScaleDelta);
            XmlHelper.CreateAttribute(root, "ZeroDelta", this.ZeroDelta);
            XmlHelper.CreateAttribute(root, "IsFirstCall", this.IsFirstCall);
            XmlHelper.CreateAttribute(root, "ProcessEnableFlags", this.ProcessEnableFlags);

            doc.Save(PATH);
			
        }
    }
}
