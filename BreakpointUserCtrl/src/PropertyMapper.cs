/*
 * Loads a property-name mapping file once into a static root node and answers three lookups. Each
 * lookup returns the text of the <property> child under its named section, or null when the
 * section, the property or the loaded root is absent.
 */
using System;
using System.IO;
using System.Xml;
namespace BreakpointUserCtrl
{
	public class PropertyMapper
	{
		private PropertyMapper()
		{
		}

		public static void InitMapper(string configurationFile)
		{
			// Once a root is set, later calls are ignored. A missing or unreadable file leaves the
			// root null, so a later call can retry.
			if(m_RootNode != null)	return;

			XmlDocument configurationDoc = new XmlDocument();
			configurationDoc.XmlResolver = null;
			try
			{
				if(File.Exists(configurationFile))
				{
					configurationDoc.Load(configurationFile);
					if(null == configurationDoc["root"])
					{
						// A file with a different root element is replaced by an empty <root>,
						// after which every lookup returns null and no reload is attempted.
						configurationDoc.RemoveAll();
						m_RootNode = configurationDoc.AppendChild(configurationDoc.CreateNode(XmlNodeType.Element,"root","")); 
					}
					else
					{
						m_RootNode = configurationDoc["root"];
					}
				}
			}
			catch(Exception)
			{
			}
		}

		public static string GetGroupProperty()
		{
			if(m_RootNode == null)	return null;
			XmlNode groupNode = m_RootNode.SelectSingleNode("group");
			if(groupNode != null)
			{
				XmlNode propNode = groupNode.SelectSingleNode("property");
				if(propNode != null)
				{
					return propNode.InnerText;
				}
			}
			return null;
		}

		public static string GetLogicalSkipCountProperty()
		{
			if(m_RootNode == null)	return null;
			XmlNode groupNode = m_RootNode.SelectSingleNode("logicalskipcount");
			if(groupNode != null)
			{
				XmlNode propNode = groupNode.SelectSingleNode("property");
				if(propNode != null)
				{
					return propNode.InnerText;
				}
			}
			return null;
		}

		public static string GetCounterCurrentCountProperty()
		{
			if(m_RootNode == null)	return null;
			XmlNode groupNode = m_RootNode.SelectSingleNode("countercurrentcount");
			if(groupNode != null)
			{
				XmlNode propNode = groupNode.SelectSingleNode("property");
				if(propNode != null)
				{
					return propNode.InnerText;
				}
			}
			return null;
		}

		private static XmlNode m_RootNode = null;
	}
}
