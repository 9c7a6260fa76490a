using System;
using System.IO;
using System.Xml;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Data
{
	/// <summary>
	/// Analog output calibration: one set of values for the voltage output and one for the
	/// current output, stored as attributes of two XML elements in the quaraRen directory.
	/// </summary>
	public class AnalogOutputsConfig
	{
		public static readonly string PATH = QuaraRenConfig.DIRECTORY + "\\AnalogOutputsConfig.icf";

		/// <summary>
		/// Analog output test modes, in the order of the test mode list; the value is the
		/// AnalogFunction register value.
		/// </summary>
		public enum TestMode : byte
		{
			Normal = 0,
			Sweep = 1,
			Zero = 2,
			Fullscale = 3
		}

		/// <summary>
		/// Output values at zero and full scale with the weights they stand for, the averaging
		/// samples and the deactivation band. The current output uses the same fields.
		/// </summary>
		public class VoltageOutputs
		{
			private ushort m_nVoltageAtZero;
			private float m_fWeightAtZero;
			private ushort m_nVoltageAtFullscale;
			private float m_fWeightAtFullscale;
			private byte m_nSamples;
			private float m_fDeactivation;

			public ushort VoltageAtZero
			{
				get { return m_nVoltageAtZero; }
				set { m_nVoltageAtZero = value; }
			}
			public float WeightAtZero
			{
				get { return m_fWeightAtZero; }
				set { m_fWeightAtZero = value; }
			}
			public ushort VoltageAtFullscale
			{
				get { return m_nVoltageAtFullscale; }
				set { m_nVoltageAtFullscale = value; }
			}
			public float WeightAtFullscale
			{
				get { return m_fWeightAtFullscale; }
				set { m_fWeightAtFullscale = value; }
			}
			public byte Samples
			{
				get { return m_nSamples; }
				set { m_nSamples = value; }
			}
			public float Deactivation
			{
				get { return m_fDeactivation; }
				set { m_fDeactivation = value; }
			}

			internal void Read(XmlNode node)
			{
				foreach (XmlAttribute attribute in node.Attributes)
				{
					if (attribute.Name == "VoltageAtZero")
						VoltageAtZero = ushort.Parse(attribute.Value);
					else if (attribute.Name == "WeightAtZero")
						WeightAtZero = float.Parse(attribute.Value);
					else if (attribute.Name == "VoltageAtFullscale")
						VoltageAtFullscale = ushort.Parse(attribute.Value);
					else if (attribute.Name == "WeightAtFullscale")
						WeightAtFullscale = float.Parse(attribute.Value);
					else if (attribute.Name == "Samples")
						Samples = byte.Parse(attribute.Value);
					else if (attribute.Name == "Deactivation")
						Deactivation = float.Parse(attribute.Value);
				}
			}

			internal void Write(XmlNode node)
			{
				XmlHelper.CreateAttribute(node, "VoltageAtZero", VoltageAtZero);
				XmlHelper.CreateAttribute(node, "WeightAtZero", WeightAtZero);
				XmlHelper.CreateAttribute(node, "VoltageAtFullscale", VoltageAtFullscale);
				XmlHelper.CreateAttribute(node, "WeightAtFullscale", WeightAtFullscale);
				XmlHelper.CreateAttribute(node, "Samples", Samples);
				XmlHelper.CreateAttribute(node, "Deactivation", Deactivation);
			}
		}

		private VoltageOutputs m_Voltage = new VoltageOutputs();
		private VoltageOutputs m_Current = new VoltageOutputs();

		public VoltageOutputs Voltage
		{
			get { return m_Voltage; }
			set { m_Voltage = value; }
		}
		public VoltageOutputs Current
		{
			get { return m_Current; }
			set { m_Current = value; }
		}

		/// <summary>
		/// A missing or unreadable file returns false and leaves both outputs unchanged.
		/// </summary>
		public bool Load()
		{
			try
			{
				if (!File.Exists(PATH)) return false;

				XmlDocument doc = new XmlDocument();
				doc.Load(PATH);

				VoltageOutputs voltage = new VoltageOutputs();
				VoltageOutputs current = new VoltageOutputs();
				foreach (XmlNode node in doc.FirstChild.ChildNodes)
				{
					if (node.Name == "Voltage")
						voltage.Read(node);
					else if (node.Name == "Current")
						current.Read(node);
				}
				Voltage = voltage;
				Current = current;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Creates the directory when it is missing, then overwrites the whole file.
		/// </summary>
		public void Write()
		{
			if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
			{
				Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
			}

			XmlDocument doc = new XmlDocument();
			XmlNode root = XmlHelper.CreateNode(doc, "AnalogOutputs");
			Voltage.Write(XmlHelper.CreateNode(root, "Voltage"));
			Current.Write(XmlHelper.CreateNode(root, "Current"));
			doc.Save(PATH);
		}
	}
}
