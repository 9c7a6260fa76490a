using System;
using System.IO;
using System.Xml;
using Zalnolia.quaraRen.Util;
using System.Collections.Generic;

namespace Zalnolia.quaraRen.Data
{
	/// <summary>
	/// Manages the units and their conversions.
	/// </summary>
	public class UnitController
	{
		/// <summary>
		/// The file name is fixed under the shared config directory; Load and Write both use it.
		/// </summary>
		private readonly string	PATH	= QuaraRenConfig.DIRECTORY + "\\units.icf";
		///<summary>
		///Holds unit configurations
		///</summary>
		private List<UnitConfig> m_lstUnitConfigs	= new List<UnitConfig>();
		
		/// <summary>
		/// Builds the built-in list with [New] first and [None] last; Load and AddUnit depend on
		/// that order.
		/// </summary>
		public void LoadDefault(List<UnitConfig> lstUnits)
		{
			UnitConfig u			= new UnitConfig("[New]");
			lstUnits.Add(u);
			u						= new UnitConfig("LB");
			// Each factor multiplies a value in this unit to give the target unit; for example 10
			// LB times 0.4535924 gives 4.535924 KG.
			u.SetConversion("KG"	, 0.4535924F);
			u.SetConversion("OZ"	, 16.0F);
			u.SetConversion("TN"	, 0.0005F);
			u.SetConversion("T"		, 0.0004535924F);
			u.SetConversion("G"		, 453.5924F);
			lstUnits.Add(u);

			u						= new UnitConfig("KG");
			u.SetConversion("LB"	, 2.204623F);
			u.SetConversion("OZ"	, 35.27396F);
			u.SetConversion("TN"	, 0.001102311F);
			u.SetConversion("T"		, 0.001F);
			u.SetConversion("G"		, 1000F);
			lstUnits.Add(u);

			u						= new UnitConfig("OZ");
			u.SetConversion("LB"	, 0.0625F);
			u.SetConversion("KG"	, 0.02834952F);
			u.SetConversion("TN"	, 0.00003125F);
			u.SetConversion("T"		, 0.00002834952F);
			u.SetConversion("G"		, 28.34952F);
			lstUnits.Add(u);

			u						= new UnitConfig("TN");
			u.SetConversion("LB"	, 2000F);
			u.SetConversion("KG"	, 907.1848F);
			u.SetConversion("OZ"	, 32000F);
			u.SetConversion("T"		, 0.9071847F);
			u.SetConversion("G"		, 907184.8F);
			lstUnits.Add(u);

			u						= new UnitConfig("T");
			u.SetConversion("LB"	, 2204.623F);
			u.SetConversion("KG"	, 1000F);
			u.SetConversion("OZ"	, 35273.96F);
			u.SetConversion("TN"	, 1.102311F);
			u.SetConversion("G"		, 1000000F);
			lstUnits.Add(u);

			u						= new UnitConfig("G");
			u.SetConversion("LB"	, 0.002204623F);
			u.SetConversion("KG"	, 0.001F);
			u.SetConversion("OZ"	, 0.03527396F);
			u.SetConversion("TN"	, 0.000001102311F);
			u.SetConversion("T"		, 0.000001F);
			lstUnits.Add(u);

			u						= new UnitConfig("[None]");
			lstUnits.Add(u);

		}

		/**
		<summary>Lists the units and their conversions used in the application</summary>
		<value>string list of units (properties)</value>
	
		**/
		public List<UnitConfig> Units
		{
			get { return m_lstUnitConfigs; }
		}
		/// <summary>
		/// Loads the units from the XML document
		/// </summary>
		public void Load()
		{
			// Any failure while reading or parsing the file drops all loaded units and falls back
			// to the defaults.
			try
			{
				//load the file
				m_lstUnitConfigs.Clear();
				//if the file doesn't exist
				if(!File.Exists(PATH))
				{
					LoadDefault(m_lstUnitConfigs);
					return;
				}
				//create the XML document to pull the unit attributes from
				XmlDocument doc		    = new XmlDocument();
				//load the units from the XML file
				doc.Load(PATH);
				//set the the unit properties in this class
				XmlNode unitsNode		= doc.FirstChild;
				// Only children of the document's first node are read, so the root element must
				// come first in the file.
				foreach(XmlNode unitNode in unitsNode.ChildNodes)
				{
					if(unitNode.Name.ToUpper() == "UNIT")
					{
						// Unit elements with no name attribute are skipped silently.
						if(unitNode.Attributes["name"] != null)
						{
							UnitConfig config	=	new UnitConfig(unitNode.Attributes["name"].Value);
							m_lstUnitConfigs.Add(config);
							// The unit is added before its conversions are read, but a parse
							// failure there still triggers the catch, which replaces the whole
							// list.
							LoadConversion(unitNode, config);
						}//end if unit name
					}//end if Unit
				}//end if foreach child
				//force the [New] unit as the first unit
				InsertUnit(UnitConfig.NEW, 0);
				//force the [None] unit as the last unit 
				InsertUnit(UnitConfig.NONE, m_lstUnitConfigs.Count);
			}
			catch
			{
				//handle the error by manually inserting the units
				m_lstUnitConfigs.Clear();
				LoadDefault(m_lstUnitConfigs);
			}//end try/catch exception

		}

