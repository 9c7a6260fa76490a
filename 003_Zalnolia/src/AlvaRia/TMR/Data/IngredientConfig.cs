/*
 * Holds one ingredient's name, amount, integer type code, transition text and two dry matter
 * values. The object is filled either by the three-argument constructor or by Parse, which reads
 * the child elements of an XML node. Parse copies the entered dry matter into the actual dry
 * matter at the end. The constructor does not make that copy, so ActualDryMatter stays 0 until
 * SetDefaultDryMatter or its setter is called. ToString returns just the name.
 */
using System;
using System.Xml;

namespace AlvaRia.TMR.Data
{
    public class IngredientConfig
    {
        public string m_sName = null;
        /// <summary>
        /// Has no initializer, so it is 0 until the constructor, the setter or an IngredientAmount
        /// element sets it.
        /// </summary>
        float m_fAmount;
        string m_sTypeTransition = null;
        int m_nIngrdientType = 0;
        float m_fDryMatter = 0;
        /// <summary>
        /// Kept apart from m_fDryMatter so a different actual value can be stored; it is 0 until
        /// SetDefaultDryMatter or the ActualDryMatter setter runs.
        /// </summary>
        float m_fActualDryMatter = 0;

        public IngredientConfig()
        {

        }

        /// <summary>
        /// Sets only the entered dry matter; ActualDryMatter keeps 0 here.
        /// </summary>
        public IngredientConfig(String name, float amount, float dryMatter)
        {
            m_sName = name;
            m_fAmount = amount;
            m_fDryMatter = dryMatter;
        }

        public String Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        public float Amount
        {
            get { return m_fAmount; }
            set { m_fAmount = value; }
        }

        public string TypeTransition
        {
            get { return m_sTypeTransition; }
            set { m_sTypeTransition = value; }
        }

        public override string ToString()
        {
            return m_sName;
        }

        /// <summary>
        /// Gets 0 = actual; 1 = "As Fed" for variable and fixed; 2 = trim Cal
        /// </summary>
        public Int32 IngredientType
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

        /// <summary>
        /// returns Entered Dry Matter.
        /// </summary>
        public float DryMatter
        {
            get
            {
                return m_fDryMatter;
            }
            set
            {
                m_fDryMatter = value;
            }
        }

        /// <summary>
        /// Gets or sets Entered Dry Matter or actual amount if supe moist is checked.
        /// </summary>
        public float ActualDryMatter
        {
            get
            {
                return m_fActualDryMatter;
            }
            set
            {
                m_fActualDryMatter = value;
            }
        }

        /// <summary>
        /// Overwrites any value stored through ActualDryMatter with the entered dry matter.
        /// </summary>
        public void SetDefaultDryMatter()
        {
            m_fActualDryMatter = m_fDryMatter;
        }

        /// <summary>
        /// Element names must match exactly, and unknown elements are skipped. float.Parse and
        /// int.Parse use the current culture and throw FormatException on bad text; fields already
        /// read stay changed and the final copy is not reached.
        /// </summary>
        public void Parse(XmlNode node)
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == "IngredientName")
                {
                    m_sName = childNode.InnerText;
                }
                else if (childNode.Name == "IngredientAmount")
                {
                    m_fAmount = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "IngredientDryMatter")
                {
                    m_fDryMatter = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "IngredientType")
                {
                    m_nIngrdientType = int.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "IngredientTypeTransition")
                {
                    m_sTypeTransition = childNode.InnerText;
                }
            }

            // Runs after the loop so it copies the last IngredientDryMatter read; with no such
            // element, the earlier m_fDryMatter is copied.
            SetDefaultDryMatter();
        }
    }
}
