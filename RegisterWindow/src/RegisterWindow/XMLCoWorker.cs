/*
 * Keeps, for each register group, the order of its registers and their column widths in one XML
 * document that is loaded from and later saved back to a file. The constructor reads the file or
 * starts an empty root, matches each system register set to its stored Group element, drops
 * registers the set no longer has and appends new ones, then adds the user-defined groups.
 * myGroups is the list every public lookup goes through, system groups first. All edits change
 * only the in-memory document until WriteXMLFileList saves it.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace RegisterWindow
{
	// Keeps the register order and column widths of every register group and the user defined groups
	// in <Configuration folder>/RegisterGroups.xml:
	// <RegisterGroups><Group Name="" User="true" BitfieldColWidth=""><Register Name="" NameColWidth="" ValueColWidth=""/></Group></RegisterGroups>
	public class XMLCoWorker
	{
		/// <summary>
		/// Widths returned whenever the element is unknown or has no stored width attribute.
		/// </summary>
		const int kNameColWidth = 70, kValueColWidth = 90, kBitfieldColWidth = 144;
		private string myFile;
		private XmlDocument myDoc = new XmlDocument();
		private ArrayList myGroups = new ArrayList();	// groups of this register server, then the user defined groups

		public XMLCoWorker(REGISTERWINDOWLib._DRegisterWindow ActiveXCtrl, string ConfigurationFolder, RegisterSets RegisterSets)
		{
			myFile = Path.Combine(ConfigurationFolder, "RegisterGroups.xml");
			try
			{
				// With no resolver, external resources such as DTDs or entities are not fetched
				// while the file loads.
				myDoc.XmlResolver = null;
				if (File.Exists(myFile))
					myDoc.Load(myFile);
			}
			catch (Exception e)
			{
				// A load error is only traced, and the constructor goes on with the empty-document
				// check below.
				System.Diagnostics.Trace.WriteLine("XMLCoWorker::" + e.Message);
			}
			if (myDoc.DocumentElement == null)
			{
				// Clears the document before a fresh RegisterGroups root is added, so a missing or
				// unreadable file starts with no groups.
				myDoc.RemoveAll();
				myDoc.AppendChild(myDoc.CreateElement("RegisterGroups"));
			}
			foreach (RegisterSet Set in RegisterSets.SysRegisterSets)
			{
				// User is false, so the User attribute is not checked and any Group element with
				// this name matches.
				XmlElement Group = FindGroup(myDoc.DocumentElement.ChildNodes, Set.GroupName, false);
				if (Group == null)
					Group = NewGroup(Set.GroupName, false);
				// keep the stored order of the registers still in the group, append the new ones
				for (int i = Group.ChildNodes.Count - 1; i >= 0; i--)
					if (!Set.IsValidRegister(((XmlElement)Group.ChildNodes[i]).GetAttribute("Name")))
						Group.RemoveChild(Group.ChildNodes[i]);
				// The reverse walk keeps the indices of unvisited children stable; for A,B,C with
				// B no longer valid, i=2 keeps C, i=1 removes B and i=0 keeps A.
				string ID = null;
				// GetRegisterID returns false to end the loop; AddRegister skips names already
				// stored, so the stored order stays and only new registers go to the end.
				for (int i = 0; Set.GetRegisterID(i, ref ID); i++)
					AddRegister(Group, ID);
				myGroups.Add(Group);
			}
			// The XPath picks only direct Group children of the root whose User attribute is
			// "true".
			foreach (XmlNode Group in myDoc.DocumentElement.SelectNodes("Group[@User='true']"))
				myGroups.Add(Group);
		}

		/// <summary>
		/// Returns the first element whose Name matches, skipping non-element nodes; with User true
		/// it must also carry User="true". Returns null when nothing matches.
		/// </summary>
		private XmlElement FindGroup(IEnumerable Groups, string Name, bool User)
		{
			foreach (XmlNode Group in Groups)
				if (Group is XmlElement && ((XmlElement)Group).GetAttribute("Name") == Name && (!User || ((XmlElement)Group).GetAttribute("User") == "true"))
					return (XmlElement)Group;
			return null;
		}

		/// <summary>
		/// Since system groups precede user groups in myGroups, a name shared by both resolves to
		/// the system group here.
		/// </summary>
		private XmlElement FindGroup(string Name) { return FindGroup(myGroups, Name, false); }

		private XmlElement NewGroup(string Name, bool User)
		{
			XmlElement Group = myDoc.CreateElement("Group");
			Group.SetAttribute("Name", Name);
			if (User)
				Group.SetAttribute("User", "true");
			// The new group is a child of the root, so it is saved with the file; callers add it
			// to myGroups themselves.
			return (XmlElement)myDoc.DocumentElement.AppendChild(Group);
		}

		private XmlElement GetRegister(string Cfg, int Index)
		{
			XmlElement Group = FindGroup(Cfg);
			// A null result for an unknown group or an out-of-range index lets the index-based
			// accessors ignore bad arguments.
			if (Group == null || Index < 0 || Index >= Group.ChildNodes.Count)
				return null;
			return (XmlElement)Group.ChildNodes[Index];
		}

		private XmlElement FindRegister(XmlElement Group, string Name)
		{
			// A null group yields null, so calls chained on an unknown group name do nothing.
			if (Group != null)
				foreach (XmlElement Reg in Group.ChildNodes)
					if (Reg.GetAttribute("Name") == Name)
						return Reg;
			return null;
		}

		private void AddRegister(XmlElement Group, string Name)
		{
			if (Group != null && FindRegister(Group, Name) == null)
				Group.AppendChild(myDoc.CreateElement("Register")).Attributes.Append(myDoc.CreateAttribute("Name")).Value = Name;
		}

		/// <summary>
		/// A missing or empty attribute gives Default; a stored value that is not an integer makes
		/// int.Parse throw.
		/// </summary>
		private int GetWidth(XmlElement Node, string Attribute, int Default)
		{
			if (Node == null || Node.GetAttribute(Attribute) == "")
				return Default;
			return int.Parse(Node.GetAttribute(Attribute));
		}

		// ****************************
		// User defined groups
		// ****************************
		public ArrayList GetUserDefRegGroups()
		{
			ArrayList Names = new ArrayList();
			foreach (XmlElement Group in myGroups)
				if (Group.GetAttribute("User") == "true")
					Names.Add(Group.GetAttribute("Name"));
			return Names;
		}

		public void CreateUserDefRegGroup(RegisterSet Set)
		{
			XmlElement Group = NewGroup(Set.GroupName, true);
			string ID = null;
			for (int i = 0; Set.GetRegisterID(i, ref ID); i++)
				AddRegister(Group, ID);
			myGroups.Add(Group);
		}

		public void RemoveUserDefRegGroup(string GroupName)
		{
			// Passing User true limits removal to user-defined groups; the element also leaves the
			// document so it is not saved.
			XmlElement Group = FindGroup(myGroups, GroupName, true);
			if (Group != null)
			{
				myGroups.Remove(Group);
				myDoc.DocumentElement.RemoveChild(Group);
			}
		}

		public void RenameUserDefRegGroup(string OldGroupName, string NewGroupName)
		{
			XmlElement Group = FindGroup(myGroups, OldGroupName, true);
			if (Group != null)
				Group.SetAttribute("Name", NewGroupName);
		}

		public ArrayList GetRegisterFromUserDefinedGroup(string GroupName)
		{
			ArrayList Names = new ArrayList();
			for (int i = 0; i < GetNumOfRegister(GroupName); i++)
				Names.Add(GetRegisterNameByIndex(GroupName, i));
			return Names;
		}

		public bool IsRegisterExistInUserDefinedGroup(string GroupName, string RegisterName)
		{
			return FindRegister(FindGroup(myGroups, GroupName, true), RegisterName) != null;
		}

		public void AddRegToUserDefRegGroup(string GroupName, string RegisterName)
		{
			AddRegister(FindGroup(myGroups, GroupName, true), RegisterName);
		}

		public void RemoveUserDefRegFromGroup(string GroupName, string RegisterName)
		{
			XmlElement Reg = FindRegister(FindGroup(myGroups, GroupName, true), RegisterName);
			if (Reg != null)
				Reg.ParentNode.RemoveChild(Reg);
		}

		// ****************************
		// Groups, register order and column widths
		// ****************************
		// The group tree is flat: every group sits below the root
		public ArrayList GetChildNodes(string NodePath)
		{
			// A path naming a group returns no children; any other path returns every group name
			// in myGroups order.
			ArrayList Names = new ArrayList();
			if (FindGroup(NodePath) == null)
				foreach (XmlElement Group in myGroups)
					Names.Add(Group.GetAttribute("Name"));
			return Names;
		}

		public int GetNumOfRegister(string Cfg)
		{
			XmlElement Group = FindGroup(Cfg);
			return Group == null ? 0 : Group.ChildNodes.Count;
		}

		public string GetRegisterNameByIndex(string Cfg, int Index)
		{
			XmlElement Reg = GetRegister(Cfg, Index);
			return Reg == null ? "" : Reg.GetAttribute("Name");
		}

		/// <summary>
		/// Both indices must address existing registers. ToIndex counts after Reg is taken out: for
		/// A,B,C,D, moving 0 to 2 gives B,C,A,D, and 1 to 3 appends, giving A,C,D,B.
		/// </summary>
		public void MoveRegister(string Cfg, int FromIndex, int ToIndex, bool Up)
		{
			XmlElement Reg = GetRegister(Cfg, FromIndex);
			if (Reg == null || GetRegister(Cfg, ToIndex) == null)
				return;
			XmlNode Group = Reg.ParentNode;
			Group.RemoveChild(Reg);
			if (ToIndex < Group.ChildNodes.Count)
				Group.InsertBefore(Reg, Group.ChildNodes[ToIndex]);
			else
				Group.AppendChild(Reg);
		}

		public int GetRegisterNameColWidth(string Cfg, int Index)
		{
			return GetWidth(GetRegister(Cfg, Index), "NameColWidth", kNameColWidth);
		}

		public void SetRegisterNameColWidth(string Cfg, int Index, int Width)
		{
			XmlElement Reg = GetRegister(Cfg, Index);
			if (Reg != null)
				Reg.SetAttribute("NameColWidth", Width.ToString());
		}

		public int GetRegisterValueColWidth(string Cfg, int Index)
		{
			return GetWidth(GetRegister(Cfg, Index), "ValueColWidth", kValueColWidth);
		}

		public void SetRegisterValueColWidth(string Cfg, int Index, int Width)
		{
			XmlElement Reg = GetRegister(Cfg, Index);
			if (Reg != null)
				Reg.SetAttribute("ValueColWidth", Width.ToString());
		}

		public int GetBitfieldColWidth(string Cfg)
		{
			return GetWidth(FindGroup(Cfg), "BitfieldColWidth", kBitfieldColWidth);
		}

		/// <summary>
		/// Returns false when no group has this name, leaving the document unchanged.
		/// </summary>
		public bool SetBitfieldColWidth(string Cfg, int Width)
		{
			XmlElement Group = FindGroup(Cfg);
			if (Group == null)
				return false;
			Group.SetAttribute("BitfieldColWidth", Width.ToString());
			return true;
		}

		public void WriteXMLFileList()
		{
			// Writes the whole document to the configuration file.
			myDoc.Save(myFile);
		}
	}
}