		/// <summary>
		/// Load the specific unit conversion
		/// </summary>
		/// <param name="nodeParent"></param>
		/// <param name="unit"></param>
		private void LoadConversion(XmlNode nodeParent, UnitConfig unit)
		{
			// Conversions come from the attributes of the unit's first child only; a unit element
			// with no children throws and triggers the defaults.
			foreach(XmlAttribute attribute in nodeParent.FirstChild.Attributes)
			{
				// float.Parse uses the current culture, so Write must format the values the same
				// way.
				unit.SetConversion(attribute.Name, float.Parse(attribute.Value));
			}
		}

		/// <summary>
		/// Write the unit xml to file
		/// </summary>
		public void Write()
		{
			//if the directory doesn't exist
			if(!Directory.Exists(QuaraRenConfig.DIRECTORY))
				Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
			XmlDocument xmlDoc		= new XmlDocument();
			XmlNode unitsNode		= XmlHelper.CreateNode(xmlDoc, "Units");
			// [New] and [None] are written too; Load skips reinserting them because InsertUnit
			// ignores names already present.
			foreach(UnitConfig unit in m_lstUnitConfigs)
			{
				XmlNode unitNode		= XmlHelper.CreateNode(unitsNode, "Unit");
				XmlHelper.CreateAttribute(unitNode, "name", unit.UnitName);
				WriteConversion(unitNode, unit);
			}
			xmlDoc.Save(PATH);
		}

		/// <summary>
		/// Write specific unit conversions to xml
		/// </summary>
		/// <param name="nodeParent"></param>
		/// <param name="unit"></param>
		private void WriteConversion(XmlNode nodeParent, UnitConfig unit)
		{
			XmlNode conversionNode	= XmlHelper.CreateNode(nodeParent, "Conversion");
			System.Collections.IDictionaryEnumerator enumerator	= unit.Conversions;
			while(enumerator.MoveNext())
			{
				XmlHelper.CreateAttribute(conversionNode, enumerator.Key.ToString(), enumerator.Value);
			}
		}

		/// <summary>
		/// Finds whether the unit exists in the collection
		/// </summary>
		/// <param name="findUnit">the unit to find</param>
		/// <returns>true if the unit exists</returns>
		public bool Contains(string findUnit)
		{
			// Matching ignores case, so "kg" and "KG" count as the same unit.
			foreach(UnitConfig unit in m_lstUnitConfigs)
				if(findUnit.ToLower() == unit.UnitName.ToLower())
					return true;
			return false;
		}

		/// <summary>
		/// Appends a unit to the list (before the [None] item)
		/// </summary>
		/// <param name="unit">the unit to insert</param>
		public void AddUnit(string unit)
		{
			// Inserts before the last item, assuming [None] is last; on an empty list this index
			// is -1 and Insert throws.
			InsertUnit(unit, m_lstUnitConfigs.Count - 1);
		}

		/// <summary>
		/// Insert the unit into the wanted position
		/// </summary>
		/// <param name="unit">the unit to insert</param>
		/// <param name="pos">the position in the list</param>
		private void InsertUnit(string unit, int pos)
		{
			// Existing names, compared without regard to case, are not inserted twice, so the
			// position is ignored for them.
			if(!Contains(unit))
			{
				UnitConfig u		= new UnitConfig(unit);
				m_lstUnitConfigs.Insert(pos, u);
			}
		}
		
		/// <summary>
		/// Finds whether a unit exists in the collection
		/// </summary>
		/// <param name="unit">the unit to find</param>
		/// <returns>the unit configuration from the collection</returns>
		public UnitConfig FindUnit(string unit)
		{
			foreach(UnitConfig uConfig in m_lstUnitConfigs)
				if(uConfig.UnitName.ToLower() == unit.ToLower())
					return uConfig;
			return null;
		}

		/// <summary>
		/// Set a specific unit conversion
		/// </summary>
		/// <param name="priUnit">the primary unit</param>
		/// <param name="secUnit">the other unit to convert the primary to</param>
		/// <param name="conversion">the multiplier</param>
		public void SetConversion(string priUnit, string secUnit, float conversion)
		{
			if(!Contains(priUnit))
				return;
			UnitConfig u			= FindUnit(priUnit);
			u.SetConversion(secUnit, conversion);
		}

		/// <summary>
		/// Gets the conversion between two units
		/// </summary>
		/// <param name="priUnit">the primary unit</param>
		/// <param name="secUnit">the secondar units</param>
		/// <returns>the multiplier</returns>
		public float GetConversion(string priUnit, string secUnit)
		{
			// An unknown primary unit gives a factor of 1, leaving values unchanged instead of
			// failing.
			if(!Contains(priUnit))
				return 1.0F;
			UnitConfig uConf		= FindUnit(priUnit);
			return uConf.GetConversion(secUnit);
		}
	}
}
