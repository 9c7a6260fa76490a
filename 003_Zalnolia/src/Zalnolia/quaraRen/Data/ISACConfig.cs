using System;
using System.IO;
using System.Xml;

namespace Zalnolia.quaraRen.Data
{
	/// <summary>
	/// The Configuration of the ISAC board
	/// </summary>
	public class ISACConfig
	{
		/// <summary>
		/// Only one board configuration is kept in this file; Write overwrites it.
		/// </summary>
		public static readonly string PATH = QuaraRenConfig.DIRECTORY + "\\ISACConfigs.icf";
		private string			m_sISACName = "";
		private long			m_nSoftVersion = 0;
		private string			m_sSerialNumber = string.Empty;
		private byte			m_nSoftSubVersion = 0;
		private float			m_fTemperature = 0.0F;
		private byte			m_nAddress = 0;
		private byte			m_nOptionCard = 0;
		private float			m_fScaleOverload = 0.0F;
		private float			m_fCellOverload = 0.0F;
		private ushort			m_nADCorrectionTimer = 0;

		/// <summary>
		/// The version number of the software
		/// </summary>
		public long SoftwareVersion
		{
			get { return m_nSoftVersion; }
			set { m_nSoftVersion = value; }
		}
		/// <summary>
		/// The sub-version number of the software (minor number)
		/// </summary>
		public byte SoftwareSubVersion
		{
			get { return m_nSoftSubVersion; }
			set { m_nSoftSubVersion = value; }
		}
		/// <summary>
		/// The serial number of the board
		/// </summary>
		public string SerialNumber
		{
			get { return m_sSerialNumber; }
			set { m_sSerialNumber = value; }
		}
		/// <summary>
		/// The temperature specification of the board
		/// </summary>
		public float Temperature
		{
			get { return m_fTemperature; }
			set { m_fTemperature = value; }
		}
		/// <summary>
		/// The name of the ISAC board with the serial number
		/// </summary>
		public string ISACName
		{
			get { return m_sISACName; }
			set { m_sISACName = value; }
		}
		/// <summary>
		/// The drop address of the ISAC board
		/// </summary>
		public byte Address
		{
			get { return m_nAddress; }
			set { m_nAddress = value; }
		}
		/// <summary>
		/// The type of option card on the board
		/// </summary>
		public byte OptionCard
		{
			get { return m_nOptionCard; }
			set { m_nOptionCard = value; }
		}
		/// <summary>
		/// The scale's overload value
		/// </summary>
		public float ScaleOverload
		{
			get { return m_fScaleOverload; }
			set { m_fScaleOverload = value; }
		}
		/// <summary>
		/// The cell's overload value
		/// </summary>
		public float CellOverload
		{
			get { return m_fCellOverload; }
			set { m_fCellOverload = value; }
		}
		
		/// <summary>
		/// Time between calibration corrections in time units (20mS units)
		/// </summary>
		public ushort ADCorrectionTimer
		{
			get { return m_nADCorrectionTimer; }
			set { m_nADCorrectionTimer = value; }
		}
		
		/// <summary>
		/// Load the ISAC configuration from XML file
		/// </summary>
		/// <returns>true if file exists</returns>
		public bool Load()
		{
			// Any read or parse error makes Load return false; fields set before the error keep
			// their new values.
			try
			{
				//if the path has not been created
				if(!File.Exists(PATH))
				{
					return false;
				}
				XmlDocument doc					= new XmlDocument();
				doc.Load(PATH);
				// Settings are attributes of the document's first node; unknown attributes are
				// ignored.
				foreach(XmlAttribute attribute in doc.FirstChild.Attributes)
				{
					if(attribute.Name == "Name")
						m_sISACName					= attribute.Value;
					else if(attribute.Name == "Version")
						m_nSoftVersion				= long.Parse(attribute.Value);
					else if(attribute.Name == "SerialNumber")
						m_sSerialNumber				= attribute.Value;
					else if(attribute.Name == "SubVersion")
						m_nSoftSubVersion			= byte.Parse(attribute.Value);
					else if(attribute.Name == "Temperature")
						m_fTemperature				= float.Parse(attribute.Value);
					else if(attribute.Name == "Address")
						m_nAddress					= byte.Parse(attribute.Value);
					else if(attribute.Name == "OptionCard")
						m_nOptionCard				= byte.Parse(attribute.Value);
					else if(attribute.Name == "ScaleOverload")
						m_fScaleOverload			= float.Parse(attribute.Value);
					else if(attribute.Name == "CellOverload")
						m_fCellOverload				= float.Parse(attribute.Value);
					else if(attribute.Name == "ADCorrectionTimer")
						m_nADCorrectionTimer		= ushort.Parse(attribute.Value);
				}//end if foreach child
				return true;
			}
			catch
			{
				return false;
			}//end try/catch exception
		}

		/// <summary>
		/// Write the XML to file
		/// </summary>
		public void Write()
		{
			//if the directory doesn't exist
			if(!Directory.Exists(QuaraRenConfig.DIRECTORY))
				Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
			XmlDocument xmlDoc				= new XmlDocument();
			XmlNode isacNode				= Zalnolia.quaraRen.Util.XmlHelper.CreateNode(xmlDoc, "ISACConfigs");
			Util.XmlHelper.CreateAttribute(isacNode, "Name", ISACName);
			Util.XmlHelper.CreateAttribute(isacNode, "Version", SoftwareVersion);
			Util.XmlHelper.CreateAttribute(isacNode, "SerialNumber", SerialNumber);
			Util.XmlHelper.CreateAttribute(isacNode, "SubVersion", SoftwareSubVersion);
			Util.XmlHelper.CreateAttribute(isacNode, "Temperature", Temperature);
			Util.XmlHelper.CreateAttribute(isacNode, "Address", Address);
			Util.XmlHelper.CreateAttribute(isacNode, "OptionCard", OptionCard);
			Util.XmlHelper.CreateAttribute(isacNode, "ScaleOverload", ScaleOverload);
			Util.XmlHelper.CreateAttribute(isacNode, "CellOverload", CellOverload);
			Util.XmlHelper.CreateAttribute(isacNode, "ADCorrectionTimer", ADCorrectionTimer);
			// Saving replaces the whole file, so fields left at their defaults overwrite stored
			// values.
			xmlDoc.Save(PATH);
		}
	}
}
