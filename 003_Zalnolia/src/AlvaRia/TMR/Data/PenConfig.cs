/*
 * Holds one pen's feeding setup: name, animal count, amount fed, ration id and order id. It can be
 * filled from an XML element. Parse reads the orderid attribute and the known child elements, then
 * copies the animal count into ActualCows. ActualCows therefore starts equal to NumberOfAnimals
 * and can be changed on its own afterwards.
 */
using System;
using System.Xml;

namespace AlvaRia.TMR.Data 
{
    public class PenConfig 
    {
        #region Attribute

        private string	m_sOrderId;
        private string	m_sRationId;
        private string	m_sName;
        private int		m_nAnimalCount;
        private float	m_fAmountFed;
        /// <summary>
        /// Kept apart from m_nAnimalCount. It stays 0 after either constructor until it is set or
        /// SetDefaulActualCows runs.
        /// </summary>
        private int		m_nActualCows;

        #endregion

        #region Constructor

        public PenConfig()
        {
        }

        /// <summary>
        /// OrderId and RationId stay null here and ActualCows stays 0.
        /// </summary>
        public PenConfig(string name, int animalCount, float amountFed)
        {
            m_sName = name;
            m_nAnimalCount = animalCount;
            m_fAmountFed = amountFed;
        }

        #endregion

        #region Attribute Operations

        public string Name
        {
            set { m_sName = value; }
            get	{ return m_sName; }
        }
        public int NumberOfAnimals
        {
            set { m_nAnimalCount = value; }
            get { return m_nAnimalCount; }
        }
        public float AmountFed
        {
            set { m_fAmountFed = value; }
            get { return m_fAmountFed; }
        }
        public int ActualCows
        {
            set { m_nActualCows = value; }
            get { return m_nActualCows; }
        }
        public string RationId
        {
            set { m_sRationId = value; }
            get { return m_sRationId; }
        }
        public string OrderId
        {
            set { m_sOrderId = value; }
            get { return m_sOrderId; }
        }
        #endregion

        #region Override Operations

        public override string ToString()
        {
            return m_sName;
        }

        #endregion
 
        #region Operation

        public void SetDefaulActualCows()
        {
            m_nActualCows = m_nAnimalCount;
        }

        #endregion
 
        #region Parse
 
        public void Parse(XmlNode node)
        {
			// The element must carry an orderid attribute; when it is absent the indexer gives
			// null and reading Value throws.
			OrderId = node.Attributes["orderid"].Value;
            foreach(XmlNode xConfig in node.ChildNodes)
            {
                // Children with other names are skipped, and a repeated name overwrites the
                // earlier value. float.Parse and int.Parse use the current culture and throw on
                // non-numeric text.
                if(xConfig.Name == "PenAmountFed")	AmountFed = float.Parse(xConfig.InnerText);
                else if(xConfig.Name == "PenNumberCows")	NumberOfAnimals = int.Parse(xConfig.InnerText);
                else if(xConfig.Name == "PenName")	Name = xConfig.InnerText;
                else if (xConfig.Name == "RationID") RationId = xConfig.InnerText;
            }
            // This runs after the loop so ActualCows takes the parsed PenNumberCows. Without that
            // element it copies the count already held.
            SetDefaulActualCows();
        }
        #endregion
    }
}
