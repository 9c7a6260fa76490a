/*
 * Records one unloading run and saves it as an XML file. The ration and feeder names, the start
 * and end times, and an ordered list of per-pen results are filled in through the properties and
 * AddPen/RemovePen. Write then picks an unused file name in the Unloading folder under
 * AppManager.DataFolder. It emits the header fields followed by one Pen element per list entry.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;
using Zalnolia.quaraRen.Util;

using AlvaRia.TMR.Manager;

namespace AlvaRia.TMR.Data
{
    public class UnloadInfo
    {
        public UnloadInfo()
        {  }

        public static readonly string Folder = AppManager.DataFolder + "/Unloading/";

        #region // Property values
        string m_sRation = string.Empty;
        public string Ration
        {
            get { return m_sRation; }
            set { m_sRation = value; }
        }

        string m_sFeeder = string.Empty;
        public string Feeder
        {
            get { return m_sFeeder; }
            set { m_sFeeder = value; }
        }

		/// <summary>
		/// Start and end times default to the moment the object is created, so callers set them
		/// explicitly when the run is timed.
		/// </summary>
		DateTime m_dStartTime = DateTime.Now;
		public DateTime StartTime
		{
			get { return m_dStartTime; }
			set { m_dStartTime = value; }
		}
		
		DateTime m_dEndTime = DateTime.Now;
		public DateTime EndTime
		{
			get { return m_dEndTime; }
			set { m_dEndTime = value; }
		}
        #endregion 
		
		/// PenInfo
		List<PenInfo> m_lstPens = new List<PenInfo>();
		/// <summary>
		/// Per-pen result: target and unloaded amounts, target and actual cow counts, and when the
		/// pen was served.
		/// </summary>
		public class PenInfo
		{
			string m_sName;
			float m_fTargetAmount;
			float m_fLoadAmount;
			int m_nTargetCows;
			int m_nActualCows;
			DateTime m_dTime;
			public string Name
			{
				get { return m_sName; }
				set { m_sName = value; }
			}
			public float TargetAmount
			{
				get { return m_fTargetAmount; }
				set { m_fTargetAmount = value; }
			}
			public float UnloadAmount
			{
				get { return m_fLoadAmount; }
				set { m_fLoadAmount = value; }
			}
			public DateTime Time
			{
				get { return m_dTime; }
				set { m_dTime = value; }
			}
			public int TargetCows
			{
				get { return m_nTargetCows; }
				set { m_nTargetCows = value; }
			}
			public int ActualCows
			{
				get { return m_nActualCows; }
				set { m_nActualCows = value; }
			}
		}
		
		public void AddPen(PenInfo info)
		{
			m_lstPens.Add(info);
		}
		
		/// <summary>
		/// PenInfo does not override equality, so this removes the first entry that is the same
		/// instance.
		/// </summary>
		public void RemovePen(PenInfo info)
		{
			m_lstPens.Remove(info);
		}
		
		/// <summary>
		/// Returns the live list, not a copy, so changes made through it are what Write saves.
		/// </summary>
		public List<PenInfo> UnloadPens { get { return m_lstPens; } }
		
		/// <summary>
		/// Creates the Unloading folder if needed, then builds "UnLoad" from the year, month and
		/// day without zero padding. It appends the lowest index from 1 up whose .xml file does not
		/// yet exist, so a second save on the same day gets index 2.
		/// </summary>
		string GetUnloadName()
		{
			if (!Directory.Exists(AppManager.DataFolder + "/Unloading/"))
	            Directory.CreateDirectory(AppManager.DataFolder + "/Unloading/");
	
			string sfilename = string.Format("/Unloading/UnLoad{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			int index = 1;
			string path;
			while (true)
			{
				path = AppManager.DataFolder + sfilename + index.ToString() + ".xml";
				if (!File.Exists(path))
					return path;
				index++;
			}
		}

		/// <summary>
		/// Pen elements are written in list order; an empty list yields only the four header
		/// elements.
		/// </summary>
		public void Write()
		{
			string filename = GetUnloadName();
			XmlDocument doc = new XmlDocument();
			XmlNode root = XmlHelper.CreateNode(doc, "Unloading");
            XmlHelper.CreateNode(root, "RationName", Ration);
            XmlHelper.CreateNode(root, "FeederName", Feeder);
			// Times are written to whole-second precision with the format's literal T and Z
			// characters.
			XmlHelper.CreateNode(root, "StartTime", StartTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
			XmlHelper.CreateNode(root, "EndTime", EndTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
			foreach (PenInfo pen in m_lstPens)
			{
				XmlNode xn = XmlHelper.CreateNode(root, "Pen");
				XmlHelper.CreateNode(xn, "Name", pen.Name);
				XmlHelper.CreateNode(xn, "TargetAmount", pen.TargetAmount);
				XmlHelper.CreateNode(xn, "UnloadAmount", pen.UnloadAmount);
				XmlHelper.CreateNode(xn, "TargetNumberCows", pen.TargetCows);
				XmlHelper.CreateNode(xn, "ActualNumberCows", pen.ActualCows);
				XmlHelper.CreateNode(xn, "Time", pen.Time.ToString("yyyy-MM-ddTHH:mm:ssZ"));
			}
			doc.Save(filename);
		}
	}
}
