/*
 * Converts the viewer's properties to and from an XML string. SaveContextToXml writes one child
 * element per property of both lists under a MMUPageTableViewerProperties root, named by XmlName
 * and holding XmlValue. RestoreContextFromXml looks up each general-list property by XPath and
 * assigns the text it finds. NavTo is a separate helper that finds the first node on a path whose
 * attribute matches a value.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using MMUPageTableViewer.Properties;
using CcsMemoryServer;
using CcsMemoryServer.XmlHandlers;

namespace MMUPageTableViewer.Properties
{
	public class MptvPropertyPersistence
	{
		MptvProperties properties = null;

		public MptvPropertyPersistence(MptvProperties properties)
		{
			this.properties = properties;
		}

		/// <summary>
		/// Returns an empty string when there are no properties. Each XmlName becomes an element
		/// name, so it must be a valid XML name.
		/// </summary>
		public string SaveContextToXml()
		{
			// Return empty property set if Properties property isn't set yet
			if (properties == null)
				return "";

			FontConverter fontConv = new FontConverter();

			string properties_XmlString;
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
			xmlWriter.Formatting = Formatting.Indented;
			xmlWriter.WriteStartElement("MMUPageTableViewerProperties");
			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfProperties)
			{
				xmlWriter.WriteStartElement(configurableProperty.XmlName);
				xmlWriter.WriteString(configurableProperty.XmlValue);
				xmlWriter.WriteEndElement();
			}
			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfPteProperties)
			{
				xmlWriter.WriteStartElement(configurableProperty.XmlName);
				xmlWriter.WriteString(configurableProperty.XmlValue);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();
			// Closing flushes the writer, so the text must be read from the StringWriter only
			// after this.
			xmlWriter.Close();
			properties_XmlString = stringWriter.ToString().ToString();
			return properties_XmlString;
		}

		/// <summary>
		/// The string is parsed as an element fragment with external resolution turned off. If a
		/// name matches several nodes, the last one's value wins. Any exception stops the restore,
		/// and values already assigned stay set.
		/// </summary>
		public void RestoreContextFromXml(string xmlProperties)
		{
			if (properties == null)
				return;

			try
			{
				XmlTextReader xmlTextReader = new XmlTextReader(xmlProperties, XmlNodeType.Element, null);
				xmlTextReader.XmlResolver = null;
				XPathDocument xPathDoc = new XPathDocument(xmlTextReader, XmlSpace.Preserve);
				XPathNavigator na = xPathDoc.CreateNavigator();

				String strQuery;
				XPathNodeIterator iter;
				foreach (IUserConfigurableProperty configurableProperty in properties.ListOfProperties)
				{
					strQuery = "/MMUPageTableViewerProperties/" + configurableProperty.XmlName;
					iter = na.Select(strQuery);
					while (iter.MoveNext())
					{
						configurableProperty.XmlValue = iter.Current.Value;
					}
				}
			}
			catch (Exception ex)
			{
				string errMsg = ex.Message;
			}
		}

		/// <summary>
		/// Strips one trailing slash and compares trimmed values, so " A " matches an attribute
		/// "A". It stops at the first match. On failure it returns false, and newNav holds the last
		/// node visited, or null if none was found.
		/// </summary>
		public bool NavTo(string strXPath, string strAttrName, string attrValue, XPathNavigator startNav, out XPathNavigator newNav)
		{
			bool    bRC = false;
			newNav = null;
			string strTargetValue = attrValue.Trim();
			XPathNodeIterator iter = null;
			string strValue = "";
			string strXPath2 = strXPath;
			if (strXPath2.EndsWith("/"))
				strXPath2 = strXPath2.Substring(0, strXPath2.Length-1);
			try
			{
				iter = startNav.Select(strXPath2);
				while (iter.MoveNext() && !bRC)
				{
					newNav = iter.Current.Clone();
					strValue = newNav.GetAttribute(strAttrName, "");
					if (strValue.Trim().Equals(strTargetValue))
						bRC = true;
				}
			}
			catch (Exception ex)
			{
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Error, false,
					"Exception searching for " + strXPath + ", attr: " + strAttrName + " = " + attrValue,
					"MptvPropertyPersistence.NavTo", ex);
			}
			return bRC;
		}
	}
}
