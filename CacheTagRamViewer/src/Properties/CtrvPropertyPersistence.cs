using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using CcsMemoryServer; // for TraceLog

namespace CacheTagRamViewer.Properties
{
	/// <summary>
	/// CtrvPropertyPersistence provides for saving and restoring property settings in XML. 
	/// Usage:
	/// Create a CtrvPropertyPersistence object with a pointer to a CtrvProperties object.
	/// When serializing CtrvProperties to XML, call the cpp.SaveContextToXml() method.
	/// When deserializing XML to CtrvProperties, call the cpp.RestoreContextFromXml() method.
	/// The RestoreContextFromXml() method sets the values of the all of the properties identified in the XML.
	/// </summary>
	public class CtrvPropertyPersistence
	{
		CtrvProperties properties = null;

		/// <summary>
		/// CtrvPropertyPersistence constructor
		/// </summary>
		public CtrvPropertyPersistence(CtrvProperties properties)
		{
			this.properties = properties;
		}

		/// <summary>
		/// SaveContextToXml
		/// </summary>
		public string SaveContextToXml()
		{
			// Serialize the properties to xml
			if (properties == null) return "";

			System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();

			string xmlStrings = "";
			StringWriter sw = new StringWriter();
			XmlTextWriter xmlOut = new XmlTextWriter(sw);
			xmlOut.Formatting = Formatting.Indented;

			xmlOut.WriteStartElement("CacheTagRAMViewerProperties");

			// write out all the primary (i.e. non-core-specific) properties
			foreach (IUserConfigurableProperty prop in properties.ListOfProperties)
			{
				xmlOut.WriteStartElement(prop.XmlName);
				// values are written as they are, so that they read back unchanged
				xmlOut.WriteString(prop.XmlValue);
				xmlOut.WriteEndElement();
			}

			// write out all the per-core (i.e. core-specific)properties
			foreach (CtrvPerCoreProperties perCoreProps in properties.ListOfPerCoreProperties)
			{
				xmlOut.WriteStartElement("Core");
				xmlOut.WriteAttributeString("CoreId", perCoreProps.StrCoreId);

				foreach (IUserConfigurableProperty prop in perCoreProps.ListOfProperties)
				{
					xmlOut.WriteStartElement(prop.XmlName);
					xmlOut.WriteString(prop.XmlValue);
					xmlOut.WriteEndElement();	// </prop.XmlName>
				}
				xmlOut.WriteEndElement();		// </Core>
			}
			xmlOut.WriteEndElement();			// </CacheTagRAMViewerProperties>
			xmlOut.Close();
			xmlStrings = sw.ToString();
			return xmlStrings;
		}

		/// <summary>
		/// RestoreContextFromXml
		/// </summary>
		public void RestoreContextFromXml(string xmlProperties)
		{
			// DeSerialize the properties from xml
			if (properties == null) return;
			try
			{
				XmlTextReader reader = new XmlTextReader(xmlProperties, XmlNodeType.Element, null);
				reader.XmlResolver = null;

				XPathDocument xPathDoc = new XPathDocument(reader, XmlSpace.Preserve);
				XPathNavigator xPathNav = xPathDoc.CreateNavigator();
				string xPathExpression = "";
				XPathNodeIterator xPathNodeIter;

				// read in all the primary (i.e. non-core-specific) properties
				foreach (IUserConfigurableProperty prop in properties.ListOfProperties)
				{
					xPathExpression = "/CacheTagRAMViewerProperties/" + prop.XmlName;
					xPathNodeIter = xPathNav.Select(xPathExpression);
					while (xPathNodeIter.MoveNext())
					{
						// values were written as they are, so read them back unchanged.
						prop.XmlValue = xPathNodeIter.Current.Value;
					}
				}

				// read in all the per-core (i.e. core-specific) properties
				xPathExpression = "/CacheTagRAMViewerProperties/Core/";
				XPathNavigator foundCoreNav = null;

				foreach (CtrvPerCoreProperties perCoreProps in properties.ListOfPerCoreProperties)
				{
					if( NavTo(xPathExpression, "CoreId", perCoreProps.StrCoreId, xPathNav, out foundCoreNav))
					{
						foreach (IUserConfigurableProperty prop in perCoreProps.ListOfProperties)
						{
							xPathNodeIter = foundCoreNav.Select(prop.XmlName);
							if (xPathNodeIter.MoveNext())
							{
								prop.XmlValue = xPathNodeIter.Current.Value;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				string strmsg = ex.Message;
				CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Error, false,
					"Exception restoring properties from xml: " + strmsg,
					"CtrvPropertyPersistence.RestoreContextFromXml", ex, "");
			}
		}

		/// <summary>
		/// Navigate to the element strXPath with the attribute strAttrName set to attrValue.
		/// startNav is the original element node navigator from which to search. 
		/// newNav is the new element node navigator.
		/// </summary>
		/// <param name="strXPath">X-path to element to search</param>
		/// <param name="strAttrName">Attribute name to search for</param>
		/// <param name="attrValue">Value to test for in nav.GetAttribute()</param>
		/// <param name="startNav">Element NavigatePath to start at </param>
		/// <param name="newNav">(output) newNav is the new element node navigator</param>
		public bool NavTo(
			string strXPath, 
			string strAttrName,  
			string attrValue,
			XPathNavigator startNav, 
			out XPathNavigator newNav
			)
		{
			bool nodeFound = false;
			newNav = null;		// output
			string attrValueTemp = attrValue.Trim(); // Removes all leading and trailing white-space characters in string
			XPathNodeIterator iter = null;
			string strRetrievedAttributeValue = "";  // for keeping track of retrieved string as it's being transformed
			string strTmpXPath = strXPath;
			if (strTmpXPath.EndsWith("/")) strTmpXPath = strTmpXPath.Substring(0, strTmpXPath.Length - 1);

			try
			{
				iter = startNav.Select(strTmpXPath);
				while (iter.MoveNext() && !nodeFound)
				{
					newNav = iter.Current.Clone();
					strRetrievedAttributeValue = newNav.GetAttribute(strAttrName, "");
					if (strRetrievedAttributeValue.Trim().Equals(attrValueTemp))
					{
						nodeFound = true;
					}
				}
			}
			catch (Exception ex)
			{
				CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Error, false,
					"Exception searching for " + strXPath + ", attr: " + strAttrName + " = " + attrValue,
					"CtrvPropertyPersistence.NavTo", ex, "");
			}
			return nodeFound;
		}

	}//class CtrvPropertyPersistence
}//namespace
