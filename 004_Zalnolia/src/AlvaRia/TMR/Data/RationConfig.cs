/*
 * Holds one ration's name, id, times-fed count and its pen and ingredient lists, and fills them
 * from an XML ration element through Parse. Parse reads child elements by name and builds an
 * IngredientConfig for each Ingredient child, so the ingredient list grows in document order.
 * Folder and FileName give the Rations.xml path under AppManager.DataFolder, fixed once when the
 * type is first used.
 */
using System.Collections.Generic;
using AlvaRia.TMR.Manager;
using System.Xml;

namespace AlvaRia.TMR.Data
{
    public class RationConfig
    {
        int m_nTimeFed;
        string m_sName = string.Empty;
        string m_sId = string.Empty;

        /// <summary>
        /// Pens and Ingredients hand out these same lists, so callers can change them directly as
        /// well as through AddPen and AddIngredient.
        /// </summary>
        List<PenConfig> m_lstPens = new List<PenConfig>();
        List<IngredientConfig> m_lstIngredients = new List<IngredientConfig>();

        public static readonly string Folder = AppManager.DataFolder + "\\Ration\\";
        public static readonly string FileName = Folder+"Rations.xml";

        public RationConfig() { }

        public RationConfig(string name) 
        { 
            m_sName = name; 
        }
        public List<PenConfig> Pens
        {
            get { return m_lstPens; }
        }

        public List<IngredientConfig> Ingredients
        {
            get { return m_lstIngredients; }
        }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        public int TimeFed
        {
            get { return m_nTimeFed; }
            set { m_nTimeFed = value; }
        }

        public string Id
        {
            get { return m_sId; }
            set { m_sId = value; }
        }

        public void AddPen(PenConfig pen)
        {
            m_lstPens.Add(pen);
        }
        public void AddIngredient(IngredientConfig ingredient)
        {
            m_lstIngredients.Add(ingredient);
        }

        public override string ToString()
        {
            return m_sName;
        }

        /// <summary>
        /// Children with other names are skipped. A repeated scalar element overwrites the earlier
        /// value, and calling Parse again appends the ingredients a second time.
        /// </summary>
        public bool Parse(XmlNode nodeRation)
        {
            try
            {
               
                foreach (XmlNode node in nodeRation.ChildNodes)
                {
                    if (node.Name == "Ingredient")
                    {
                        IngredientConfig ingredient = new IngredientConfig();
                        ingredient.Parse(node);
                        AddIngredient(ingredient);
                    }
                    else if (node.Name == "RationTimesFed")
                    {
                        // A non-numeric count throws and Parse returns false, while any
                        // ingredients or values read before it stay in place.
                        this.m_nTimeFed = int.Parse(node.InnerText);
                    }
                    else if (node.Name == "RationID")
                    {
                        Id = node.InnerText;
                    }
                    else if (node.Name == "RationName")
                    {
                        this.Name = node.InnerText;
                    }
               }

               return true;
            }
            catch{
                return false;
            }
        }
    }
}
