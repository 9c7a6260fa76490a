using System;
using System.Collections;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Data
{
	/// <summary>
	/// A unit and its conversions to other units.
	/// </summary>
	public class UnitConfig
	{
		/// <summary>
		/// Load forces these placeholder names to the ends of the list.
		/// </summary>
		public const string NONE			= "[None]";
		public const string NEW				= "[New]";
		private string m_sUnitName;
		private Hashtable m_lstConversion	= new Hashtable();

		/// <summary>
		/// Create a unit configuration with the name
		/// </summary>
		/// <param name="unitName">the name of the unit</param>
		public UnitConfig(string unitName)
		{
			m_sUnitName		= unitName;
		}

		/// <summary>
		/// The unit name
		/// </summary>
		public string UnitName
		{
			get { return m_sUnitName; }
			set { m_sUnitName = value; }
		}

		/// <summary>
		/// Get the conversion for a specific unit
		/// </summary>
		/// <param name="unit">the target unit</param>
		/// <returns>the multiplication factor</returns>
		public float GetConversion(string unit)
		{
			// Keys are stored in lower case, so lookups ignore case.
			string sUnit		= unit.ToLower();
			// A missing target unit gives a factor of 1.
			if(!m_lstConversion.Contains(sUnit))
				return 1.0F;
			float fConversion	=	(float) m_lstConversion[sUnit];
			return fConversion;
		}
		/// <summary>
		/// Set the conversion for a particular unit
		/// </summary>
		/// <param name="unit">the unit to set the conversion for</param>
		/// <param name="conversion">the multiplication factor</param>
		public void SetConversion(string unit, float conversion)
		{
			string sUnit		= unit.ToLower();
			// Setting an existing unit again replaces its factor, so each target unit keeps one
			// entry.
			if(!m_lstConversion.Contains(sUnit))
				m_lstConversion.Add(sUnit, conversion);
			else
				m_lstConversion[sUnit] = conversion;
		}
		/// <summary>
		/// the enumeration of IDictionary entries
		/// </summary>
		public IDictionaryEnumerator Conversions
		{
			// Hashtable order is not defined, so conversions are written to XML in no set order.
			get { return m_lstConversion.GetEnumerator(); }
		}
		/// <summary>
		/// Returns the unit name
		/// </summary>
		/// <returns>the unit name</returns>
		public override string ToString()
		{
			return m_sUnitName;
		}
	}
}
