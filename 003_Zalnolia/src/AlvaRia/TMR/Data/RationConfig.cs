/*
 * Describes one ration: a name, an id, a times-fed count, the ingredients read from its XML
 * element, and pens that RationManager attaches after parsing. Parse takes the name from the
 * "orderid" attribute and walks the child elements. It builds an IngredientConfig for each
 * Ingredient child and takes the times-fed count and the id from their own child elements. Other
 * children are ignored, and Parse itself never reads pens.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AlvaRia.TMR.Data
{
    public class RationConfig
    {
        public RationConfig()
        {
        }

        public RationConfig(string name)
        {
            this.m_sName = name;
        }

        public List<PenConfig> Pens
        {
            get { return this.m_lstPens; }
        }

        public List<IngredientConfig> Ingredients
        {
            get { return this.m_lstIngredients; }
        }

        public string Name
        {
            get { return this.m_sName; }
            set { this.m_sName = value; }
        }

        public int TimeFed
        {
            get { return this.m_nTimeFed; }
            set { this.m_nTimeFed = value; }
        }

        public string Id
        {
            get { return m_sId; }
            set { m_sId = value; }
        }
        
        public void AddPen(PenConfig pen)
        {
            this.m_lstPens.Add(pen);
        }

        public void AddIngredient(IngredientConfig ingredient)
        {
            this.m_lstIngredients.Add(ingredient);
        }

        /// <summary>
        /// Returns the name, so the object shows by name wherever it is converted to text.
        /// </summary>
        public override string ToString()
        {
            return this.m_sName;
        }

        public bool Parse(XmlNode nodeRation)
        {
            try
            {
                // If the "orderid" attribute is missing, the indexer yields null and .Value
                // throws; the catch returns false with nothing added.
                this.Name = nodeRation.Attributes["orderid"].Value;

                foreach (XmlNode node in nodeRation.ChildNodes)
                {
                    if (node.Name == "Ingredient")
                    {
                        IngredientConfig ingredient = new IngredientConfig();
                        ingredient.Parse(node);

                        this.AddIngredient(ingredient);
                    }
                    else if (node.Name == "RationTimesFed")
                    {
                        // A non-numeric value throws here and Parse returns false, but ingredients
                        // added before this child stay on the list.
                        m_nTimeFed = Int32.Parse(node.InnerText);
                    }
                    else if (node.Name == "RationID")
                    {
                        Id = node.InnerText;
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
        /// Begins with a backslash so RationManager.Load() can append it to AppManager.DataFolder.
        /// </summary>
        public const string FileName = @"\Rations.xml";

        private string m_sName;
        private int m_nTimeFed;
        private string m_sId;
        /// <summary>
        /// Both lists are created with the object and never replaced, so Pens and Ingredients never
        /// return null.
        /// </summary>
        private List<PenConfig> m_lstPens = new List<PenConfig>();
        private List<IngredientConfig> m_lstIngredients = new List<IngredientConfig>();
    }
}
