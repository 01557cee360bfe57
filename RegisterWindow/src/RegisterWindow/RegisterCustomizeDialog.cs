/*
 * Builds two trees from copies of the register sets it is given and lets the user edit the
 * top-level groups of the user tree. Each set's backslash-separated group path becomes nested
 * nodes, and its registers become leaves under the last node. The trees themselves are the working
 * state: registers are copied from the system tree into selected user groups, and a group node's
 * Tag keeps its name from before its first rename. UpdateButtons runs after most edits so the
 * buttons match the first selected node. When OK closes the dialog, OKBtn_Click turns each
 * top-level user node into a RegisterGroup in RegisterGroupArray.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace RegisterWindow
{
	/// <summary>
	/// RegisterCustomizeDialog.
	/// </summary>
	public class RegisterCustomizeDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// One result group: its current name, the register names under it, and the name it had
		/// before the first rename if it was renamed.
		/// </summary>
		public sealed class RegisterGroup
		{
			private String groupName = "";
			private System.Collections.ArrayList registerNameAr = new ArrayList();
			private String oldGroupName = "";
			private bool bRenamed = false;

			public RegisterGroup(String groupName, System.Collections.ArrayList registerNameAr)
			{
				this.groupName = groupName;
				// The caller's list is stored as given, not copied, so the caller and this group
				// share it.
				this.registerNameAr = registerNameAr;
			}

			public String GroupName
			{
				get
				{
					return groupName;
				}
			}

			public String OldGroupName
			{
				set
				{
					this.oldGroupName = value;
					// Setting an old name, even an empty one, is the only thing that makes Renamed
					// true.
					this.bRenamed = true;
				}
				get
				{
					return oldGroupName;
				}
			}

			public bool Renamed
			{
				get
				{
					return bRenamed;
				}
			}

			public System.Collections.ArrayList RegisterNameAr
			{
				get
				{
					return registerNameAr;
				}
			}
		}

		private Label label1;
		private Label label2;
		protected RegisterCustomizeDialog(){}
	
		public System.Collections.ArrayList RegisterGroupArray
		{
			get
			{
				return RegisterGroupAr;
			}
		}

		/// <summary>
		/// Filled only by OKBtn_Click; it stays empty if the dialog is cancelled.
		/// </summary>
		ArrayList RegisterGroupAr = new ArrayList();
		
		ArrayList SystemRegisterSets    = new ArrayList();
		ArrayList UserRegisterSets      = new ArrayList();
		
		protected Button AddRegBtn;
		protected Button RemoveRegBtn;
		protected TreeViewAdv UserDefinedGroupTree;
		protected TreeViewAdv SysRegisterTree;
		protected Button NewRegGroupBtn;
		protected Button RemoveRegGroupBtn;
		private PictureBox pictureBox1;
		protected Button OKBtn;
		protected Button CancelBtn;
		private System.Windows.Forms.ImageList IconImageList;
		private ContextMenu UserDefinedGroupContextMenu;
		private MenuItem RenameGroupContextMenuItem;
		private System.ComponentModel.IContainer components;

		public RegisterCustomizeDialog(ArrayList SysRegisterSets, ArrayList UserDefinedRegisterSets)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ArrayList.Clone is shallow, so the RegisterSet objects themselves are still shared
			// with the caller.
			SystemRegisterSets = (ArrayList)SysRegisterSets.Clone();
			UserRegisterSets = (ArrayList)UserDefinedRegisterSets.Clone();

			PopulateSysRegisterView();
			PopulateUserRegisterView();
			UpdateButtons();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo6 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterCustomizeDialog));
			Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo5 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
			this.label1 = new System.Windows.Forms.Label();
			this.AddRegBtn = new System.Windows.Forms.Button();
			this.RemoveRegBtn = new System.Windows.Forms.Button();
			this.UserDefinedGroupTree = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			this.UserDefinedGroupContextMenu = new System.Windows.Forms.ContextMenu();
			this.RenameGroupContextMenuItem = new System.Windows.Forms.MenuItem();
			this.IconImageList = new System.Windows.Forms.ImageList(this.components);
			this.SysRegisterTree = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			this.label2 = new System.Windows.Forms.Label();
			this.NewRegGroupBtn = new System.Windows.Forms.Button();
			this.RemoveRegGroupBtn = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.UserDefinedGroupTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SysRegisterTree)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&System Registers:";
			// 
			// AddRegBtn
			// 
			this.AddRegBtn.Location = new System.Drawing.Point(200, 96);
			this.AddRegBtn.Name = "AddRegBtn";
			this.AddRegBtn.Size = new System.Drawing.Size(32, 23);
			this.AddRegBtn.TabIndex = 5;
			this.AddRegBtn.Text = ">>";
			this.AddRegBtn.Click += new System.EventHandler(this.AddRegBtn_Click);
			// 
			// RemoveRegBtn
			// 
			this.RemoveRegBtn.Location = new System.Drawing.Point(200, 136);
			this.RemoveRegBtn.Name = "RemoveRegBtn";
			this.RemoveRegBtn.Size = new System.Drawing.Size(32, 23);
			this.RemoveRegBtn.TabIndex = 6;
			this.RemoveRegBtn.Text = "<<";
			this.RemoveRegBtn.Click += new System.EventHandler(this.RemoveRegBtn_Click);
			// 
			// UserDefinedGroupTree
			// 
			this.UserDefinedGroupTree.AllowDrop = true;
			treeNodeAdvStyleInfo6.ThemesEnabled = true;
			this.UserDefinedGroupTree.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
																													  new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo6)});
			this.UserDefinedGroupTree.BorderColor = System.Drawing.Color.Black;
			this.UserDefinedGroupTree.ContextMenu = this.UserDefinedGroupContextMenu;
			// 
			// 
			// 
			this.UserDefinedGroupTree.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.UserDefinedGroupTree.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.UserDefinedGroupTree.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.UserDefinedGroupTree.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserDefinedGroupTree.HelpTextControl.IgnoreKeys = true;
			this.UserDefinedGroupTree.HelpTextControl.Location = new System.Drawing.Point(732, 0);
			this.UserDefinedGroupTree.HelpTextControl.Name = "helpText";
			this.UserDefinedGroupTree.HelpTextControl.RestrictWidth = 0;
			this.UserDefinedGroupTree.HelpTextControl.Size = new System.Drawing.Size(50, 17);
			this.UserDefinedGroupTree.HelpTextControl.TabIndex = 0;
			this.UserDefinedGroupTree.HelpTextControl.Text = "help text";
			this.UserDefinedGroupTree.HelpTextControl.Visible = false;
			this.UserDefinedGroupTree.HideSelection = false;
			this.UserDefinedGroupTree.HorizontalThumbTrack = true;
			this.UserDefinedGroupTree.LeftImageList = this.IconImageList;
			this.UserDefinedGroupTree.Location = new System.Drawing.Point(240, 24);
			this.UserDefinedGroupTree.Name = "UserDefinedGroupTree";
			this.UserDefinedGroupTree.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Multiple;
			this.UserDefinedGroupTree.Size = new System.Drawing.Size(184, 216);
			this.UserDefinedGroupTree.TabIndex = 4;
			this.UserDefinedGroupTree.Text = "UserDefinedGroupTree";
			this.UserDefinedGroupTree.ThemesEnabled = true;
			// 
			// 
			// 
			this.UserDefinedGroupTree.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.UserDefinedGroupTree.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.UserDefinedGroupTree.ToolTipControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.UserDefinedGroupTree.ToolTipControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.UserDefinedGroupTree.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserDefinedGroupTree.ToolTipControl.IgnoreKeys = true;
			this.UserDefinedGroupTree.ToolTipControl.Location = new System.Drawing.Point(642, 0);
			this.UserDefinedGroupTree.ToolTipControl.Name = "toolTip";
			this.UserDefinedGroupTree.ToolTipControl.RestrictWidth = 0;
			this.UserDefinedGroupTree.ToolTipControl.Size = new System.Drawing.Size(41, 17);
			this.UserDefinedGroupTree.ToolTipControl.TabIndex = 1;
			this.UserDefinedGroupTree.ToolTipControl.Text = "toolTip";
			this.UserDefinedGroupTree.ToolTipControl.Visible = false;
			this.UserDefinedGroupTree.VerticalThumbTrack = true;
			this.UserDefinedGroupTree.VScrollPos = 1;
			this.UserDefinedGroupTree.AfterSelect += new System.EventHandler(this.UserDefinedGroupTree_AfterSelect);
			this.UserDefinedGroupTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserDefinedGroupTree_MouseDown);
			// 
			// UserDefinedGroupContextMenu
			// 
			this.UserDefinedGroupContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.RenameGroupContextMenuItem});
			this.UserDefinedGroupContextMenu.Popup += new System.EventHandler(this.UserDefinedGroupContextMenu_Popup);
			// 
			// RenameGroupContextMenuItem
			// 
			this.RenameGroupContextMenuItem.Index = 0;
			this.RenameGroupContextMenuItem.Text = "&Rename";
			this.RenameGroupContextMenuItem.Click += new System.EventHandler(this.RenameGroupContextMenuItem_Click);
			// 
			// IconImageList
			// 
			this.IconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.IconImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.IconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconImageList.ImageStream")));
			this.IconImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SysRegisterTree
			// 
			this.SysRegisterTree.AccelerateScrolling = Syncfusion.Windows.Forms.AccelerateScrollingBehavior.Medium;
			this.SysRegisterTree.AllowDrop = true;
			treeNodeAdvStyleInfo5.ThemesEnabled = true;
			this.SysRegisterTree.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
																												new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo5)});
			this.SysRegisterTree.BorderColor = System.Drawing.Color.Black;
			// 
			// 
			// 
			this.SysRegisterTree.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.SysRegisterTree.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.SysRegisterTree.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.SysRegisterTree.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SysRegisterTree.HelpTextControl.IgnoreKeys = true;
			this.SysRegisterTree.HelpTextControl.Location = new System.Drawing.Point(732, 0);
			this.SysRegisterTree.HelpTextControl.Name = "helpText";
			this.SysRegisterTree.HelpTextControl.RestrictWidth = 0;
			this.SysRegisterTree.HelpTextControl.Size = new System.Drawing.Size(50, 17);
			this.SysRegisterTree.HelpTextControl.TabIndex = 0;
			this.SysRegisterTree.HelpTextControl.Text = "help text";
			this.SysRegisterTree.HelpTextControl.Visible = false;
			this.SysRegisterTree.HideSelection = false;
			this.SysRegisterTree.HorizontalThumbTrack = true;
			this.SysRegisterTree.LeftImageList = this.IconImageList;
			this.SysRegisterTree.Location = new System.Drawing.Point(8, 24);
			this.SysRegisterTree.Name = "SysRegisterTree";
			this.SysRegisterTree.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Multiple;
			this.SysRegisterTree.Size = new System.Drawing.Size(184, 216);
			this.SysRegisterTree.TabIndex = 2;
			this.SysRegisterTree.ThemesEnabled = true;
			// 
			// 
			// 
			this.SysRegisterTree.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.SysRegisterTree.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.SysRegisterTree.ToolTipControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.SysRegisterTree.ToolTipControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.SysRegisterTree.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SysRegisterTree.ToolTipControl.IgnoreKeys = true;
			this.SysRegisterTree.ToolTipControl.Location = new System.Drawing.Point(642, 0);
			this.SysRegisterTree.ToolTipControl.Name = "toolTip";
			this.SysRegisterTree.ToolTipControl.RestrictWidth = 0;
			this.SysRegisterTree.ToolTipControl.Size = new System.Drawing.Size(41, 17);
			this.SysRegisterTree.ToolTipControl.TabIndex = 1;
			this.SysRegisterTree.ToolTipControl.Text = "toolTip";
			this.SysRegisterTree.ToolTipControl.Visible = false;
			this.SysRegisterTree.VerticalThumbTrack = true;
			this.SysRegisterTree.VScrollPos = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(240, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "&User Defined Register Groups:";
			// 
			// NewRegGroupBtn
			// 
			this.NewRegGroupBtn.Location = new System.Drawing.Point(240, 248);
			this.NewRegGroupBtn.Name = "NewRegGroupBtn";
			this.NewRegGroupBtn.Size = new System.Drawing.Size(88, 23);
			this.NewRegGroupBtn.TabIndex = 7;
			this.NewRegGroupBtn.Text = "&New Group";
			this.NewRegGroupBtn.Click += new System.EventHandler(this.NewRegGroupBtn_Click);
			// 
			// RemoveRegGroupBtn
			// 
			this.RemoveRegGroupBtn.Location = new System.Drawing.Point(336, 248);
			this.RemoveRegGroupBtn.Name = "RemoveRegGroupBtn";
			this.RemoveRegGroupBtn.Size = new System.Drawing.Size(88, 23);
			this.RemoveRegGroupBtn.TabIndex = 8;
			this.RemoveRegGroupBtn.Text = "&Del Group(s)";
			this.RemoveRegGroupBtn.Click += new System.EventHandler(this.RemoveRegGroupBtn_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(8, 280);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(416, 4);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(352, 296);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.TabIndex = 10;
			this.OKBtn.Text = "&OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(264, 296);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 9;
			this.CancelBtn.Text = "&Cancel";
			// 
			// RegisterCustomizeDialog
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(434, 328);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.RemoveRegGroupBtn);
			this.Controls.Add(this.NewRegGroupBtn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.SysRegisterTree);
			this.Controls.Add(this.UserDefinedGroupTree);
			this.Controls.Add(this.RemoveRegBtn);
			this.Controls.Add(this.AddRegBtn);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegisterCustomizeDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customize Register";
			((System.ComponentModel.ISupportInitialize)(this.UserDefinedGroupTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SysRegisterTree)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Collects, depth-first, every node under Node that has no children. A node with no
		/// children returns just itself, so an empty top-level group counts as a leaf.
		/// </summary>
		ArrayList GetLeaveNodes(TreeNodeAdv Node)
		{
			if(Node.HasChildren)		// Have sub nodes, call recursively
			{
				ArrayList NodeAr = new ArrayList();

				for(int i = 0; i < Node.Nodes.Count; i++)
				{
					ArrayList SubRegAr = new ArrayList();
					SubRegAr = GetLeaveNodes(Node.Nodes[i]);

					for(int j = 0; j < SubRegAr.Count; j++)
					{
						NodeAr.Add(SubRegAr[j]);
					}
				}

				return NodeAr;
			}
			else						// Reach the leave
			{
				ArrayList LeaveAr = new ArrayList();
				LeaveAr.Add(Node);

				return LeaveAr;
			}
		}

		private void AddRegBtn_Click
			(object sender, System.EventArgs e)
		{
			ArrayList RegisterNameAr = new ArrayList();
			ArrayList GroupIndexAr = new ArrayList();
			
			int i = 0;
			int j = 0;
			
			// Selecting a folder in the system tree brings in every register beneath it, because
			// its leaves are expanded here.
			for(i = 0; i < SysRegisterTree.SelectedNodes.Count; i++)
			{
				ArrayList LeaveNodeAr = GetLeaveNodes(SysRegisterTree.SelectedNodes[i]);
				for(int m = 0; m < LeaveNodeAr.Count; m++)
				{
					TreeNodeAdv NameNode = (TreeNodeAdv)LeaveNodeAr[m];
					RegisterNameAr.Add(NameNode.Text);
				}
			}

			//Record Index of Selected Nodes
			for(j = 0; j < UserDefinedGroupTree.Nodes.Count; j++)
			{
				if(UserDefinedGroupTree.Nodes[j].IsSelected)
				{
					GroupIndexAr.Add(j);
				}
			}

			for(i = 0; i < RegisterNameAr.Count; i++)
			{
				for(j = 0; j < GroupIndexAr.Count; j++)
				{
					TreeNodeAdv UserNode = UserDefinedGroupTree.Nodes[(int)GroupIndexAr[j]];
					bool bDuplicate = false;
				
					// Checks names per group. For example, if R0 and R1 are added to a group that
					// already holds R1, only R0 is added.
					for(int k = 0; k < UserNode.Nodes.Count; k++)
					{
						TreeNodeAdv SubNode = UserNode.Nodes[k];
						if(SubNode.Text == (string)RegisterNameAr[i])
						{
							bDuplicate = true;
							break;
						}
					}
					if(bDuplicate)
						continue;

					TreeNodeAdv RegisterNode = new TreeNodeAdv((string)RegisterNameAr[i]);
					UserDefinedGroupTree.Nodes[(int)GroupIndexAr[j]].Nodes.Add(RegisterNode);
				}
			}

			for(j = 0; j < GroupIndexAr.Count; j++)
			{
				// Re-sorts each group that received registers so its children stay in order.
				UserDefinedGroupTree.Nodes[(int)GroupIndexAr[j]].Nodes.Sort();
			}

			UpdateButtons();
		}

		private void RemoveRegBtn_Click(object sender, System.EventArgs e)
		{
			if(UserDefinedGroupTree.SelectedNodes.Count < 0)
				return;

			ArrayList DelNodeAr = new ArrayList();
			for(int i = 0; i < UserDefinedGroupTree.SelectedNodes.Count; i++)
			{
				ArrayList LeaveNodeAr = GetLeaveNodes(UserDefinedGroupTree.SelectedNodes[i]);
				DelNodeAr.AddRange(LeaveNodeAr);
			}

			for(int j = 0; j < DelNodeAr.Count; j++)
			{
				TreeNodeAdv LeaveNode = (TreeNodeAdv)DelNodeAr[j];
				// Leaves whose parent is the root are empty groups returned by GetLeaveNodes; this
				// check keeps them, so only registers are removed. Selecting a group removes all
				// of its registers.
				if(LeaveNode.Parent != UserDefinedGroupTree.Root)
				{
					LeaveNode.Remove();
				}
			}
		}

		private void NewRegGroupBtn_Click(object sender, System.EventArgs e)
		{
			GroupNameDialog dlg = new GroupNameDialog(
				SysRegisterTree,
				UserDefinedGroupTree, "UserDefinedGroup_");

			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				TreeNodeAdv newNode = new TreeNodeAdv(dlg.NewGroupName);
				// Icon index 1 matches the icon used for user groups in PopulateUserRegisterView.
				newNode.LeftImageIndices = new int[]{1};
				UserDefinedGroupTree.Nodes.Add(newNode);

				UserDefinedGroupTree.SelectedNodes.Clear();
				// The new group becomes the only selection, so a following add goes into it alone.
				UserDefinedGroupTree.SelectedNodes.Add(newNode);

				RemoveRegGroupBtn.Enabled = true;
				RemoveRegBtn.Enabled = false;
			}
			dlg.Dispose();

			UpdateButtons();
		}

		private void RemoveRegGroupBtn_Click(object sender, System.EventArgs e)
		{
			if(UserDefinedGroupTree.SelectedNodes.Count <= 0)
				return;

			// Groups are deleted only when the first selected node is a top-level group.
			if(UserDefinedGroupTree.SelectedNodes[0].Parent != UserDefinedGroupTree.Root)
			   return;

			ArrayList DelIndexAr = new ArrayList();
			for(int i = 0; i < UserDefinedGroupTree.Nodes.Count; i++)
			{
				if(UserDefinedGroupTree.Nodes[i].IsSelected)
				{
					DelIndexAr.Add(i);
				}
			}
			
			// Removes from the highest index down so earlier removals don't shift the rest. With
			// indices 1 and 3, removing 1 first would move the old 3 to index 2.
			for(int j = DelIndexAr.Count - 1; j >= 0; j--)
			{
				UserDefinedGroupTree.Nodes.RemoveAt((int)DelIndexAr[j]);
			}		

			UpdateButtons();
		}
		
		private void UserDefinedGroupTree_AfterSelect(object sender, System.EventArgs e)
		{	
			UpdateButtons();
		}

		private void PopulateSysRegisterView()
		{
			PopulateRegisterViewHelper(SysRegisterTree, SystemRegisterSets, 0);
		}

		private void PopulateUserRegisterView()
		{
			PopulateRegisterViewHelper(UserDefinedGroupTree, UserRegisterSets, 1);
		}

		/// <summary>
		/// Icon is the image index given to newly created path nodes; register leaves get none.
		/// Sets that share a path are merged under one node.
		/// </summary>
		private void PopulateRegisterViewHelper(
			TreeViewAdv TreeView, ArrayList RegisterSets, int Icon)
		{
			for(int i = 0; i < RegisterSets.Count; i++)
			{
				RegisterSet rSet = (RegisterSet)RegisterSets[i];

				TreeNodeAdv pCurrentNode = TreeView.Root;
				TreeNodeAdv pNextNode = null; 
				
				String String2Proc = rSet.GroupName;
				int idx;
				do
				{
					// Consumes the path one segment at a time. For "Core\GPR", the first pass
					// finds or creates "Core" under the root, and the second pass does the same
					// for "GPR" under "Core".
					idx = String2Proc.IndexOf("\\");
					
					String pNode = "";
					if(idx > 0)
					{
						pNode = String2Proc.Substring(0, idx);
					}
					else
					{
						pNode = String2Proc;
					}

					bool bFound = false;
					for(int j = 0; j < pCurrentNode.Nodes.Count; j++)
					{
						if(pCurrentNode.Nodes[j].Text == pNode)
						{
							bFound = true;
							pNextNode = pCurrentNode.Nodes[j];
							break;
						}
					}

					if(!bFound)
					{
						pNextNode = new TreeNodeAdv(pNode);
						pNextNode.LeftImageIndices = new int[]{Icon};
						pCurrentNode.Nodes.Add(pNextNode);
						pCurrentNode.Nodes.Sort();
					}

					pCurrentNode = pNextNode;

					// An index of -1 means no separator is left, so pNextNode is now the node that
					// receives the registers.
					if(idx < 0)			// Reach the leave
						break;

					String2Proc = String2Proc.Substring(idx + 1);
				}while(true);

				for(int j = 0; j < rSet.GetNumOfRegisters(); j++)
				{
					string pReg = null;
					// Registers for which GetRegisterID returns false are skipped.
					if(rSet.GetRegisterID(j, ref pReg))
					{
						TreeNodeAdv RegleNode = new TreeNodeAdv(pReg);
						pNextNode.Nodes.Add(RegleNode);
					}
				}
				pNextNode.Nodes.Sort();
			}
		}

		void UpdateButtons()
		{
			if(UserDefinedGroupTree.Nodes.Count <= 0)
			{
				AddRegBtn.Enabled = false;
				RemoveRegBtn.Enabled = false;
				RemoveRegGroupBtn.Enabled = false;
				return;
			}

			if(UserDefinedGroupTree.SelectedNodes.Count <= 0)
			{
				AddRegBtn.Enabled = false;
				RemoveRegBtn.Enabled = false;
				RemoveRegGroupBtn.Enabled = false;
				return;
			}

			RemoveRegBtn.Enabled = true;

			// Only the first selected node decides which buttons are enabled, even when several
			// nodes are selected.
			TreeNodeAdv TreeNode = UserDefinedGroupTree.SelectedNodes[0];
			
			// User can add registers to group only
			if(TreeNode.Parent == UserDefinedGroupTree.Root)
			{
				RemoveRegGroupBtn.Enabled = true;
				AddRegBtn.Enabled = true;
			}
			else	 // on leaf
			{
				RemoveRegGroupBtn.Enabled = false;
				AddRegBtn.Enabled = false;
			}
		}

		/// <summary>
		/// Runs before the form closes with DialogResult.OK. Only top-level nodes become groups,
		/// and only their direct children become register names.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < UserDefinedGroupTree.Nodes.Count; i++)
			{
				String pGroupName = UserDefinedGroupTree.Nodes[i].Text;
				TreeNodeAdv Node = UserDefinedGroupTree.Nodes[i];
				
				ArrayList pRegNameAr = new ArrayList();
				for(int j = 0; j < Node.Nodes.Count; j++)
				{
					string pReg = Node.Nodes[j].Text;
					pRegNameAr.Add(pReg);
				}

				RegisterGroup pGroup = new RegisterGroup(pGroupName, pRegNameAr);
		
				// A non-null Tag was set by RenameGroupContextMenuItem_Click, so the group is
				// reported as renamed with that earlier name.
				String pOldName = (string)Node.Tag;
				if(pOldName != null)
				{
					pGroup.OldGroupName = pOldName;
				}

				RegisterGroupAr.Add(pGroup);
			}
		}

		/// <summary>
		/// Rename is offered only when the first selected node is a top-level group.
		/// </summary>
		private void UserDefinedGroupContextMenu_Popup(object sender, System.EventArgs e)
		{
			if(UserDefinedGroupTree.SelectedNodes.Count > 0)
			{
				if(UserDefinedGroupTree.SelectedNodes[0].Parent == UserDefinedGroupTree.Root)
				{
					RenameGroupContextMenuItem.Enabled = true;
				}
				else
				{
					RenameGroupContextMenuItem.Enabled = false;
				}
			}
			else
			{
				RenameGroupContextMenuItem.Enabled = false;
			}
		}

		private void 
			UserDefinedGroupTree_MouseDown(object sender, MouseEventArgs e)
		{
			// A right click selects the node under the pointer before the menu pops up, so that
			// the Popup check and Rename act on that node.
			if(sender.GetType() == UserDefinedGroupTree.GetType() &&
				e.Button == MouseButtons.Right)
			{
				System.Drawing.Point pt = UserDefinedGroupTree.PointToClient(Control.MousePosition);
				TreeNodeAdv hitNode = UserDefinedGroupTree.PointToNode(pt);;

				UserDefinedGroupTree.SelectedNode = hitNode;
			}
		}

		private void 
			RenameGroupContextMenuItem_Click(object sender, System.EventArgs e)
		{
			GroupNameDialog dlg = new GroupNameDialog(
				SysRegisterTree, UserDefinedGroupTree,
				UserDefinedGroupTree.SelectedNode.Text);

			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				// The Tag is set only on the first rename, so it keeps the starting name. If G1 is
				// renamed to G2 and then to G3, the Tag stays G1.
				if(UserDefinedGroupTree.SelectedNode.Tag == null)
				{
					UserDefinedGroupTree.SelectedNode.Tag = 
						UserDefinedGroupTree.SelectedNode.Text;	
				}
					
				UserDefinedGroupTree.SelectedNode.Text = dlg.NewGroupName;
			}
			dlg.Dispose();
		}
	}
}
