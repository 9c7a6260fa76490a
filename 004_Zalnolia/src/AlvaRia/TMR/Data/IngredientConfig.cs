/*
 * Holds one ingredient's settings and fills them from an XML element whose children are matched by
 * tag name. Parse copies each recognised child value into the private fields, then copies the
 * parsed dry matter into ActualDryMatter so the two start out equal. After that, ActualDryMatter
 * can change on its own through its setter and be put back with SetDefaultDryMatter.
 */
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Data;
using System.Xml;

namespace AlvaRia.TMR.Data
{
    public class IngredientConfig
    {
        /// <summary>
        /// Public field as well as the backing store for Name; ToString returns it, so the object
        /// shows as its name wherever ToString is used.
        /// </summary>
        public string m_sName = null;
        private float m_fAmount;
        private string m_sTypeTransition;
        private int m_nIngrdientType;
        private float m_fDryMatter;
        private float m_fActualDryMatter;
        private bool m_bModifiable;

        /// <summary>
        /// Constructor
        /// </summary>
        public IngredientConfig() { }
        /// <summary>
        /// Constructors
        /// </summary>
        public IngredientConfig(string name, float amount, float dryMatter)
        {
            m_sName = name;
            m_fAmount = amount;
            // This constructor leaves ActualDryMatter at 0 until SetDefaultDryMatter is called.
            m_fDryMatter = dryMatter;
        }

        public string Name
        {
            get 
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }
        public float Amount
        {
            get
            {
                return m_fAmount;
            }
            set
            {
                m_fAmount = value;
            }
        }
        public string TypeTransition
        {
            get 
            {
                return m_sTypeTransition;
            }
            set
            {
                m_sTypeTransition = value;
            }
        }

        public override string ToString()
        {
            return m_sName;
        }

        public int IngredientType
        {
            get
            {
                return m_nIngrdientType;
            }
            set
            {
                m_nIngrdientType = value;
            }
        }

        public float DryMatter
        {
            get { return m_fDryMatter; }
            set { m_fDryMatter = value; }
        }

        public float ActualDryMatter
        {
            get { return m_fActualDryMatter; }
            set { m_fActualDryMatter = value; }
        }
        public bool Modifiable
        {
            get { return m_bModifiable; }
            set { m_bModifiable = value; }
        }

        /// <summary>
        /// Puts the working dry matter back to the configured value; Parse calls it last, so each
        /// parse leaves ActualDryMatter equal to DryMatter.
        /// </summary>
        public void SetDefaultDryMatter()
        {
            m_fActualDryMatter = m_fDryMatter;
        }
        /// <summary>
        /// Parse xml node
        /// </summary>
        public void Parse(XmlNode node)
        {
            // Unknown child elements are ignored. Fields whose elements are missing keep the
            // values they had before, so parsing into an existing instance only overwrites what
            // the XML contains.
            foreach (XmlNode xmlChildNode in node.ChildNodes)
            {
                if (xmlChildNode.Name == "IngredientName")
                {
                    m_sName = xmlChildNode.InnerText;
                }
                else if (xmlChildNode.Name == "IngredientAmount")
                {
                    // float.Parse and int.Parse throw on text that is not a number, which ends the
                    // loop before SetDefaultDryMatter runs.
                    m_fAmount = float.Parse(xmlChildNode.InnerText);
                }
                else if (xmlChildNode.Name == "IngredientDryMatter")
                {
                    m_fDryMatter = float.Parse(xmlChildNode.InnerText);
                    // Modifiable is read only here, from an attribute of the dry matter element
                    // with false passed as the default, so it is untouched when that element is
                    // absent.
                    Modifiable = XmlHelper.ReadAttribute(xmlChildNode, "modifiable", false);
                }
                else if (xmlChildNode.Name == "IngredientType")
                {
                    m_nIngrdientType = int.Parse(xmlChildNode.InnerText);
                }
                else if (xmlChildNode.Name == "IngredientTypeTransition")
                {
                    m_sTypeTransition = xmlChildNode.InnerText;
                }
            }
            // Runs after the loop so it copies the newly parsed dry matter rather than the earlier
            // one.
            SetDefaultDryMatter();
        }
    }
}
