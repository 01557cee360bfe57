/*
 * Keeps settings in memory as an XML tree: an AppSetting root element, one child element per
 * section, and one grandchild per setting whose text is the value. The constructor loads the file
 * when it exists. WriteSetting and ReadSetting work only on that tree, and changes reach disk only
 * when Save is called.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;

namespace RegisterWindow
{
	// Write and read settings to and from an XML file
	public class AppSetting
	{
		private string m_XmlFile = null;
		private XmlDocument m_XmlDoc = new XmlDocument();
		private XmlNode m_AppSetting = null;

		public AppSetting(string XmlFile)
		{
			try
			{
				// With a null resolver, Load does not fetch external DTDs or entities that the
				// file refers to.
				m_XmlDoc.XmlResolver = null;
				if(File.Exists(XmlFile))
				{
					m_XmlDoc.Load(XmlFile);
				}
				// This is assigned only after Load succeeds, so an unreadable file leaves
				// m_XmlFile null and Save then writes nothing.
				m_XmlFile = XmlFile;
			
				if(m_XmlDoc["AppSetting"] == null)
				{
					m_AppSetting = m_XmlDoc.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element,"AppSetting",""));
				}
				else
				{
					m_AppSetting = m_XmlDoc["AppSetting"];
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("AppSetting::"+e.Message);
				// Falls back to an empty tree so that reads return empty strings and writes still
				// work in memory.
				m_XmlDoc = new XmlDocument();
				m_AppSetting = m_XmlDoc.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element,"AppSetting",""));
			}
		}

		public void Save()
		{
			// A file that failed to load is left as it is.
			if(m_XmlFile != null)
				m_XmlDoc.Save(m_XmlFile);
		}

		private XmlNode CreateSection(string Section)
		{
			return m_AppSetting.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element,Section,""));
		}
		private XmlNode CreateSetting(XmlNode Section, string Setting)
		{
			return Section.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element,Setting,""));
		}
				
		public void WriteSetting(string Section, string Setting, string Value)
		{
			if(Section == null || Section == "")
				throw new ArgumentException("Invalid Section argument.");

			if(Setting == null || Setting == "")
				throw new ArgumentException("Invalid Setting argument.");

			if(Value == null)
				throw new ArgumentException("Invalid Value argument.");

			// The indexer returns the first child element with this name, so a loaded file with
			// duplicate sections only ever uses the first one.
			XmlNode SectionNode = m_AppSetting[Section];

			if(SectionNode == null)
				SectionNode = CreateSection(Section);

			if(SectionNode[Setting] != null)
			{
				SectionNode[Setting].InnerText = Value;
			}
			else
			{
				XmlNode NewNode = CreateSetting(SectionNode,Setting);
				NewNode.InnerText = Value;
			}
		}

		public void ReadSetting(string Section, string Setting, out string Value)
		{
			if(Section == null || Section == "")
				throw new ArgumentException("Invalid Section argument.");

			if(Setting == null || Setting == "")
				throw new ArgumentException("Invalid Setting argument.");

			XmlNode SectionNode = m_AppSetting[Section];

			// A missing section or setting reads as an empty string, which callers cannot tell
			// apart from a stored empty value.
			if(SectionNode == null)
			{
				Value = "";
				return;
			}

			if(SectionNode[Setting] != null)
			{
				Value = SectionNode[Setting].InnerText;
			}
			else
			{
				Value = "";
			}
		}
	}
}
