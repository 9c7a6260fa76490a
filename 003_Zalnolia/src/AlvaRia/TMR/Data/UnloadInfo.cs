/*
 * Collects the record of one unloading run (order, ration, feeder, start and end times, and a list
 * of per-pen amounts) and writes it as a new XML file in the application data folder. Callers fill
 * the properties and pens, then call Write. Write picks an unused file name through GetUnloadName
 * and saves the document there. AddPen, RemovePen and UnloadPens all work on the same single pen
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalnolia.quaraRen.Util ;
using AlvaRia.TMR.Manager;
using System.IO;

namespace AlvaRia.TMR.Data
{
    public class UnloadInfo
    {
        /// <summary>
        /// One pen's entry: its name, target and unloaded amounts, and a time, each written as a
        /// child element of a Pen node by Write.
        /// </summary>
        public class PenInfo
        {
            private string m_sName;
            public string Name
            {
                get { return m_sName; }
                set { m_sName = value; }
            }

            private float m_fTargetAmount;
            public float TargetAmount
            {
                get { return m_fTargetAmount; }
                set { m_fTargetAmount = value; }
            }

            private float m_fLoadAmount;
            /// <summary>
            /// Backed by m_fLoadAmount and written to the file under the element name UnloadAmount.
            /// </summary>
            public float UnloadAmount
            {
                get { return m_fLoadAmount; }
                set { m_fLoadAmount = value; }
            }

            private DateTime m_dTime;
            public DateTime Time
            {
                get { return m_dTime; }
                set { m_dTime = value; }
            }
        }

        private string m_sOrderId = string.Empty;
        public string OrderId
        {
            get { return m_sOrderId; }
            set { m_sOrderId = value; }
        }
       
        private string m_sRation = string.Empty;
        public string Ration
        {
            get { return m_sRation; }
            set { m_sRation = value; }
        }

        private string m_sFeeder = string.Empty;
        public string Feeder
        {
            get { return m_sFeeder; }
            set { m_sFeeder = value; }
        }

        /// <summary>
        /// Both times default to the moment the object is constructed, so a record written without
        /// setting them shows its creation time for start and end.
        /// </summary>
        private DateTime m_dStartTime = DateTime.Now;
        public DateTime StartTime
        {
            get { return m_dStartTime; }
            set { m_dStartTime = value; }
        }

        private DateTime m_dEndTime = DateTime.Now;
        public DateTime EndTime
        {
            get { return m_dEndTime; }
            set { m_dEndTime = value; }
        }

        private List<PenInfo> m_lstPens = new List<PenInfo>();

        public void AddPen(PenInfo info)
        {
            m_lstPens.Add(info);
        }

        public void RemovePen(PenInfo info)
        {
            m_lstPens.Remove(info);
        }


        /// <summary>
        /// Returns the internal list itself, so adding or removing through it changes what Write
        /// saves, just as AddPen and RemovePen do.
        /// </summary>
        public List<PenInfo> UnloadPens
        {
            get { return m_lstPens; }
        }

        /// <summary>
        /// Builds the path from the data folder, "/UnLoad", the current year, month and day as
        /// plain numbers, a counter starting at 1 and ".xml". It returns the first such path for
        /// which no file exists. For example, if the files with counter 1 and 2 already exist for
        /// the current prefix, the result ends in 3.xml. The path is only checked, not created, so
        /// the file first appears when Write saves it.
        /// </summary>
        private string GetUnloadName()
        {
            string sFile = string.Format("/UnLoad{0}{1}{2}" ,
                    System.DateTime.Now.Year,
                    System.DateTime.Now.Month,
                    System.DateTime.Now.Day);
            int i =1;
            string sFileName;
            do
            {
                sFileName = AppManager.DataFolder  + sFile + i.ToString()+".xml";
                if (!File.Exists(sFileName))
                    return sFileName;
                i++;
            }
            while (true);

        }

        public void Write()
        {
            string sFile = GetUnloadName();
            XmlDocument doc = new XmlDocument();
            // The root node returned here is the parent for every element added below.
            XmlNode root = XmlHelper.CreateNode(doc, "Unloading");

            XmlHelper.CreateNode(root, "RationName", this.Ration);
            XmlHelper.CreateNode(root, "FeederName", this.Feeder);
            XmlHelper.CreateNode(root, "StartTime", this.StartTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            XmlHelper.CreateNode(root, "EndTime", this.EndTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            XmlNode nodePen;
            // Pens are written in list order; an empty list still yields a file with the four
            // header elements and no Pen nodes.
            foreach (PenInfo info in this.m_lstPens)
            {
                nodePen = XmlHelper.CreateNode(root, "Pen");
                XmlHelper.CreateNode(nodePen, "Name", info.Name);
                XmlHelper.CreateNode(nodePen, "TargetAmount", info.TargetAmount);
                XmlHelper.CreateNode(nodePen, "UnloadAmount", info.UnloadAmount);
                XmlHelper.CreateNode(nodePen, "Time", info.Time.ToString("yyyy-MM-ddTHH:mm:ssZ"));

            }
            // Saves under the name chosen at the start of Write, so two calls in a row produce two
            // separate files with consecutive counters.
            doc.Save(sFile);
            
        }
       
    }
}
