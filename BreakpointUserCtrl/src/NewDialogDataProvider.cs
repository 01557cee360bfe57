/*
 * Collects the XML dialog templates in a folder that apply to the current target and to the number
 * of breakpoint types, and exposes them by index with their names, types, default properties and
 * submit sequences. When the host picks a template, TemplateSelected builds and shows a UIBuilder
 * dialog from that template's file, with this object registered as its callback listener. The
 * dialog's queries for string lists, strings and check states, and its submit, become events that
 * the host handles by filling in the event arguments. m_SelectedTemplateIndex records the open
 * template and returns to -1 once a submit lets the dialog close.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;
using UIBuilder;
using UIBuilder.Internal;

namespace BreakpointUserCtrl
{
	/// <summary>
	/// Acts as both the item callback and the submit callback of whichever dialog TemplateSelected
	/// created last.
	/// </summary>
	public class NewDialogDataProvider : IFlexItemCallback, ISubmitCallback
	{
		private string m_DataSrcFolder;
		/// <summary>
		/// Holds the loaded XmlDocument of each accepted template. A template's index throughout
		/// this class is its position here, in the order Directory.GetFiles returned the files.
		/// </summary>
		private ArrayList m_DataSrcDoc = new ArrayList();
		private IFlexibleDialog m_FlexibleDialog = null;
		private uint m_NumBreakpointTypes = 0;
		/// <summary>
		/// Stays -1 while no template dialog is open.
		/// </summary>
		private int m_SelectedTemplateIndex = -1;
		public int SelectedTemplateIndex{ get{return m_SelectedTemplateIndex;}}

		public class SubmitEventArgs : EventArgs
		{
			private IPropertyPair[] m_PropertyItems;
			public IPropertyPair[] Items{get{return m_PropertyItems;}}
			private bool m_CanClose = false;
			/// <summary>
			/// Handlers set CanClose to true to let the dialog close; if no handler sets it, it
			/// stays false and the dialog remains open.
			/// </summary>
			public bool CanClose{get{return m_CanClose;}set{m_CanClose = value;}}
			public SubmitEventArgs(IPropertyPair[] propertyItems)
			{
				m_PropertyItems = propertyItems;
			}
		}
		public delegate void SubmitEventHandler(SubmitEventArgs e);
		public event SubmitEventHandler SubmitEvent;

		public class StringListEventArgs : EventArgs
		{
			/// <summary>
			/// Defaults to an empty list with index 0, which is what the dialog receives if a
			/// handler leaves them unset.
			/// </summary>
			private string[] m_StringList = new string[0];
			public string[] StringList	{get{return m_StringList;} set{m_StringList = value;}}

			private int m_SelectedIndex = 0;
			public int SelectedIndex{get{return m_SelectedIndex;} set{m_SelectedIndex = value;}}

			private string m_Property;		//tag for query
			public string Property{get{return m_Property;}}

			public StringListEventArgs(string property)
			{
				m_Property = property;
			}
		}
		public delegate void QueryStringListEventHandler(StringListEventArgs e);
		public event QueryStringListEventHandler QueryStringListEvent;

		public class StringEventArgs : EventArgs
		{
			private string m_String = "";
			public string String	{get{return m_String;} set{m_String = value;}}

			private string m_Property;		//tag for query
			public string Property{get{return m_Property;}}

			public StringEventArgs(string property)
			{
				m_Property = property;
			}
		}
		public delegate void QueryStringEventHandler(StringEventArgs e);
		public event QueryStringEventHandler QueryStringEvent;

		public class BooleanEventArgs : EventArgs
		{
			private bool m_Boolean = false;
			public bool Boolean	{get{return m_Boolean;} set{m_Boolean = value;}}

			private string m_Property;		//tag for query
			public string Property{get{return m_Property;}}

			public BooleanEventArgs(string property)
			{
				m_Property = property;
			}
		}
		public delegate void QueryBooleanEventHandler(BooleanEventArgs e);
		public event QueryBooleanEventHandler QueryBooleanEvent;

		public NewDialogDataProvider(string dataSrcFolder, short targetType, int targetFamilyID, int targetSubFamilyID, int targetRev, uint numBreakpointTypes)
		{
			m_NumBreakpointTypes = numBreakpointTypes;

			m_DataSrcFolder = dataSrcFolder;
			try
			{
				// A missing folder leaves the template list empty, and only files with an .xml
				// extension are tried.
				if(Directory.Exists(m_DataSrcFolder))
				{
					string[] dataSrcFileArray = Directory.GetFiles(m_DataSrcFolder, "*.xml");
					for(int i = 0; i < dataSrcFileArray.Length; i++)
					{
						AddDataFile(dataSrcFileArray[i], targetType, targetFamilyID, targetSubFamilyID, targetRev);
					}
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine("NewDialogDataProvider ~ctor exception: " + ex.Message);
			}
		}

		/// <summary>
		/// A file is kept only if it parses, the type attribute on its &lt;dialog&gt; root is a
		/// number below the configured count of breakpoint types, and at least one &lt;target&gt;
		/// has type, familyid, subfamilyid and revision children that all exist and all match. A
		/// missing &lt;targets&gt; element or type attribute throws, and the file is skipped with a
		/// trace.
		/// </summary>
		private void AddDataFile(string dataFile, short targetType, int targetFamilyID, int targetSubFamilyID, int targetRev)
		{
			try
			{
				XmlNode root = null;
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(dataFile);
				if(null == doc["dialog"])
				{
					root = doc.AppendChild(doc.CreateNode(XmlNodeType.Element,"dialog","")); 
				}
				else
				{
					root = doc["dialog"];
				}
                
				//check for target selection
				XmlNode targetRoot = root.SelectSingleNode("targets");
				XmlNodeList list = targetRoot.SelectNodes("target");
				uint breakpointType = uint.Parse(root.Attributes["type"].Value);
				for(int i = 0; i < list.Count; i++)
				{
					XmlNode node = list.Item(i);
					XmlNode targetTypeNode	 = node.SelectSingleNode("type");
					XmlNode targetFamilyNode = node.SelectSingleNode("familyid");
					XmlNode targetSubFamilyNode = node.SelectSingleNode("subfamilyid");
					XmlNode targetRevNode    = node.SelectSingleNode("revision");
					if(null != targetTypeNode && null != targetFamilyNode &&
						null != targetSubFamilyNode && null != targetRevNode &&
						VerifyTargetTypeHelper(targetTypeNode.InnerText, targetType) &&
						VerifyTargetFamilyIDHelper(targetFamilyNode.InnerText, targetFamilyID) &&
						VerifyTargetSubFamilyIDHelper(targetSubFamilyNode.InnerText, targetSubFamilyID) &&
						VerifyTargetReversionHelper(targetRevNode.InnerText, targetRev) &&
						m_NumBreakpointTypes > breakpointType)
					{
						m_DataSrcDoc.Add(doc);
						// One matching target is enough, and the break keeps the same document
						// from being added twice.
						break;
					}
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine("IsDataFileValid exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Accepts "*" or a comma-separated list of emu, sim and dsk, case-insensitive with spaces
		/// trimmed, mapped to target types 0, 1 and 2. Example: "Sim, dsk" matches type 1 on the
		/// first entry and type 2 on the remainder; unknown names never match.
		/// </summary>
		private bool VerifyTargetTypeHelper(string targetTypeStr, short targetType)
		{
			if(targetTypeStr == "*")
			{
				return true;
			}

			for(int i = targetTypeStr.IndexOf(","); i > 0; i = targetTypeStr.IndexOf(","))
			{
				string typeStr = targetTypeStr.Substring(0, i).ToLower().Trim();
				if(typeStr == "emu")
				{
					if(targetType == 0)
						return true;
				}
				else if(typeStr == "sim")
				{
					if(targetType == 1)
						return true;
				}
				else if(typeStr == "dsk")
				{
					if(targetType == 2)
						return true;
				}
				targetTypeStr = targetTypeStr.Substring(i + 1);
			}

			targetTypeStr = targetTypeStr.ToLower().Trim();
			if(targetTypeStr == "emu")
			{
				if(targetType == 0)
					return true;
			}
			else if(targetTypeStr == "sim")
			{
				if(targetType == 1)
					return true;
			}
			else if(targetTypeStr == "dsk")
			{
				if(targetType == 2)
					return true;
			}
			return false;
		}

		private bool VerifyTargetFamilyIDHelper(string targetFamilyIDStr, int targetFamilyID)
		{
			if(targetFamilyIDStr == "*")
			{
				return true;
			}
            
			// Family IDs are decimal. A list entry that fails to parse ends the check with false,
			// even if a later entry would have matched.
			int tmpTargetFamilyID = 0;
			try
			{
				for(int i = targetFamilyIDStr.IndexOf(","); i > 0; i = targetFamilyIDStr.IndexOf(","))
				{
					string idStr = targetFamilyIDStr.Substring(0, i).ToLower().Trim();
					tmpTargetFamilyID = int.Parse(idStr);
					if(tmpTargetFamilyID == targetFamilyID)
					{
						return true;
					}
					targetFamilyIDStr = targetFamilyIDStr.Substring(i + 1);
				}
				tmpTargetFamilyID = int.Parse(targetFamilyIDStr);
				if(tmpTargetFamilyID == targetFamilyID)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("VerifyTargetFamilyIDHelper exception: " + ex.Message);
			}
			return false;
		}

		private bool VerifyTargetSubFamilyIDHelper(string targetSubFamilyIDStr, int targetSubFamilyID)
		{
			if(targetSubFamilyIDStr == "*")
			{
				return true;
			}
            
			// Works like the family check, but each entry is read as hex without a 0x prefix.
			// Example: "10, 1A" against 26 fails on 16; the remainder " 1A" then parses to 26,
			// because hex parsing allows surrounding spaces, and matches.
			int tmpTargetSubFamilyID = 0;
			try
			{
				for(int i = targetSubFamilyIDStr.IndexOf(","); i > 0; i = targetSubFamilyIDStr.IndexOf(","))
				{
					string idStr = targetSubFamilyIDStr.Substring(0, i).ToLower().Trim();
					tmpTargetSubFamilyID = int.Parse(idStr, System.Globalization.NumberStyles.HexNumber);
					if(tmpTargetSubFamilyID == targetSubFamilyID)
					{
						return true;
					}
					targetSubFamilyIDStr = targetSubFamilyIDStr.Substring(i + 1);
				}
				tmpTargetSubFamilyID = int.Parse(targetSubFamilyIDStr, System.Globalization.NumberStyles.HexNumber);
				if(tmpTargetSubFamilyID == targetSubFamilyID)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("VerifyTargetSubFamilyIDHelper exception: " + ex.Message);
			}
			return false;
		}

		private bool VerifyTargetReversionHelper(string targetRevisionIDStr, int targetRevisionID)
		{

			if(targetRevisionIDStr == "*")
			{
				return true;
			}
            
			// Revisions are decimal and are parsed as in the family check.
			int tmpTargetRevisionID = 0;
			try
			{
				for(int i = targetRevisionIDStr.IndexOf(","); i > 0; i = targetRevisionIDStr.IndexOf(","))
				{
					string idStr = targetRevisionIDStr.Substring(0, i).ToLower().Trim();
					tmpTargetRevisionID = int.Parse(idStr);
					if(tmpTargetRevisionID == targetRevisionID)
					{
						return true;
					}
					targetRevisionIDStr = targetRevisionIDStr.Substring(i + 1);
				}
				tmpTargetRevisionID = int.Parse(targetRevisionIDStr);
				if(tmpTargetRevisionID == targetRevisionID)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("VerifyTargetReversionHelper exception: " + ex.Message);
			}
			return false;
		}

		public int GetTemplateCount()
		{
			return m_DataSrcDoc.Count;
		}

		public string GetTemplateName(int nItem)
		{
			// Returned unchanged for an out-of-range index, or for a template whose <dialog> has
			// no name attribute.
			string name = "Unknown Template Error";
			if (this.GetTemplateCount() < 1)
			{
				return name;
			}
			else if(nItem < 0 || nItem > GetTemplateCount() - 1)
			{
				return name;
			}
			try
			{
				XmlNode root = ((XmlDocument)m_DataSrcDoc[nItem])["dialog"];
				name = root.Attributes["name"].Value;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("GetNewDialogName exception: " + ex.Message);
			}
			return name;
		}

		public uint GetTemplateType(int nItem)
		{
			// uint.MaxValue is the error value for a bad index or for a type attribute that is
			// missing or not a number.
			uint type = uint.MaxValue;
			if (this.GetTemplateCount() < 1)
			{
				return uint.MaxValue;
			}
			else if(nItem < 0 || nItem > GetTemplateCount() - 1)
			{
				return uint.MaxValue;
			}

			try
			{
				XmlNode root = ((XmlDocument)m_DataSrcDoc[nItem])["dialog"];
				type = uint.Parse(root.Attributes["type"].Value);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("GetTemplateType exception: " + ex.Message);
			}
			
			return type;
		}

		public int GetDefaultTemplateIndex()
		{
			// Picks the first template whose default attribute parses as true, ignoring case, and
			// skips missing or unparsable attributes. Returns 0 when no template is marked,
			// including when there are no templates at all.
			for(int i = 0; i < m_DataSrcDoc.Count; i++)
			{
				try
				{
					XmlNode root = ((XmlDocument)m_DataSrcDoc[i])["dialog"];
					if(bool.Parse(root.Attributes["default"].Value))
						return i;
				}
				catch{}
			}
			return 0;
		}

		public void TemplateSelected(int nItem)
		{
			// Unlike the other accessors, an invalid index throws instead of returning a fallback.
			if (this.GetTemplateCount() < 1)
			{
				throw new Exception("Invalid nItem parameter");
			}

			if(nItem < 0 || nItem > GetTemplateCount() - 1)
			{
				throw new Exception("Invalid nItem parameter");
			}
			m_SelectedTemplateIndex = nItem;

			// Removes the previous dialog's listener so that its callbacks no longer reach this
			// object.
			if(null != m_FlexibleDialog)
			{
				m_FlexibleDialog.UnregisterCallbackListener(this);
			}
			m_FlexibleDialog = UIBuilderLib.CreateDialog();
			// Registered before DisplayDialog so the new dialog's callbacks reach this object from
			// the start.
			m_FlexibleDialog.RegisterCallbackListener(this);
            
			// The template was loaded from a local file, so its BaseURI is a file URI whose
			// LocalPath is the path the dialog is decorated from.
			string str = new Uri(((XmlDocument)m_DataSrcDoc[nItem]).BaseURI).LocalPath;
			m_FlexibleDialog.DecorateDialog(str);
			m_FlexibleDialog.DisplayDialog(this);
		}

		public IPropertyPair[] GetDefaultSetupProperties(int nItem)
		{
			IPropertyPair[] defaultPairs = new IPropertyPair[0];
			if (this.GetTemplateCount() < 1)
			{
				return defaultPairs;
			}
			else if(nItem < 0 || nItem > GetTemplateCount() - 1)
			{
				return defaultPairs;
			}

			try
			{
				// Default pairs come from the name and value attributes of each <property> under
				// <defaultproperty>. A missing section returns an empty array. An entry missing
				// either attribute leaves that slot, and every slot after it, null in the returned
				// array.
				XmlNode root = ((XmlDocument)m_DataSrcDoc[nItem])["dialog"];
				XmlNode defaultRoot = root.SelectSingleNode("defaultproperty");
				XmlNodeList propertyList = defaultRoot.SelectNodes("property");

				defaultPairs = new IPropertyPair[propertyList.Count];
				for(int i = 0; i < propertyList.Count; i++)
				{
					string name  = propertyList[i].Attributes["name"].Value;
					string value = propertyList[i].Attributes["value"].Value;
					defaultPairs[i] = new UIBuilder.Internal.PropertyPair(name, value);
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine("GetSetupProperties exception: " + ex.Message);
			}

			return defaultPairs;
		}

		public string[] GetSubmitSequence(int nItem)
		{
			string[] tagArray = new string[0];
			if (this.GetTemplateCount() < 1)
			{
				return tagArray;
			}
			else if(nItem < 0 || nItem > GetTemplateCount() - 1)
			{
				return tagArray;
			}

			try
			{
				// Returns the text of each <tag> under <submitsequence> in document order; a bad
				// index or a missing section gives an empty array.
				XmlNode root = ((XmlDocument)m_DataSrcDoc[nItem])["dialog"];
				XmlNode submitRoot = root.SelectSingleNode("submitsequence");
				XmlNodeList tagList = submitRoot.SelectNodes("tag");

				tagArray = new string[tagList.Count];
				for(int i = 0; i < tagList.Count; i++)
				{
					tagArray[i] = tagList[i].InnerText;
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine("GetSubmitSequence exception: " + ex.Message);
			}

			return tagArray;
		}

		public void AsyncSubmitCompleted(bool canClose, string errorMsg)
		{
			// A result that lets the dialog close clears the selection before the result is
			// forwarded to the open dialog.
			if(canClose)
			{
				m_SelectedTemplateIndex = -1;
			}
			if(null != m_FlexibleDialog)
			{
				m_FlexibleDialog.AsyncSubmitCompleted(canClose, errorMsg);
			}
		}

		public string[] GetStringListItem(object tag, ref int selectedIndex)
		{
			if(null != QueryStringListEvent)
			{
				// The tag is cast to string, so the dialog must pass string tags. With no handler
				// the list is empty and selectedIndex keeps the value the caller passed.
				StringListEventArgs e = new StringListEventArgs((string)tag);
				QueryStringListEvent(e);
				selectedIndex = e.SelectedIndex;
				return e.StringList;
			}
			return new string[0];
		}

		public string GetStringItem(object tag)
		{
			// Returns an empty string when no handler is attached; otherwise it returns whatever
			// the handler left in String.
			if(null != QueryStringEvent)
			{
				StringEventArgs e = new StringEventArgs((string)tag);
				QueryStringEvent(e);
				return e.String;
			}
			return "";
		}

		public bool GetCheckState(object tag)
		{
			if(null != QueryBooleanEvent)
			{
				BooleanEventArgs e = new BooleanEventArgs((string)tag);
				QueryBooleanEvent(e);
				return e.Boolean;
			}
			return false;
		}

		/// <summary>
		/// ISubmitCallback interface function - submits collected settings to host application
		/// </summary>
		/// <param name="items"></param>
		/// <returns>true if dialog can close - false to remain open</returns>
		public bool SubmitChanges(IPropertyPair[] items)
		{
			// With a handler attached, the selection is left unchanged here;
			// AsyncSubmitCompleted(true) is what clears it in that case.
			if(null != SubmitEvent)
			{
				SubmitEventArgs e = new SubmitEventArgs(items);
				SubmitEvent(e);
				return e.CanClose;
			}
			// With no listener there is nothing to submit to, so the selection is cleared and the
			// dialog is allowed to close.
			m_SelectedTemplateIndex = -1;
			return true;
		}

	}
}
