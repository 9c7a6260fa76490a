/*
 * Holds two end-of-load settings, a stability time and a weight deviation value, which start at
 * defaults and can be overwritten from an XML file in the application data folder. Load replaces a
 * value only when its node exists, so a missing node keeps the earlier value. Any failure, such as
 * a missing file or text that will not parse, makes Load return false, and values read before the
 * failure stay changed.
 */
using System.Xml;
using AlvaRia.TMR.Manager;

namespace AlvaRia.TMR.Data
{
    public class AlvaRiaConfig
    {
        /// <summary>
        /// Begins with a backslash so it can be appended directly to AppManager.DataFolder.
        /// </summary>
        public const string FileName = @"\AlvaRiaConfig.xml";
        
        private byte m_bStableTime;
        private float m_fDeviationPercent;

        /// <summary>
        /// Calling Default here means the object holds usable values even if Load is never called
        /// or fails.
        /// </summary>
        public AlvaRiaConfig()
        {
            this.Default();
        }

        public byte StableTime
        {
            get { return this.m_bStableTime; }
            set { this.m_bStableTime = value; }
        }

        public float DeviationPercentage
        {
            get { return this.m_fDeviationPercent; }
            set { this.m_fDeviationPercent = value; }
        }

        public void Default()
        {
            m_bStableTime = 6;
            m_fDeviationPercent = 0.05f;
        }

        public bool Load()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AppManager.DataFolder + AlvaRiaConfig.FileName);

                XmlNode node = doc.SelectSingleNode("Config/EndLoad/NoChangeInSecond");
                if (node != null)
                {
                    // byte.Parse throws on text outside 0 to 255 or not numeric; the catch below
                    // turns that into a false result.
                    m_bStableTime = byte.Parse(node.InnerText);
                }

                node = doc.SelectSingleNode("Config/EndLoad/WeighDeviationPercent");
                if (node != null)
                {
                    // float.Parse uses the current culture's decimal separator.
                    m_fDeviationPercent = float.Parse(node.InnerText);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
