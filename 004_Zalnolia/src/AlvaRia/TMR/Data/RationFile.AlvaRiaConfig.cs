/*
 * Holds the end-of-load stable time, the weight deviation and the password. The constructor starts
 * from defaults, and Load overwrites any value its XML file supplies.
 */
using AlvaRia.TMR.Manager;
using System.Xml;

namespace AlvaRia.TMR.Data
{
    /// <summary>
    /// End-of-load settings and the password prompt's password. Defaults apply when the file is
    /// missing or a node is absent; the password has none, so without it no entry is accepted.
    /// </summary>
    public class AlvaRiaConfig
    {
        /// <summary>
        /// Starts with a backslash because it is appended straight to AppManager.DataFolder.
        /// </summary>
        public const string FileName = "\\AlvaRiaConfig.xml";

        byte m_bStableTime;
        float m_fDeviationPercent;
        string m_sPassword;

        public AlvaRiaConfig()
        {
            Default();
        }

        public byte StableTime
        {
            get { return m_bStableTime; }
            set { m_bStableTime = value; }
        }

        public float DeviationPercentage
        {
            get { return m_fDeviationPercent; }
            set { m_fDeviationPercent = value; }
        }

        public string Password
        {
            get { return m_sPassword; }
            set { m_sPassword = value; }
        }

        /// <summary>
        /// Resets only the stable time (6) and the deviation (0.05); the password keeps whatever it
        /// held.
        /// </summary>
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
                // A missing or malformed file throws here, so Load returns false with the defaults
                // untouched.
                doc.Load(AppManager.DataFolder + FileName);

                XmlNode node = doc.SelectSingleNode("Config/EndLoad/NoChangeInSecond");
                if (node != null)
                {
                    // A non-numeric value or one outside 0 to 255 throws. Load then returns false,
                    // keeping the settings read earlier and skipping the rest.
                    m_bStableTime = byte.Parse(node.InnerText);
                }

                node = doc.SelectSingleNode("Config/EndLoad/WeighDeviationPercent");
                if (node != null)
                {
                    // float.Parse follows the current culture's decimal separator.
                    m_fDeviationPercent = float.Parse(node.InnerText);
                }

                node = doc.SelectSingleNode("Config/Password");
                if (node != null)
                {
                    m_sPassword = node.InnerText;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
