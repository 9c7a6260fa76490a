/*
 * Records one feed loading run: the ration and feeder names, start and end times, and a list of
 * per-ingredient target and loaded figures. Callers set the properties and add IngredientInfo
 * entries, then call Write. Write picks an unused file name in the application data folder and
 * saves the record as one XML document, optionally followed by Pen elements. Each Write goes to a
 * path that did not exist when it was chosen, so earlier saves are not overwritten.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;

namespace AlvaRia.TMR.Data
{
    public class LoadInfo
    {
        string m_sOrderId = string.Empty;
        string m_sRation = string.Empty;
        string m_sFeeder = string.Empty;
        /// <summary>
        /// Both times default to the moment the LoadInfo is constructed, so a record saved without
        /// setting them shows nearly equal start and end times.
        /// </summary>
        DateTime m_dStartTime = DateTime.Now;
        DateTime m_dEndTime = DateTime.Now;
        /// <summary>
        /// The list is created once and never replaced; LoadIngredients returns this same instance,
        /// so edits made through it are what Write saves.
        /// </summary>
        List<IngredientInfo> m_lstIngredients = new List<IngredientInfo>();
        /// <summary>
        /// One ingredient line of the load: target and actual amounts and dry matter, a time stamp
        /// and a transition kind, all settable with no checks.
        /// </summary>
        public class IngredientInfo
        {
            string m_sName;
            float m_fTargetAmount;
            float m_fTargetDryMatter;
            float m_fLoadAmount;
            float m_fActualDryMatter;
            DateTime m_dTime;
            TypeTransition m_eTransition;

            public string Name
            {
                set
                {
                    m_sName = value;
                }
                get
                {
                    return m_sName;
                }
            }

            public float TargetAmount 
            {
                set
                {
                    m_fTargetAmount = value;
                }
                get
                {
                    return m_fTargetAmount;
                }
            }

             public float TargetDryMatter
            {
                set
                {
                    m_fTargetDryMatter = value;
                }
                get
                {
                    return m_fTargetDryMatter;
                }
            }

            public float LoadAmount 
            {
                set
                {
                    m_fLoadAmount = value;
                }
                get
                {
                    return m_fLoadAmount;
                }
            }

            public float ActualDryMatter
            {
                set
                {
                    m_fActualDryMatter = value;
                }
                get
                {
                    return m_fActualDryMatter;
                }
            }

            public DateTime IngredientTime
            {
                set
                {
                    m_dTime = value;
                }
                get
                {
                    return m_dTime;
                }
            }

            public TypeTransition TypeTransition
            {
                set
                {
                    m_eTransition = value;
                }
                get
                {
                    return m_eTransition;
                }
            }
        }

        public string OrderId
        {
            set
            {
                m_sOrderId = value;
            }
            get
            {
                return m_sOrderId;
            }
        }

        public string Ration
        {
            set
            {
                m_sRation = value;
            }
            get
            {
                return m_sRation;
            }
        }

        public string Feeder
        {
            set
            {
                m_sFeeder = value;
            }
            get
            {
                return m_sFeeder;
            }
        }

        public DateTime StartTime
        {
            set
            {
                m_dStartTime = value;
            }
            get
            {
                return m_dStartTime;
            }
        }

        public DateTime EndTime
        {
            set
            {
                m_dEndTime = value;
            }
            get
            {
                return m_dEndTime;
            }
        }

        /// <summary>
        /// Duplicates are allowed; adding the same instance twice makes Write output it twice.
        /// </summary>
        public void AddIngredient(IngredientInfo info)
        {
            m_lstIngredients.Add(info);
        }

        /// <summary>
        /// IngredientInfo does not override Equals, so this matches by reference; only the first
        /// match is removed, and an entry not in the list is ignored.
        /// </summary>
        public void RemoveIngredient(IngredientInfo info)
        {
            m_lstIngredients.Remove(info);
        }

        public List<IngredientInfo> LoadIngredients
        {
            get
            {
                return m_lstIngredients;
            }
        }

        /// <summary>
        /// Builds a path from today's date and a counter starting at 1, and returns the first path
        /// with no existing file.
        /// </summary>
        private string GetLoadName()
        {
            // Month and day are not zero-padded, so month 3 and day 7 add the digits 37, not 0307,
            // after the year.
            string baseName = string.Format("/Load{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            int index=1;
            string name ;
            while (true)
            {
                // The counter goes straight after the date digits: with month 3 and day 7, index 1
                // ends the name in 371.xml; if that file exists, index 2 gives 372.xml.
                name = AppManager.DataFolder + baseName + index.ToString() + ".xml";
                if (!System.IO.File.Exists(name))
                {
                    return name;
                }

                index++;
            }
        }

        /// <summary>
        /// Writes the same record with no Pen elements.
        /// </summary>
        public void Write()
        {
            Write(new List<PenConfig>());
        }

        /// <summary>
        /// The same record followed by one Pen element per pen (PenName, TargetNumberCows,
        /// ActualNumberCows, AmountFed).
        /// </summary>
        public void Write(List<PenConfig> pens)
        {
            // Save at the end is the only step that touches the disk, so an exception while
            // building the document leaves no file behind.
            string strFile = GetLoadName();

            XmlDocument xmlDoc = new XmlDocument();

            XmlNode root = XmlHelper.CreateNode(xmlDoc, "Loading");
            XmlHelper.CreateNode(root, "RationName", this.Ration);
            XmlHelper.CreateNode(root, "FeederName", this.Feeder);
            // HH gives a 24-hour clock, and T and Z are written as literal letters; a time of
            // 14:05:09 comes out as T14:05:09Z after the date.
            XmlHelper.CreateNode(root, "StartTime", this.StartTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            XmlHelper.CreateNode(root, "EndTime", this.EndTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));

            XmlNode node;
            // Ingredients are written in list order, each as one Ingredient element directly under
            // the root.
            foreach (IngredientInfo info in this.m_lstIngredients)
            {
                node = XmlHelper.CreateNode(root, "Ingredient");
                XmlHelper.CreateNode(node, "Name", info.Name);
                XmlHelper.CreateNode(node, "TargetAmount", info.TargetAmount);
                XmlHelper.CreateNode(node, "TargetDryMatter", info.TargetDryMatter);
                XmlHelper.CreateNode(node, "LoadAmount", info.LoadAmount);
                XmlHelper.CreateNode(node, "ActualDryMatter", info.ActualDryMatter);
                XmlHelper.CreateNode(node, "Time", info.IngredientTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
                // The cast stores the enum's number, not its name.
                XmlHelper.CreateNode(node, "TypeTransition", (int)info.TypeTransition);
            }
            // Pen elements always come after every Ingredient element; each pen fills the node it
            // is given.
            foreach (PenConfig pen in pens)
            {
                pen.Write(XmlHelper.CreateNode(root, "Pen"));
            }
            xmlDoc.Save(strFile);
        }

    }
}
