/*
 * Stores application settings in an XML document whose root element is AppSetting. Each child
 * element of the root is a section, and each grandchild holds one setting's value as its inner
 * text. The constructor loads the file when it exists and falls back to an empty document if
 * loading fails. WriteSetting creates section and setting elements on demand, and ReadSetting
 * returns the caller's default when either element is absent. Nothing is written to disk until
 * Save is called.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace BreakpointUserCtrl
{
	public class AppSetting
	{
		string m_XmlFile = null;
		XmlDocument m_XmlDoc = new XmlDocument();
		XmlNode m_AppSetting = null;

		public AppSetting(string XmlFile)
		{
			try
			{
				if (File.Exists(XmlFile))
				{

					m_XmlDoc.Load(XmlFile);
				}
				m_XmlFile = XmlFile;	//save for AppSetting.Save()
				// If the loaded file's root element has another name, appending a second root
				// throws. The catch then starts over with an empty document, but m_XmlFile is
				// already set, so a later Save replaces that file.
				if (m_XmlDoc["AppSetting"] == null)
					m_AppSetting = m_XmlDoc.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element, "AppSetting", ""));
				else
					m_AppSetting = m_XmlDoc["AppSetting"];

			}
			catch(Exception del)
			{
				System.Diagnostics.Trace.WriteLine("AppSetting::" + del.Message);
				m_XmlDoc = new XmlDocument();
				m_AppSetting = m_XmlDoc.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element, "AppSetting", ""));
			}
		}

		public void Save()
		{
			// A file that failed to load is left as it is.
			if (m_XmlFile != null)
				m_XmlDoc.Save(m_XmlFile);
		}

		private XmlNode CreateSection(string Section)
		{
			return m_AppSetting.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element, Section, ""));
		}

		private XmlNode CreateSetting(XmlNode Section, string Setting)
		{
			return Section.AppendChild(m_XmlDoc.CreateNode(XmlNodeType.Element, Setting, ""));
		}

		public void WriteSetting(string Section, string Setting, string Value)
		{
			if (Section == null || Section == "")
			{
				throw new ArgumentException("Invalid Section argument.");
			}

			if (Setting == null || Setting == "")
			{
				throw new ArgumentException("Invalid Setting argument.");
			}

			if (Value == null)
			{
				throw new ArgumentException("Invalid Value argument.");
			}

			XmlNode sectionNode = m_AppSetting[Section];
			if (sectionNode == null)
			{
				sectionNode = CreateSection(Section);
			}

			// The element indexer returns the first child with that name, so when names are
			// duplicated only the first setting is read or overwritten.
			if (sectionNode[Setting] != null)
			{
				sectionNode[Setting].InnerText = Value;
			}
			else
			{
				XmlNode settingNode = CreateSetting(sectionNode, Setting);
				settingNode.InnerText = Value;
			}
		}

		public void ReadSetting(string Section, string Setting, string DefaultValue, out string Value)
		{
			if (Section == null || Section == "")
			{
				throw new ArgumentException("Invalid Section argument.");
			}

			if (Setting == null || Setting == "")
			{
				throw new ArgumentException("Invalid Setting argument.");
			}

			// Missing sections are not created on read, so reading never changes the document that
			// Save writes.
			XmlNode sectionNode = m_AppSetting[Section];
			if (sectionNode == null)
			{
				Value = DefaultValue;
				return;
			}

			if (sectionNode[Setting] != null)
			{
				Value = sectionNode[Setting].InnerText;
			}
			else
			{
				Value = DefaultValue;
			}
		}
	}
}
