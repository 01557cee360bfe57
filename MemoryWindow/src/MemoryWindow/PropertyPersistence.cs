/*
 * Converts a MemWinProperties object to and from an XML string. CreateXMLFile writes one child
 * element per setting under a MemoryWindowProperties root, then one Address element per
 * previous-address entry. ProcessXMLFile reads each of those paths back with XPath, assigns the
 * parsed values, replaces the address table, and then calls two recompute methods on the
 * properties object. Both methods share the MemWinProperties given to the constructor and do
 * nothing when it is null. The written formats must match the parsing: addresses are hex, scroll
 * ranges are decimal, and colors are ARGB integers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace MemoryWindow
{
	/// <summary>
	/// A collection of methods that deal with serializing memory window properties to the <.ccsgui> file.  This
	/// class also takes care of deseriailzing properties from .ccsgui files.
	/// </summary>
	public class PropertyPersistence
	{
		MemWinProperties m_props = null;

		public PropertyPersistence(MemWinProperties props)
		{
			m_props = props;
		}

		// Properties Serialization
		public string CreateXMLFile()
		{
			// With no properties object the result is an empty string, not an empty XML document.
			if (null == m_props) return "";
			// The same converter type is used in ProcessXMLFile, where ConvertFromString turns
			// this string back into a Font.
			FontConverter fCon = new FontConverter();

			StringWriter xmlProperties = new StringWriter();
			// Output goes only into the in-memory StringWriter; the caller decides where the
			// returned text is stored.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(xmlProperties);

			xmlTextWriter.Formatting = Formatting.Indented;
	 
			xmlTextWriter.WriteStartElement("MemoryWindowProperties"); 

			//set window title
			xmlTextWriter.WriteStartElement("WindowTitle"); 
			xmlTextWriter.WriteString(m_props.WindowTitle);
			xmlTextWriter.WriteEndElement();
			
			//set q val
			xmlTextWriter.WriteStartElement("QValue"); 
			xmlTextWriter.WriteString(m_props.QValue.ToString());
			xmlTextWriter.WriteEndElement();

			// set output format
			xmlTextWriter.WriteStartElement("MemoryDisplayFormat"); 
			xmlTextWriter.WriteString(m_props.DisplayFormatEnum.ToString());
			xmlTextWriter.WriteEndElement();

			//set default task name
			xmlTextWriter.WriteStartElement("DefaultTaskName"); 
			xmlTextWriter.WriteString(m_props.SerializedTaskName);
			xmlTextWriter.WriteEndElement();
			
			//set page number
			xmlTextWriter.WriteStartElement("PageNumber");
			xmlTextWriter.WriteString(m_props.PageNumber.ToString());
			xmlTextWriter.WriteEndElement();

			//set ym display
			xmlTextWriter.WriteStartElement("SymbolDisplay");
			xmlTextWriter.WriteString(m_props.SymbolDisplay.ToString());
			xmlTextWriter.WriteEndElement();

			//set memory font
			xmlTextWriter.WriteStartElement("MemoryFont");
			xmlTextWriter.WriteString(fCon.ConvertToString(m_props.MemoryFont));
			xmlTextWriter.WriteEndElement();

			//set label color
			xmlTextWriter.WriteStartElement("LabelColor");
			// The color is saved as a signed ARGB integer. For example, opaque red 0xFFFF0000 is
			// written as -65536, and Int32.Parse followed by Color.FromArgb restores it.
			xmlTextWriter.WriteString(m_props.LabelColor.ToArgb().ToString());
			xmlTextWriter.WriteEndElement();

			//set top control bar visibility
			xmlTextWriter.WriteStartElement("TopControlBarVisibility");
			xmlTextWriter.WriteString(m_props.TopControlBarVisibility.ToString());
			xmlTextWriter.WriteEndElement();

			//set bottom control bar visibility
			xmlTextWriter.WriteStartElement("BottomControlBarVisibility");
			xmlTextWriter.WriteString(m_props.BottomControlBarVisibility.ToString());
			xmlTextWriter.WriteEndElement();

			//set minimum scrollable range
			xmlTextWriter.WriteStartElement("MinScrollableRange");
			// Written in decimal, while the property grid shows these ranges as 0x-prefixed hex.
			// UInt32.Parse at load uses the default style, so switching this to hex would break
			// loading.
			xmlTextWriter.WriteString(m_props.MinimumScrollableRange.ToString());
			xmlTextWriter.WriteEndElement();

			//set maximum scrollable range
			xmlTextWriter.WriteStartElement("MaxScrollableRange");
			xmlTextWriter.WriteString(m_props.MaximumScrollableRange.ToString());
			xmlTextWriter.WriteEndElement();

			//set Track Expression
			xmlTextWriter.WriteStartElement("TrackExpression");
			xmlTextWriter.WriteString(m_props.TrackExpression.ToString());
			xmlTextWriter.WriteEndElement();

			//set previous addresses
			xmlTextWriter.WriteStartElement("PreviousAddresses");
			// Entries are written in whatever order the dictionary enumerator yields them.
			System.Collections.IDictionaryEnumerator iDict = m_props.PreviousAddresses.GetEnumerator();
			string key;
			UInt32 val;
			while(iDict.MoveNext())
			{
				// Each value must be a boxed UInt32 or the cast throws. A key that is not a string
				// becomes null through the as cast.
				key = iDict.Key as string; val = (UInt32)iDict.Value;
				xmlTextWriter.WriteStartElement("Address");
				xmlTextWriter.WriteAttributeString("","key","",key);
				// Hex without a prefix; for example, 4096 is written as "1000" and read back at
				// load with NumberStyles.HexNumber.
				xmlTextWriter.WriteAttributeString("","address","",val.ToString("x"));
				xmlTextWriter.WriteEndElement();
			}
			xmlTextWriter.WriteEndElement();	//end all previous addresses write

			xmlTextWriter.WriteEndElement();
			// Closing ends any open elements and flushes buffered text into the StringWriter, so
			// it must come before ToString.
			xmlTextWriter.Close();

			return xmlProperties.ToString();
		}//end CreateXMLFile

		// Properties Deserialization
		public void ProcessXMLFile(string xmlProperties)
		{
			if(null == m_props) return;
			try
			{
				// The argument is parsed as XML element content, not treated as a file path. A
				// null resolver means external resources are not fetched.
				XmlTextReader xmltextreader = new XmlTextReader(xmlProperties, XmlNodeType.Element, null);
				xmltextreader.XmlResolver = null;
				XPathDocument xpathdoc = new XPathDocument(xmltextreader, XmlSpace.Preserve);
				XPathNavigator xpathnav = xpathdoc.CreateNavigator();

				XPathNodeIterator iter;

				//parse window title
				string pathExpression = "/MemoryWindowProperties/WindowTitle";
				iter = xpathnav.Select(pathExpression);
				// Each loop leaves the current value unchanged when its element is missing. If the
				// element is repeated, the last occurrence wins.
				while (iter.MoveNext())
				{
					m_props.SetWindowTitle(iter.Current.Value, true);
				}
				//parse QVal
				pathExpression = "/MemoryWindowProperties/QValue";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					// A parse failure here, or in any later step, propagates to the caller. Values
					// assigned before the failure stay set, and later ones are skipped.
					m_props.QValue = Int16.Parse(iter.Current.Value);
				}
				//parse display format
				pathExpression = "/MemoryWindowProperties/MemoryDisplayFormat";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					// The name must match an enum member name exactly as ToString wrote it.
					m_props.DisplayFormatEnum =	(MemWinProperties.MemoryDisplayFormat) Enum.Parse(typeof(MemWinProperties.MemoryDisplayFormat), iter.Current.Value);
				}
				//parse serialized task name
				pathExpression = "/MemoryWindowProperties/DefaultTaskName";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.SerializedTaskName = iter.Current.Value;
				}
				//parse page number
				pathExpression = "/MemoryWindowProperties/PageNumber";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.PageNumber =  Int16.Parse(iter.Current.Value);
				}
				//parse symbol display
				pathExpression = "/MemoryWindowProperties/SymbolDisplay";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.SymbolDisplay =  Boolean.Parse(iter.Current.Value);
				}
				//parse memory font
				pathExpression = "/MemoryWindowProperties/MemoryFont";
				iter = xpathnav.Select(pathExpression);
				string strFont;
				FontConverter fCon = new FontConverter();
				while (iter.MoveNext())
				{
					strFont = iter.Current.Value;
					m_props.MemoryFont = (Font) fCon.ConvertFromString(strFont);
				}

				//parse label color
				pathExpression = "/MemoryWindowProperties/LabelColor";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.LabelColor = Color.FromArgb(Int32.Parse(iter.Current.Value));
				}
			
				//parse top control bar visibility
				pathExpression = "/MemoryWindowProperties/TopControlBarVisibility";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.TopControlBarVisibility =  Boolean.Parse(iter.Current.Value);
				}

				//parse bottom control bar visibility
				pathExpression = "/MemoryWindowProperties/BottomControlBarVisibility";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.BottomControlBarVisibility =  Boolean.Parse(iter.Current.Value);
				}

				//parse minimum scrollable range
				pathExpression = "/MemoryWindowProperties/MinScrollableRange";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.MinimumScrollableRange = UInt32.Parse(iter.Current.Value);
				}

				//parse maximum scrollable range
				pathExpression = "/MemoryWindowProperties/MaxScrollableRange";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.MaximumScrollableRange = UInt32.Parse(iter.Current.Value);
				}

				//parse Track Expression
				pathExpression = "/MemoryWindowProperties/TrackExpression";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					m_props.TrackExpression = Boolean.Parse(iter.Current.Value);
				}

				//fill in previous addresses
				System.Collections.Hashtable htable = new System.Collections.Hashtable();
				pathExpression = "/MemoryWindowProperties/PreviousAddresses/Address";
				iter = xpathnav.Select(pathExpression);
				while (iter.MoveNext())
				{
					string tmp = iter.Current.GetAttribute("key","");
					string sVal = iter.Current.GetAttribute("address","");
					UInt32 val = UInt32.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
					htable.Add(tmp,val);
				}
				m_props.PreviousAddresses = htable;

				// Both recompute calls run once, after every value above has been assigned.
				m_props.ChangeDspValueType();
				m_props.ChangeDataCellWidth();
			}
			catch(Exception e)
			{
				// The rethrow keeps the original stack trace, so callers see the underlying parse
				// or XML error.
				e.Message.ToString();
				throw;
			}
		}//end ProcessXMLFile
	}
}
