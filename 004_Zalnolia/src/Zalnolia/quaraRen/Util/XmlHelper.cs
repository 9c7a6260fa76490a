using System.Xml;

namespace Zalnolia.quaraRen.Util
{
	/// <summary>
	/// Builds and reads the XML of the config and record files. Values are written as their
	/// ToString() text and read back with Parse, so both use the current culture.
	/// </summary>
	public class XmlHelper
	{
		/// <summary>
		/// Appends an element to the document; the first one created becomes its root.
		/// </summary>
		public static XmlNode CreateNode(XmlDocument doc, string name)
		{
			XmlNode node = doc.CreateElement(name);
			doc.AppendChild(node);
			return node;
		}

		public static XmlNode CreateNode(XmlNode parent, string name)
		{
			XmlNode node = parent.OwnerDocument.CreateElement(name);
			parent.AppendChild(node);
			return node;
		}

		/// <summary>
		/// Appends an element holding the value's text.
		/// </summary>
		public static XmlNode CreateNode(XmlNode parent, string name, object value)
		{
			XmlNode node = CreateNode(parent, name);
			node.InnerText = (value == null) ? string.Empty : value.ToString();
			return node;
		}

		public static XmlAttribute CreateAttribute(XmlNode node, string name, object value)
		{
			XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
			attribute.Value = (value == null) ? string.Empty : value.ToString();
			node.Attributes.Append(attribute);
			return attribute;
		}

		/// <summary>
		/// False when the path selects no node or its text is not a number.
		/// </summary>
		public static bool ReadNode(XmlNode node, string xpath, out int value)
		{
			value = 0;
			XmlNode found = node.SelectSingleNode(xpath);
			return (found != null) && int.TryParse(found.InnerText, out value);
		}

		public static bool ReadNode(XmlNode node, string xpath, out bool value)
		{
			value = false;
			XmlNode found = node.SelectSingleNode(xpath);
			return (found != null) && bool.TryParse(found.InnerText, out value);
		}

		/// <summary>
		/// The attribute's value as a bool, or defaultValue when it is absent or not a bool.
		/// </summary>
		public static bool ReadAttribute(XmlNode node, string name, bool defaultValue)
		{
			XmlAttribute attribute = (node.Attributes == null) ? null : node.Attributes[name];
			bool value;
			if (attribute != null && bool.TryParse(attribute.Value, out value))
				return value;
			return defaultValue;
		}
	}
}
