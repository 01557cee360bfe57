/*
 * Reads and edits an XML file that lists breakpoint view columns as element children of a <root>
 * node, and filters them by the target type, family and subfamily given at construction. Callers
 * first get the count of columns that pass the filter. They then fetch a column's node by its
 * position among those columns, and read its name, description, property lists, hidden flag and
 * width. They can also change the width, the hidden flag and the column order in the in-memory
 * document. Nothing is written to disk until PresistPreferences saves the whole document back.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
namespace BreakpointUserCtrl
{
	public class ColumnPreferences
	{
		/// <summary>
		/// Private, so every instance carries a configuration path and a target identity.
		/// </summary>
		private ColumnPreferences()
		{
		}

		// Constructor
		public ColumnPreferences(string configurationFile, short targetType, int targetFamily, int targetSubFamily)
		{
			m_TargetType = targetType;
			m_TargetFamily = targetFamily;
			m_TargetSubFamily = targetSubFamily;

			// A missing file is not an error: the document starts empty, a <root> is created, and
			// the path is kept so that a later save creates the file.
			try
			{
				m_ConfigurationDoc.XmlResolver = null;
				if(File.Exists(configurationFile))
				{
					m_ConfigurationDoc.Load(configurationFile);
				}
				// Assigned only after Load returns, so a load failure ends up with a null path.
				m_ConfigurationFile = configurationFile;
				if(null == m_ConfigurationDoc["root"])
				{
					m_RootNode = m_ConfigurationDoc.AppendChild(m_ConfigurationDoc.CreateNode(XmlNodeType.Element,"root","")); 
				}
				else
				{
					m_RootNode = m_ConfigurationDoc["root"];
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				// Falls back to a fresh document with an empty root so the getters keep working
				// and report zero columns.
				m_ConfigurationDoc = new XmlDocument();
				m_RootNode = m_ConfigurationDoc.AppendChild(m_ConfigurationDoc.CreateNode(XmlNodeType.Element,"root",""));
			}
		}

		public void PresistPreferences()
		{
			// A file that failed to load is left as it is.
			if(m_ConfigurationFile != null)
				m_ConfigurationDoc.Save(m_ConfigurationFile);
		}

		public int GetColumnCount()
		{
			try
			{
				// The count is cached after the first nonzero result and never reset; a zero
				// result is recomputed on every call.
				if(m_ColumnCount > 0){ return m_ColumnCount;}
				// Only element children count, so comments and text nodes are skipped, and each
				// element must also pass the isa/target_type filter.
				for(int i = 0; i < m_RootNode.ChildNodes.Count; i++)
				{
					XmlNodeType directive = m_RootNode.ChildNodes[i].NodeType;
					if((directive == XmlNodeType.Element) &&
						IsColumnSupportedForTarget(GetSupportedISA(m_RootNode.ChildNodes[i]),
						GetSupportedTargetType(m_RootNode.ChildNodes[i])))
					{
						m_ColumnCount++;
					}
				}
				return m_ColumnCount;
			}
			catch(Exception)
			{
				return 0;
			}
		}

		public XmlNode GetColumnPreferenceNode(int index)
		{
			try
			{
				// i counts the supported elements seen so far, and the node returned is the one
				// that raises i to index + 1. Example: with children A (supported), B
				// (unsupported) and C (supported), index 1 returns C, because B leaves i at 1 and
				// C raises it to 2. An index past the last supported column gives null.
				int i = 0;
				for(int j = 0; j < m_RootNode.ChildNodes.Count; j++)
				{
					XmlNodeType directive = m_RootNode.ChildNodes[j].NodeType;
					if(directive == XmlNodeType.Element)
					{
						if(IsColumnSupportedForTarget(GetSupportedISA(m_RootNode.ChildNodes[j]), GetSupportedTargetType(m_RootNode.ChildNodes[j])))
						{
							i++;
						}
						if((i-1) == index)
						{
							return m_RootNode.ChildNodes.Item(j);
						}
					}
				}
				
			}
			catch(Exception)
			{
			}
			return null;
		}

		public string GetColumnName(XmlNode node)
		{
			try
			{
				XmlAttribute attr = node.Attributes["name"];
				if(null != attr)
				{
					return attr.Value;
				}
			}
			catch(Exception)
			{
			} 
			return null;
		}

		public string GetColumnDescription(XmlNode node)
		{
			try
			{
				XmlAttribute attr = node.Attributes["description"];
				if(null != attr)
				{
					return attr.Value;
				}
			}
			catch(Exception)
			{
			} 
			return null;
		}

		public string[] GetColumnProperty(XmlNode node)
		{
			// Always returns an array, which is empty when the node is null, has no <primary>
			// child, or a lookup fails.
			string[] properties = new string[0];
			try
			{
				if(null != node)
				{
					XmlNode primaryNode = node.SelectSingleNode("primary");
					if(null == primaryNode)
					{
						return properties;
					}

					XmlNodeList plist = primaryNode.SelectNodes("property");
					if(null != plist)
					{
						properties	 = new string[plist.Count];
						for(int i = 0; i < plist.Count; i++)
						{
							properties[i] = plist[i].InnerText;
						}
					}
					return properties;
				}
			}
			catch(Exception)
			{
			}
			return properties;
		}
	
		public bool HasInfoProperties(XmlNode node)
		{
			return (GetInfoProperties(node).Length == 0 ? false : true);
		}
		public string[] GetInfoProperties(XmlNode node)
		{
			string[] properties = new string[0];
			try
			{
				XmlNode piNode = node.SelectSingleNode("info");
				if(null == piNode)
				{
					return properties;
				}

				XmlNodeList plist = piNode.SelectNodes("property");
				if(null != plist)
				{
					properties	 = new string[plist.Count];
					for(int i = 0; i < plist.Count; i++)
					{
						properties[i] = plist[i].InnerText;
					}
				}
				return properties;
			}
			catch(Exception)
			{
			}
			return properties;
		}

		public string[] GetParamProperties(XmlNode node, string propertyValue)
		{
			string[] properties = new string[0];
			try
			{
				XmlNode pmNode = node.SelectSingleNode("parameter");
				if(null == pmNode)
				{
					return properties;
				}

				XmlNodeList pmlist = pmNode.SelectNodes("primarypropertyvalue");
				if(null != pmlist)
				{
					for(int i = 0; i < pmlist.Count; i++)
					{
						// A primarypropertyvalue without a value attribute throws here, and the
						// catch then returns whatever an earlier match had filled in.
						string pValue = pmlist[i].Attributes["value"].Value;
						// Matching is exact and case-sensitive; if several entries carry the same
						// value, the last one's property list wins.
						if(pValue.Equals(propertyValue))
						{
							XmlNodeList plist = pmlist[i].SelectNodes("property");
							if(null == plist)
							{
								return properties;
							}

							properties	 = new string[plist.Count];
							for(int j = 0; j < plist.Count; j++)
							{
								properties[j] = plist[j].InnerText;
							}	
						}
					}
				}
				return properties;
			}
			catch(Exception)
			{
			}
			return properties;
		}

		public bool IsDescriptionColumn(XmlNode node)
		{
			try
			{
				XmlAttribute attr = node.Attributes["information"];
				if(null != attr)
				{
					// The attribute is compared case-insensitively after trimming, so " True "
					// counts; any other text gives false.
					string val = attr.Value.ToLower().Trim();
					if(val == "true")
					{
						return true;
					}
				}
			}
			catch(Exception)
			{
			}
			return false;
		}

		public bool IsColumnHidden(XmlNode node)
		{
			try
			{
				XmlNode phNode = node.SelectSingleNode("hidden");
				if(null != phNode)
				{
					string val = phNode.InnerText.ToLower().Trim();
					if(val == "true")
					{
						return true;
					}
				}
			}
			catch(Exception)
			{
				// A lookup failure, for example on a null node, reports the column as hidden.
				return true;
			}
			return false;
		}

		public void SetColumhHidden(XmlNode node, bool hidden)
		{
			try
			{
				XmlNode phNode = node.SelectSingleNode("hidden");
				if(null != phNode)
				{
					// bool.ToString writes "True" or "False", and IsColumnHidden lowercases before
					// comparing, so the value reads back. Nothing is written when the column has
					// no <hidden> child.
					phNode.InnerText = hidden.ToString();
				}
			}
			catch(Exception)
			{
			}

		}

		public int GetColumnWidth(XmlNode node)
		{
			try
			{
				XmlNode pwNode = node.SelectSingleNode("width");
				if(null != pwNode)
				{
					string val = pwNode.InnerText.Trim();
					// Width text that is missing or not a number yields 0, through the catch.
					return int.Parse(val);
				}
			}
			catch(Exception)
			{
			}
			return 0;
		}

		public void SetColumnWidth(XmlNode node, int width)
		{
			try
			{
				// Only an existing <width> child is updated; no element is created.
				XmlNode pwNode = node.SelectSingleNode("width");
				if(null != pwNode)
				{
					pwNode.InnerText = width.ToString();
				}
			}
			catch(Exception)
			{
			}
		}

		public void MoveColumn(int from, int to)
		{
			try
			{
				// Both positions are resolved as indices among the filtered columns before
				// anything moves. Moving forward places the column after the target, and moving
				// backward places it before the target, so in both cases it takes the target's
				// place. The XmlNode insert calls detach the node from its old position first. Any
				// failure is swallowed.
				XmlNode fromNode = GetColumnPreferenceNode(from);
				XmlNode toNode = GetColumnPreferenceNode(to);
				if(from < to)
				{
					m_RootNode.InsertAfter(fromNode, toNode);
				}
				else
				{
					m_RootNode.InsertBefore(fromNode, toNode);
				}
			}
			catch(Exception)
			{
			}
		}

		private string GetSupportedISA(XmlNode node)
		{
			try
			{
				XmlAttribute attr = node.Attributes["isa"];
				if(null != attr)
				{
					return attr.Value;
				}
			}
			catch(Exception)
			{
			}
			// A missing attribute means the column fits every ISA.
			return "*";
		}

		private string GetSupportedTargetType(XmlNode node)
		{
			try
			{
				XmlAttribute attr = node.Attributes["target_type"];
				if(null != attr)
				{
					return attr.Value;
				}
			}
			catch(Exception)
			{
			}
			return "*";
		}

		/// <summary>
		/// An isa value is a semicolon-separated list, and the column is supported if any entry
		/// matches. Unless both attributes are "*", only a target_type of "*", or "emu" with an
		/// emulator target, can accept a column; any other target_type rejects it.
		/// </summary>
		private bool IsColumnSupportedForTarget(string supportedISA, string supportedTargetType)
		{
			if(supportedISA == "*" && supportedTargetType == "*")
			{
				return true;
			}

			System.Collections.ArrayList supportedFamilyList = new System.Collections.ArrayList();
			for(int i = supportedISA.IndexOf(";"); i > 0; i = supportedISA.IndexOf(";"))
			{
				supportedFamilyList.Add(supportedISA.Substring(0, i));
				supportedISA = supportedISA.Substring(i + 1);
			}
			supportedFamilyList.Add(supportedISA);

			for(int i = 0; i < supportedFamilyList.Count; i++)
			{
				string isaStr = (string)supportedFamilyList[i];
				if((supportedTargetType == "*") || ((supportedTargetType == "emu") && (m_TargetType == kTargetType_emu)))
				{
					if(isaStr == "*")
					{
						return true;
					}
					try
					{
						//for TMS320C6xxx family here
						string familyStr = isaStr.Substring(3, 3);
						// Characters 3 to 5 of each entry are read as a decimal family. Example:
						// for the entry "abc064.1A" the family is 64, and after the first seven
						// characters are removed, "1A" is read as hex subfamily 26. If the family
						// fails to parse, the entry is not rejected; it falls through to the
						// subfamily check.
						int family = int.Parse(familyStr);
						if(family != m_TargetFamily)
						{
							continue;
						}
					}
					catch{}

					try
					{
						isaStr = isaStr.Remove(0, 7);
						int subFamily = int.Parse(isaStr, System.Globalization.NumberStyles.HexNumber);
						// A target subfamily of 0 accepts any entry that passed the family step
						// and whose remainder parses as hex.
						if(subFamily == m_TargetSubFamily || m_TargetSubFamily == 0)
						{
							return true;
						}
					}
					catch{}
				}
			}
			return false;
		}

		private const short kTargetType_All = -1;
		private const short kTargetType_emu = 0;
		private const short kTargetType_sim = 1;

		private const short kTArgetType_dsk = 2;

		private string m_ConfigurationFile = null;
		/// <summary>
		/// Holds the whole configuration tree; column edits change it in place and
		/// PresistPreferences writes it out.
		/// </summary>
		private XmlDocument m_ConfigurationDoc = new XmlDocument();
		private XmlNode m_RootNode = null;
		private int	m_ColumnCount = 0;
		private short m_TargetType = 0;
		private int m_TargetFamily = 0;
		private int m_TargetSubFamily = 0;
	}
}
