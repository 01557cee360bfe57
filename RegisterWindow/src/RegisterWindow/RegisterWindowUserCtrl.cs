using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using SyncfusionEx;
using Syncfusion.Windows.Forms.Tools;
//ActiveX Adapter
using REGISTERWINDOWLib;
using CCSAdaptor;
using CodeComposer;

namespace RegisterWindow
{
	/// <summary>
	/// Shows the target registers by register group or by bit field.
	/// </summary>
	public class RegisterWindowUserCtrl : System.Windows.Forms.UserControl, ICCSAdaptor
	{
        //Constant
        const sbyte kFALSE = 0;
        /// <summary>
        /// Connected is an sbyte and is only ever compared with kFALSE, so any nonzero status
        /// returned by TargetConnectionStatus counts as connected; kTRUE is the value assigned in
        /// OnTargetConnected.
        /// </summary>
        const sbyte kTRUE = -1;
        /// <summary>
        /// Group selected after a register server is set, and the fallback in
        /// UpdateUserDefinedRegister when the previous group is no longer valid.
        /// </summary>
        const string kDefaultRegGroup = "Core Registers";
        /// <summary>
        /// The node image also marks what kind of group a node is:
        /// RemoveSelectedUserDefinedRegisterGroup and CanRemoveSelectedUserDefinedRegisterGroup
        /// compare LeftImageIndices[0] with kUserDefinedGroupImage to decide whether a node may be
        /// removed.
        /// </summary>
        const int kSystemDefinedGroupImage = 5;  //Image index of a system defined register group
        const int kUserDefinedGroupImage = 6;    //Image index of a user defined register group

        //Class
        _DRegisterWindow RegWindowActiveX = null;//Interface to the ActiveX Control Container
        /// <summary>
        /// Kept only so InitRegisterServer can tell, by reference comparison, whether a different
        /// server is being set; it is handed to each new ConfigurationManager.
        /// </summary>
        object RegisterServer = null;            //Interface to the RegisterSet
        System.Drawing.Color BackgroundColor;    //Back ground color for the register display
        /// <summary>
        /// Filled from the host palette in SetBackgroundColor and applied to both grids and the
        /// tree while Connected equals kFALSE.
        /// </summary>
        System.Drawing.Color DisconnectedColor;  //Stores the color setting (through code composer) when target is disconnected
        System.Drawing.Color ForegroundColor;    //Fore ground color for the register display
        string ModulePath = "";                  //Path to the location of Register Window binary
        /// <summary>
        /// Starts connected; InitRegisterServer overwrites it with the host's status, and the
        /// connect/disconnect notifications toggle it.
        /// </summary>
        sbyte Connected = kTRUE;                 //Flag for connected /disconnect target
        /// <summary>
        /// Stays null until SetFont runs; while null the row height handlers leave the grids' own
        /// heights, but the QueryCellInfo handlers read its properties, so SetFont must run before
        /// cells are painted.
        /// </summary>
        System.Drawing.Font ForegroundFont = null;//Font to be used in the register display
        /// <summary>
        /// Read through IsDisplayFreezed and CanRefreshDisplay; while set, tree selection is
        /// refused, value cells are grayed and read-only, and editing and drop-downs are cancelled.
        /// </summary>
        bool myFreezeDisplay = false;            //Indicate to freeze display while DSP is running
        private ConfigurationManager CfgMgr = null; //This class manages the register configurations
        DragButtonCellModel myGridDragButtonCellModel = null; //Grid model to support drag-n-order by registers
        TreeCellModel myTreeCellModel = null;    //Tree Cell model to support drag-n-order by register bitfields
        /// <summary>
        /// Refreshed by both grids' KeyDown and KeyUp handlers; a register drop passes its negation
        /// to OnRegisterOrderChanged, so holding Ctrl while dropping changes how the reorder is
        /// applied.
        /// </summary>
        bool CtrlKeyPressed = false;             //Keep track of whether Ctrl Key is pressed or not
        /// <summary>
        /// Last client width reported to the manager; RegWndGridCtrl_SizeChanged repaints only when
        /// the new width differs from it.
        /// </summary>
        int WindowWidth = 0;                     //Used to track whether window area changes during the re-size
        /// <summary>
        /// Full path of the leaf group accepted by the manager, using the tree's ';' separator;
        /// null after InitRegisterServer, which SetWindowTitle shows as "Undefined".
        /// </summary>
        string CurrentConfiguration = null;      //Current selected configuration

        /// <summary>
        /// The three mouse-click fields describe the register under the last mouse-down: -1, -1 and
        /// null mean none. A register on the register page keeps its ID but gets address and page
        /// -1, so only the by-value memory command stays available.
        /// </summary>
        int MouseClickRegAddress = -1;           //Register Address of the register where mouse point at
        short MouseClickRegPage = -1;            //register Page of the register where mouse point at
        string MouseClickRegID = null;           //Register ID of the register where mouse point at

        //Display Mode
        RegisterWindowEnum.DisplayViewMode displayViewMode = RegisterWindowEnum.DisplayViewMode.DisplayGroup;

        //Define display radix
        RegisterWindowEnum.DisplayRadix displayRadix = RegisterWindowEnum.DisplayRadix.TIHexRadix;

		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.DockingManager myDockingManager;
		private System.Windows.Forms.ContainerControl myContainerControl;
        private SyncfusionEx.TreeViewAdvEx myCfgTreeView;
		private System.Windows.Forms.ImageList myImageList;
        private Syncfusion.Windows.Forms.Tools.DockingClientPanel myDockingClientPanel;
        private Syncfusion.Windows.Forms.Grid.GridControl RegWndGridCtrl;
        private Syncfusion.Windows.Forms.Grid.GridControl BitFieldGridCtrl;
        /// <summary>
        /// Set to ModulePath plus "Configurations" on the first disk load; both the
        /// ConfigurationManager and the AppSetting file live under it.
        /// </summary>
        private string myConfigurationFolder = null;
        /// <summary>
        /// Holds workspace data between the host and the control; only the selected group path is
        /// read or written here.
        /// </summary>
        private DataPersistence myDataPersistence = new DataPersistence();
        /// <summary>
        /// Created once, on the first InitRegisterDisplay(true) that reaches the settings block;
        /// HandleDestroyed writes view mode, radix and auto-hide state through it.
        /// </summary>
        private AppSetting myAppSetting = null;
        /// <summary>
        /// Becomes true only after the whole settings block has run, so saved settings are applied
        /// once per control lifetime and a later register server keeps the current mode and radix.
        /// </summary>
        private bool bReadAppSetting = false;

		/// <summary>
		/// InitializeComponent must run first because the grids, tree and image list used below are
		/// created there; the later steps register custom cell types and select the initial visible
		/// grid.
		/// </summary>
		public RegisterWindowUserCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // All saving of settings and releasing of the grids, manager and COM reference happens
            // in this handler rather than in Dispose.
            this.HandleDestroyed += new System.EventHandler(RegisterWindowUserCtrl_HandleDestroyed);

            //Set Display Radix to default setting
            SetDisplayRadix(displayRadix);

            //Set Up and Register Drag-n-Drop Cell Type for Display By Register Tab
            myGridDragButtonCellModel = new DragButtonCellModel(RegWndGridCtrl.Model);
            // Drag-hover and drop events from the register-name buttons are routed to handlers
            // that repaint and reorder through the manager.
            myGridDragButtonCellModel.OnDragHighlightEvent += new DragButtonCellModel.OnDragHighlightEventHandler(myGridDragButtonCellModel_OnDragHighlightEvent);
            myGridDragButtonCellModel.OnCellDropEvent += new DragButtonCellModel.OnCellDropEventHandler(myGridDragButtonCellModel_OnCellDropEvent);
            // The key "DragButton" must match the CellType assigned in
            // RegWndGridCtrl_QueryCellInfo, otherwise name cells are drawn with the default cell
            // type and cannot be dragged.
            this.RegWndGridCtrl.CellModels.Add("DragButton", myGridDragButtonCellModel);

            //Set Up Tree Cell type for display by bitfield    
            this.BitFieldGridCtrl.TableStyle.ImageList = myImageList;
            // Tree cells draw their node images from myImageList, which is why the table style's
            // image list is set just before this model is created.
            myTreeCellModel = new TreeCellModel(this.BitFieldGridCtrl.Model);
            myTreeCellModel.OnDragHighlightEvent += new TreeCellModel.OnDragHighlightEventHandler(myTreeCellModel_OnDragHighlightEvent);
            myTreeCellModel.OnCellDropEvent += new TreeCellModel.OnCellDropEventHandler(myTreeCellModel_OnCellDropEvent);
            // The key "TreeCell" must match the CellType assigned to column 1 in
            // BitFieldGridCtrl_QueryCellInfo.
            this.BitFieldGridCtrl.CellModels.Add("TreeCell", myTreeCellModel);

            //Set Display Mode to default display mode
            SetDisplayMode(displayViewMode);
		}

        //Initialize all the registers to display, get register info from the connected target
        private void InitRegisterDisplay(bool GetFileFromDisk)
        {
            // With GetFileFromDisk true, a new ConfigurationManager is built and, on the first
            // call only, the saved settings are applied; with false the existing manager is reused
            // and only the tree and colors are rebuilt. InitRegisterServer passes true;
            // UpdateUserDefinedRegister and OnTargetConnected pass false.
            if (GetFileFromDisk)
            {
                // Failure to create the folder is ignored; the manager below still receives the
                // path.
                try
                {
                    //Create Configuration Folder if it doesn't exist
                    myConfigurationFolder = Path.Combine(ModulePath, "Configurations");
                    if (!System.IO.Directory.Exists(myConfigurationFolder))
                    {
                        System.IO.Directory.CreateDirectory(myConfigurationFolder);
                    }
                }
                catch (Exception) { }

                //Read configuration set from disk
                try
                {
                    // Every disk load replaces the manager and subscribes to the new one's update
                    // event; if construction throws, the exception is traced and CfgMgr keeps its
                    // previous value.
                    CfgMgr = new ConfigurationManager(RegWindowActiveX, RegisterServer, myConfigurationFolder);
                    CfgMgr.OnRegisterUpdateEvent += new ConfigurationManager.OnRegisterUpdateHandler(CfgMgr_OnRegisterUpdateEvent);
                    // Pushes any radix chosen while no manager existed, such as the default set by
                    // the constructor, into the new manager.
                    CfgMgr.DisplayRadix = displayRadix;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("Register Window Excepiton: " + e.Message);
                }

                try
                {
                    // Any exception in this block is traced by the outer catch and leaves
                    // bReadAppSetting false, so the next disk load tries again.
                    if (!bReadAppSetting)
                    {
                        string ViewMode = null;
                        myAppSetting = new AppSetting(Path.Combine(myConfigurationFolder, "AppSetting.xml"));
                        myAppSetting.ReadSetting("Default", "ViewMode", out ViewMode);
                        // "Tree" selects the bit field view and any other non-empty value the
                        // group view; an empty value only resets the field, leaving the visible
                        // grid as the constructor set it.
                        if (ViewMode != "")
                        {
                            if (ViewMode == "Tree")
                            {
                                SetDisplayMode(RegisterWindowEnum.DisplayViewMode.DisplayBitField);
                            }
                            else
                            {
                                SetDisplayMode(RegisterWindowEnum.DisplayViewMode.DisplayGroup);
                            }
                        }
                        else
                        {
                            // Matched with initial setting value.
                            displayViewMode = RegisterWindowEnum.DisplayViewMode.DisplayGroup;
                        }
                        try
                        {
                            // The docked controls are first copied into a list, so the settings
                            // calls below act on a fixed snapshot; any exception in this block is
                            // swallowed and the radix block still runs.
                            IEnumerator DockItems = myDockingManager.Controls;
                            ArrayList DockItemArray = new ArrayList();
                            while (DockItems.MoveNext())
                            {
                                DockItemArray.Add(DockItems.Current);
                            }
                            string AutoHideMode = null;
                            foreach (Control DockItem in DockItemArray)
                            {
                                AutoHideMode = null;
                                // The key is the control's Name plus "_AutoHideMode", the same key
                                // written in HandleDestroyed; only the exact text "True" turns
                                // auto-hide on, and anything else leaves the current state.
                                myAppSetting.ReadSetting("Default", DockItem.Name + "_AutoHideMode", out AutoHideMode);
                                if (AutoHideMode == "True")
                                {
                                    myDockingManager.SetAutoHideMode(DockItem, true);
                                }
                            }
                        }
                        catch {}
                        {
                            // This braced block is not part of the catch above; it is an ordinary
                            // scope that always runs after the try/catch finishes.
                            string StoredDisplayRadix = null;
                            // The accepted names are the same strings HandleDestroyed writes for
                            // each radix.
                            myAppSetting.ReadSetting("Default", "DisplayRadix", out StoredDisplayRadix);
                            if (StoredDisplayRadix == "BinRadix")
                            {
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.BinRadix);
                            }
                            else if (StoredDisplayRadix == "HexRadix")
                            {
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.HexRadix);
                            }
                            else if (StoredDisplayRadix == "TIHexRadix")
                            {
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.TIHexRadix);
                            }
                            else if (StoredDisplayRadix == "DecRadix")
                            {
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.DecRadix);
                            }
                            else if (StoredDisplayRadix == "OctRadix")
                            {
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.OctRadix);
                            }
                            else if (StoredDisplayRadix == "FloatRadix" &&
                                RegWindowActiveX.TargetFamilyId == 320 &&
                                RegWindowActiveX.TargetSubFamilyId >= 100 &&
                                RegWindowActiveX.TargetSubFamilyId < 112)
                            {
                                // Float radix is restored only when the target family is 320 and
                                // the subfamily is in the range 100 to 111; for example subfamily
                                // 111 restores it while subfamily 112 falls through to TIHexRadix.
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.FloatRadix);
                            }
                            else
                            {
                                // A missing or unrecognized stored value also lands here, so
                                // TIHexRadix is the default.
                                SetDisplayRadix(RegisterWindowEnum.DisplayRadix.TIHexRadix);
                            }
                            bReadAppSetting = true;
                        }

                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("Register Window Exception: " + e.Message);
                }
            }            

            //Remove All created items from windows and recreate
            try
            {
                // Failure to clear is only traced; the rebuild below still runs and adds nodes to
                // whatever remains.
                myCfgTreeView.Nodes.Clear();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Register Window Exception: " + e.Message);
            }
            // Starting from the tree's Root, InsertCfgToTree asks the manager for the children of
            // each path and recurses, so the tree mirrors the manager's group hierarchy.
            InsertCfgToTree(this.myCfgTreeView.Root);
            // Sorts the top-level node collection ascending, so groups appear in sorted rather
            // than manager order.
            myCfgTreeView.Nodes.Sort(SortOrder.Ascending);

            //Make sure the correct Back Ground At Fore Ground Have been set
            SetBackgroundColorHelper();
            // Colors are reapplied after every rebuild because Connected or the stored colors may
            // have changed since the tree and grids were last painted.
            SetForegroundColorHelper();
            this.RegWndGridCtrl.Refresh();
            this.BitFieldGridCtrl.Refresh();
        }

        /// <summary>
        /// The same name goes to the host window title and to the dock label of the group tree,
        /// replacing the designer label "Groups"; a null name shows as "Undefined".
        /// </summary>
        private void SetWindowTitle(string ConfigurationName)
        {
            string CfgName = ConfigurationName;
            if (ConfigurationName == null)
            {
                CfgName = "Undefined";
            }
            RegWindowActiveX.WindowTitle = CfgName;
            myDockingManager.SetDockLabel(myCfgTreeView, CfgName);
        }

        private void InsertCfgToTree(TreeNodeAdv treeNode)
        {
            // ConfigName is the node's FullPath, joined with the tree's ';' separator, so the
            // children of a node B under A are requested with the path "A;B"; it stays empty when
            // no node is given.
            string ConfigName = "";
            if (treeNode != null)
            {
                ConfigName = treeNode.FullPath;
            }

            // Without a manager no nodes are added and the tree stays empty.
            if (CfgMgr == null)
            {
                return;
            }
            ArrayList ChildNodeList = CfgMgr.GetChildNodes(ConfigName);
            for (int i = 0; i < ChildNodeList.Count; i++)
            {
                TreeNodeAdv node = new TreeNodeAdv((string)ChildNodeList[i]);
                // The image chosen here is what the remove methods later read to decide whether a
                // group may be deleted.
                if (CfgMgr.IsUserDefinedRegisterGroup((string)ChildNodeList[i]))
                {
                    node.LeftImageIndices = new int[] { kUserDefinedGroupImage };
                }
                else
                {
                    node.LeftImageIndices = new int[] { kSystemDefinedGroupImage };
                }
                // The node is fetched back by the index Add returns and recursed into, so depth
                // follows whatever GetChildNodes returns; recursion ends at a path with no
                // children.
                int Idx = treeNode.Nodes.Add(node);

                TreeNodeAdv NewadTreeNode = treeNode.Nodes[Idx];
                InsertCfgToTree(NewadTreeNode);
            }
            return;
        }

        /* Set display background color */
        private void SetBackgroundColorHelper()
        {
            // Both grids and the group tree always share one background: the disconnected color
            // while Connected equals kFALSE, otherwise the color from SetBackgroundColor.
            if (Connected == kFALSE)
            {
                this.RegWndGridCtrl.BackColor = DisconnectedColor;
                this.BitFieldGridCtrl.BackColor = DisconnectedColor;
                this.myCfgTreeView.BackColor = DisconnectedColor;
            }
            else
            {
                this.RegWndGridCtrl.BackColor = BackgroundColor;
                this.BitFieldGridCtrl.BackColor = BackgroundColor;
                this.myCfgTreeView.BackColor = BackgroundColor;
            }
        }
        /// <summary>
        /// Only the controls' ForeColor changes; RegWndGridCtrl_QueryCellInfo uses the grid's
        /// ForeColor for cells whose manager color is SystemColors.WindowText.
        /// </summary>
        private void SetForegroundColorHelper()
        {
            //Assign foreground color to the grids
            this.RegWndGridCtrl.ForeColor = ForegroundColor;
            this.BitFieldGridCtrl.ForeColor = ForegroundColor;
            this.myCfgTreeView.ForeColor = ForegroundColor;
        }

        /// <summary>
        /// Does nothing until a manager exists, not even updating myFreezeDisplay; otherwise the
        /// flag, the manager's freeze state and a full refresh change together, and UpdateRegisters
        /// is passed straight to the manager.
        /// </summary>
        private void InternalFreezeDisplay(bool Freeze, bool UpdateRegisters)
        {
            if (CfgMgr != null)
            {
                myFreezeDisplay = Freeze;
                CfgMgr.FreezeUpdate(Freeze, UpdateRegisters);
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Applies the dialog's group list to the manager, rebuilds the tree from the manager
        /// without rereading disk, then reselects the previous group if it is still a valid set,
        /// otherwise the default group.
        /// </summary>
        private void UpdateUserDefinedRegister(ArrayList UserDefinedRegAr)
        {
            CfgMgr.UpdateUserDefinedRegister(UserDefinedRegAr);
            // The rebuild replaces every node, so the old selection is lost and has to be restored
            // by path below.
            InitRegisterDisplay(false);
            if (CfgMgr.registerSets.IsValidRegisterSet(CurrentConfiguration))
            {
                // Setting SelectedNode runs myCfgTreeView_AfterSelect, which loads the group and
                // refreshes the grids when the node is a leaf.
                TreeNodeAdv NewNode = myCfgTreeView.GetNodeFromPath(CurrentConfiguration);
                if (NewNode != null)
                {
                    myCfgTreeView.SelectedNode = NewNode;
                }
            }
            else if (CfgMgr.registerSets.IsValidRegisterSet(kDefaultRegGroup))
            {
                TreeNodeAdv NewNode = myCfgTreeView.GetNodeFromPath(kDefaultRegGroup);
                if (NewNode != null)
                {
                    myCfgTreeView.SelectedNode = NewNode;
                }
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here; the grids, manager and COM
			// reference are released in RegisterWindowUserCtrl_HandleDestroyed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Designer-built layout: a docking manager hosts the group tree beside a client panel that
        /// holds both grids filling the same area, of which SetDisplayMode shows one. The tree's
        /// PathSeparator ';' defines the configuration path format, and the fixed row and column
        /// counts here are replaced at run time by the Query handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterWindowUserCtrl));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            this.myImageList = new System.Windows.Forms.ImageList(this.components);
            this.myDockingManager = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
            this.myContainerControl = new System.Windows.Forms.ContainerControl();
            this.myDockingClientPanel = new Syncfusion.Windows.Forms.Tools.DockingClientPanel();
            this.RegWndGridCtrl = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.BitFieldGridCtrl = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.myCfgTreeView = new SyncfusionEx.TreeViewAdvEx();
            ((System.ComponentModel.ISupportInitialize)(this.myDockingManager)).BeginInit();
            this.myContainerControl.SuspendLayout();
            this.myDockingClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegWndGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BitFieldGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCfgTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // myImageList
            // 
            this.myImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.myImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.myImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myImageList.ImageStream")));
            this.myImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // myDockingManager
            // 
            this.myDockingManager.CloseEnabled = false;
            this.myDockingManager.DisallowFloating = true;
            this.myDockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("myDockingManager.DockLayoutStream")));
            this.myDockingManager.DockTabHeight = 27;
            this.myDockingManager.EnableContextMenu = false;
            this.myDockingManager.HostControl = this.myContainerControl;
            this.myDockingManager.ImageList = this.myImageList;
            this.myDockingManager.ShowCaption = false;
            this.myDockingManager.ShowToolTips = true;
            this.myDockingManager.ThemesEnabled = true;
            this.myDockingManager.DragAllow += new Syncfusion.Windows.Forms.Tools.DragAllowEventHandler(this.myDockingManager_DragAllow);
            this.myDockingManager.DockStateChanged += new Syncfusion.Windows.Forms.Tools.DockStateChangeEventHandler(this.myDockingManager_DockStateChanged);
            this.myDockingManager.SetDockLabel(this.myCfgTreeView, "Groups");
            this.myDockingManager.SetDockIcon(this.myCfgTreeView, 3);
            // 
            // myContainerControl
            // 
            this.myContainerControl.BackColor = System.Drawing.SystemColors.Control;
            this.myContainerControl.Controls.Add(this.myDockingClientPanel);
            this.myContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myContainerControl.Location = new System.Drawing.Point(0, 0);
            this.myContainerControl.Name = "myContainerControl";
            this.myContainerControl.Size = new System.Drawing.Size(600, 400);
            this.myContainerControl.TabIndex = 3;
            this.myContainerControl.TabStop = false;
            this.myContainerControl.Text = "myContainerControl";
            // 
            // myDockingClientPanel
            // 
            this.myDockingClientPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myDockingClientPanel.Controls.Add(this.RegWndGridCtrl);
            this.myDockingClientPanel.Controls.Add(this.BitFieldGridCtrl);
            this.myDockingClientPanel.Location = new System.Drawing.Point(208, 0);
            this.myDockingClientPanel.Name = "myDockingClientPanel";
            this.myDockingClientPanel.Size = new System.Drawing.Size(392, 400);
            this.myDockingClientPanel.SizeToFit = true;
            this.myDockingClientPanel.TabIndex = 4;
            // 
            // RegWndGridCtrl
            // 
            this.RegWndGridCtrl.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll;
            this.RegWndGridCtrl.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend;
            this.RegWndGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.RegWndGridCtrl.ColCount = 20;
            this.RegWndGridCtrl.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.RegWndGridCtrl.ControllerOptions = Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.ExcelLikeSelection;
            this.RegWndGridCtrl.DefaultColWidth = 70;
            this.RegWndGridCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegWndGridCtrl.EnterKeyBehavior = Syncfusion.Windows.Forms.Grid.GridDirectionType.None;
            this.RegWndGridCtrl.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.RegWndGridCtrl.Location = new System.Drawing.Point(0, 0);
            this.RegWndGridCtrl.MinResizeColSize = 20;
            this.RegWndGridCtrl.Name = "RegWndGridCtrl";
            this.RegWndGridCtrl.OptimizeInsertRemoveCells = true;
            this.RegWndGridCtrl.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
            this.RegWndGridCtrl.Properties.ColHeaders = false;
            this.RegWndGridCtrl.Properties.PrintColHeader = false;
            this.RegWndGridCtrl.Properties.PrintRowHeader = false;
            this.RegWndGridCtrl.Properties.ResizingCellsLinesColor = System.Drawing.Color.LightGray;
            this.RegWndGridCtrl.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.SystemColors.ActiveBorder, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridRangeStyle1.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.SystemColors.ActiveBorder, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridRangeStyle1.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder();
            gridRangeStyle1.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder();
            gridRangeStyle1.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            gridRangeStyle1.StyleInfo.WrapText = false;
            this.RegWndGridCtrl.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                gridRangeStyle1});
            this.RegWndGridCtrl.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.RegWndGridCtrl.RowCount = 50;
            this.RegWndGridCtrl.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
            this.RegWndGridCtrl.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.HideAlways;
            this.RegWndGridCtrl.Size = new System.Drawing.Size(392, 400);
            this.RegWndGridCtrl.SmartSizeBox = false;
            this.RegWndGridCtrl.TabIndex = 5;
            this.RegWndGridCtrl.Text = "RegWndGridCtrl";
            this.RegWndGridCtrl.VerticalThumbTrack = true;
            this.RegWndGridCtrl.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.RegWndGridCtrl.VScrollPixel = true;
            this.RegWndGridCtrl.QueryColCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler(this.RegWndGridCtrl_QueryColCount);
            this.RegWndGridCtrl.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.RegWndGridCtrl_ResizingColumns);
            this.RegWndGridCtrl.DoubleClick += new System.EventHandler(this.RegWndGridCtrl_DoubleClick);
            this.RegWndGridCtrl.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.RegWndGridCtrl_QueryColWidth);
            this.RegWndGridCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Global_MouseDown);
            this.RegWndGridCtrl.SaveColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.RegWndGridCtrl_SaveColWidth);
            this.RegWndGridCtrl.CurrentCellStartEditing += new System.ComponentModel.CancelEventHandler(this.RegWndGridCtrl_CurrentCellStartEditing);
            this.RegWndGridCtrl.QueryRowCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler(this.RegWndGridCtrl_QueryRowCount);
            this.RegWndGridCtrl.QueryCellInfo += new Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventHandler(this.RegWndGridCtrl_QueryCellInfo);
            this.RegWndGridCtrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RegWndGridCtrl_KeyUp);
            this.RegWndGridCtrl.CurrentCellValidating += new System.ComponentModel.CancelEventHandler(this.RegWndGridCtrl_CurrentCellValidating);
            this.RegWndGridCtrl.CurrentCellValidateString += new Syncfusion.Windows.Forms.Grid.GridCurrentCellValidateStringEventHandler(this.RegWndGridCtrl_CurrentCellValidateString);
            this.RegWndGridCtrl.CellDrawn += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.RegWndGridCtrl_CellDrawn);
            this.RegWndGridCtrl.LeftColChanging += new Syncfusion.Windows.Forms.Grid.GridRowColIndexChangingEventHandler(this.RegWndGridCtrl_LeftColChanging);
            this.RegWndGridCtrl.SaveCellInfo += new Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventHandler(this.RegWndGridCtrl_SaveCellInfo);
            this.RegWndGridCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegWndGridCtrl_KeyDown);
            this.RegWndGridCtrl.QueryRowHeight += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.RegWndGridCtrl_QueryRowHeight);
            this.RegWndGridCtrl.SizeChanged += new System.EventHandler(this.RegWndGridCtrl_SizeChanged);
            // 
            // BitFieldGridCtrl
            // 
            this.BitFieldGridCtrl.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll;
            this.BitFieldGridCtrl.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend;
            this.BitFieldGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.BitFieldGridCtrl.ColCount = 2;
            this.BitFieldGridCtrl.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 144),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 341)});
            this.BitFieldGridCtrl.ControllerOptions = Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells |
                Syncfusion.Windows.Forms.Grid.GridControllerOptions.ExcelLikeSelection;
            this.BitFieldGridCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BitFieldGridCtrl.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.BitFieldGridCtrl.Location = new System.Drawing.Point(0, 0);
            this.BitFieldGridCtrl.MinResizeColSize = 60;
            this.BitFieldGridCtrl.Name = "BitFieldGridCtrl";
            this.BitFieldGridCtrl.OptimizeInsertRemoveCells = true;
            this.BitFieldGridCtrl.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
            this.BitFieldGridCtrl.Properties.ColHeaders = false;
            this.BitFieldGridCtrl.Properties.PrintColHeader = false;
            this.BitFieldGridCtrl.Properties.PrintRowHeader = false;
            this.BitFieldGridCtrl.Properties.ResizingCellsLinesColor = System.Drawing.Color.LightGray;
            this.BitFieldGridCtrl.Properties.RowHeaders = false;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.SystemColors.ActiveBorder, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridRangeStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.SystemColors.ActiveBorder, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridRangeStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder();
            gridRangeStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder();
            gridRangeStyle2.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            gridRangeStyle2.StyleInfo.WrapText = false;
            this.BitFieldGridCtrl.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                gridRangeStyle2});
            this.BitFieldGridCtrl.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader |
                Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.BitFieldGridCtrl.RowCount = 30;
            this.BitFieldGridCtrl.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
            this.BitFieldGridCtrl.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.HideAlways;
            this.BitFieldGridCtrl.Size = new System.Drawing.Size(392, 400);
            this.BitFieldGridCtrl.SmartSizeBox = false;
            this.BitFieldGridCtrl.TabIndex = 7;
            this.BitFieldGridCtrl.Text = "BitFieldGridCtrl";
            this.BitFieldGridCtrl.VerticalThumbTrack = true;
            this.BitFieldGridCtrl.VScrollPixel = true;
            this.BitFieldGridCtrl.QueryColCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler(this.BitFieldGridCtrl_QueryColCount);
            this.BitFieldGridCtrl.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.BitFieldGridCtrl_ResizingColumns);
            this.BitFieldGridCtrl.QueryColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.BitFieldGridCtrl_QueryColWidth);
            this.BitFieldGridCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Global_MouseDown);
            this.BitFieldGridCtrl.SaveColWidth += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.BitFieldGridCtrl_SaveColWidth);
            this.BitFieldGridCtrl.CurrentCellStartEditing += new System.ComponentModel.CancelEventHandler(this.BitFieldGridCtrl_CurrentCellStartEditing);
            this.BitFieldGridCtrl.QueryRowCount += new Syncfusion.Windows.Forms.Grid.GridRowColCountEventHandler(this.BitFieldGridCtrl_QueryRowCount);
            this.BitFieldGridCtrl.QueryCellInfo += new Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventHandler(this.BitFieldGridCtrl_QueryCellInfo);
            this.BitFieldGridCtrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BitFieldGridCtrl_KeyUp);
            this.BitFieldGridCtrl.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(this.BitFieldGridCtrl_CurrentCellShowingDropDown);
            this.BitFieldGridCtrl.CurrentCellValidating += new System.ComponentModel.CancelEventHandler(this.BitFieldGridCtrl_CurrentCellValidating);
            this.BitFieldGridCtrl.CellDrawn += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.BitFieldGridCtrl_CellDrawn);
            this.BitFieldGridCtrl.LeftColChanging += new Syncfusion.Windows.Forms.Grid.GridRowColIndexChangingEventHandler(this.BitFieldGridCtrl_LeftColChanging);
            this.BitFieldGridCtrl.SaveCellInfo += new Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventHandler(this.BitFieldGridCtrl_SaveCellInfo);
            this.BitFieldGridCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BitFieldGridCtrl_KeyDown);
            this.BitFieldGridCtrl.QueryRowHeight += new Syncfusion.Windows.Forms.Grid.GridRowColSizeEventHandler(this.BitFieldGridCtrl_QueryRowHeight);
            this.BitFieldGridCtrl.SizeChanged += new System.EventHandler(this.BitFieldGridCtrl_SizeChanged);
            this.BitFieldGridCtrl.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.BitFieldGridCtrl_CurrentCellCloseDropDown);
            // 
            // myCfgTreeView
            // 
            this.myCfgTreeView.AllowDrop = true;
            this.myCfgTreeView.BackColor = System.Drawing.SystemColors.Control;
            treeNodeAdvStyleInfo1.Background = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            treeNodeAdvStyleInfo1.ShowCheckBox = false;
            treeNodeAdvStyleInfo1.ThemesEnabled = true;
            this.myCfgTreeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
                new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.myCfgTreeView.BorderColor = System.Drawing.Color.Black;
            this.myCfgTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myDockingManager.SetEnableDocking(this.myCfgTreeView, true);
            this.myCfgTreeView.ForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // 
            // 
            this.myCfgTreeView.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.myCfgTreeView.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.myCfgTreeView.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.myCfgTreeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myCfgTreeView.HelpTextControl.IgnoreKeys = true;
            this.myCfgTreeView.HelpTextControl.Location = new System.Drawing.Point(732, 0);
            this.myCfgTreeView.HelpTextControl.Name = "helpText";
            this.myCfgTreeView.HelpTextControl.RestrictWidth = 0;
            this.myCfgTreeView.HelpTextControl.Size = new System.Drawing.Size(50, 17);
            this.myCfgTreeView.HelpTextControl.TabIndex = 0;
            this.myCfgTreeView.HelpTextControl.Text = "help text";
            this.myCfgTreeView.HelpTextControl.Visible = false;
            this.myCfgTreeView.HideSelection = false;
            this.myCfgTreeView.HorizontalThumbTrack = true;
            this.myCfgTreeView.KeepDottedSelection = true;
            this.myCfgTreeView.KeepDragCapturePoint = false;
            this.myCfgTreeView.LeftImageList = this.myImageList;
            this.myCfgTreeView.Location = new System.Drawing.Point(1, 21);
            this.myCfgTreeView.Name = "myCfgTreeView";
            treeNodeAdv1.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv1.EnsureDefaultOptionedChild = true;
            treeNodeAdv1.Optioned = true;
            treeNodeAdv1.Text = "Registers";
            this.myCfgTreeView.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.TreeNodeAdv[] {
                treeNodeAdv1});
            this.myCfgTreeView.PathSeparator = ";";
            this.myCfgTreeView.ShowCheckBoxes = false;
            this.myCfgTreeView.Size = new System.Drawing.Size(202, 378);
            this.myCfgTreeView.SmartSizeBox = false;
            this.myCfgTreeView.TabIndex = 0;
            this.myCfgTreeView.Text = "ConfigurationsTree";
            this.myCfgTreeView.ThemesEnabled = true;
            // 
            // 
            // 
            this.myCfgTreeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.myCfgTreeView.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.myCfgTreeView.ToolTipControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.myCfgTreeView.ToolTipControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.myCfgTreeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myCfgTreeView.ToolTipControl.IgnoreKeys = true;
            this.myCfgTreeView.ToolTipControl.Location = new System.Drawing.Point(642, 0);
            this.myCfgTreeView.ToolTipControl.Name = "toolTip";
            this.myCfgTreeView.ToolTipControl.RestrictWidth = 0;
            this.myCfgTreeView.ToolTipControl.Size = new System.Drawing.Size(41, 17);
            this.myCfgTreeView.ToolTipControl.TabIndex = 1;
            this.myCfgTreeView.ToolTipControl.Text = "toolTip";
            this.myCfgTreeView.ToolTipControl.Visible = false;
            this.myCfgTreeView.VerticalThumbTrack = true;
            this.myCfgTreeView.VScrollPos = 1;
            this.myCfgTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Global_MouseDown);
            this.myCfgTreeView.AfterSelect += new System.EventHandler(this.myCfgTreeView_AfterSelect);
            this.myCfgTreeView.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.myCfgTreeView_BeforeSelect);
            // 
            // RegisterWindowUserCtrl
            // 
            this.Controls.Add(this.myContainerControl);
            this.Name = "RegisterWindowUserCtrl";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.myDockingManager)).EndInit();
            this.myContainerControl.ResumeLayout(false);
            this.myDockingClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RegWndGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BitFieldGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myCfgTreeView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// After any dock state change, focus returns to whichever grid the current display mode
        /// shows.
        /// </summary>
        private void myDockingManager_DockStateChanged(object sender, DockStateChangeEventArgs arg)
        {
            if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
            {
                this.RegWndGridCtrl.Focus();
            }
            else
            {
                this.BitFieldGridCtrl.Focus();
            }
        }
        /// <summary>
        /// Cancelling here keeps the docked group tree fixed in place; floating is also disallowed
        /// in the designer settings.
        /// </summary>
        private void myDockingManager_DragAllow(object sender, DragAllowEventArgs arg)
        {
            //Do not allow user to Drag/Drop the window
            arg.Cancel = true;
        }

        /// <summary>
        /// Only invalidates; fresh values are read from the manager when QueryCellInfo runs during
        /// the next paint.
        /// </summary>
        private void CfgMgr_OnRegisterUpdateEvent(object sender, System.EventArgs e)
        {
            this.RegWndGridCtrl.Invalidate();
            this.BitFieldGridCtrl.Invalidate();
        }

        //Track the register under the mouse on right click (used by the memory window commands)
        private void Global_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //Right click on the tree selects the node under the mouse
            if (sender.GetType() == myCfgTreeView.GetType() && e.Button == MouseButtons.Right)
            {
                // The screen cursor position is converted to tree client coordinates to find the
                // node under it, and that node becomes the selection before any context command
                // runs.
                Point ClientPoint = myCfgTreeView.PointToClient(Control.MousePosition);
                TreeNodeAdv node = myCfgTreeView.PointToNode(ClientPoint);
                myCfgTreeView.SelectedNode = node;
            }

            // The grid branch below handles only right clicks; any other button, or a click that
            // misses a register, ends in the else branch that clears all three mouse-click fields.
            RegisterInfo RegInfo = null;
            bool Found = false;
            // Both grids are GridControl instances, so the type test only separates them from the
            // tree; they are told apart by the Text values set in the designer.
            if (sender.GetType() == RegWndGridCtrl.GetType())
            {
                Syncfusion.Windows.Forms.Grid.GridControl Grid = (Syncfusion.Windows.Forms.Grid.GridControl)sender;
                if (Grid.Text == "RegWndGridCtrl" && e.Button == MouseButtons.Right)
                {
                    int Row = 0;
                    int Col = 0;
                    // PointToRowCol returns false outside the cell area, leaving Found false.
                    if (RegWndGridCtrl.PointToRowCol(new Point(e.X, e.Y), out Row, out Col))
                    {
                        RegisterSet ActiveSet = CfgMgr.registerSets.GetActiveRegisterset();
                        //The register name is in the column left of the value
                        if (Col % 2 == 0)
                        {
                            // Register names sit in odd columns and values in even ones; a click
                            // on value column 4 reads the name from column 3, while a click on a
                            // name column reads it directly.
                            Col--;
                        }
                        string RegName = RegWndGridCtrl[Row, Col].Text;
                        // The register is looked up by its displayed name in the active register
                        // set, which fills RegInfo when found.
                        Found = ActiveSet.GetRegisterInfo(RegName, ref RegInfo);
                    }
                }
                else if (Grid.Text == "BitFieldGridCtrl" && e.Button == MouseButtons.Right)
                {
                    int Row = 0;
                    int Col = 0;
                    if (BitFieldGridCtrl.PointToRowCol(new Point(e.X, e.Y), out Row, out Col))
                    {
                        // Grid rows are 1-based and the manager's bit field rows 0-based, hence
                        // Row - 1 here and throughout the bit field handlers; only rows with
                        // indent level 0, the register rows, are tracked, and the name comes from
                        // column 1.
                        RegisterSet ActiveSet = CfgMgr.registerSets.GetActiveRegisterset();
                        //Only register rows (not bitfield rows) are tracked
                        if (CfgMgr.GetBitfieldRowIndentLevel(Row - 1) == 0)
                        {
                            string RegName = BitFieldGridCtrl[Row, 1].Text;
                            Found = ActiveSet.GetRegisterInfo(RegName, ref RegInfo);
                        }
                    }
                }
            }

            if (Found)
            {
                // Registers on the register page have no memory address, so address and page
                // become -1, which makes CanOpenMemoryWindow false while the ID still allows
                // opening by value.
                if (RegInfo.Page == RegisterSet.kRegisterPage)
                {
                    MouseClickRegAddress = -1;
                    MouseClickRegPage = -1;
                }
                else
                {
                    MouseClickRegAddress = RegInfo.Address;
                    MouseClickRegPage = RegInfo.Page;
                }
                MouseClickRegID = RegInfo.ID;
            }
            else
            {
                MouseClickRegAddress = -1;
                MouseClickRegPage = -1;
                MouseClickRegID = null;
            }
        }

        /// <summary>
        /// Saves the view mode, radix and auto-hide state, then disposes the grids, cleans up the
        /// manager and releases the host COM reference, in that order.
        /// </summary>
        private void RegisterWindowUserCtrl_HandleDestroyed(object sender, System.EventArgs e)
        {
            //Save View Mode
            if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
            {
                myAppSetting.WriteSetting("Default", "ViewMode", "Grid");
            }
            else
            {
                myAppSetting.WriteSetting("Default", "ViewMode", "Tree");
            }

            //Save Radix 
            string CurrentDisplayRadix = "HexRadix";
            // The radix is read from the manager, not from displayRadix; any value not matched
            // below is saved as "HexRadix".
            switch (CfgMgr.DisplayRadix)
            {
                case RegisterWindowEnum.DisplayRadix.BinRadix:
                    CurrentDisplayRadix = "BinRadix";
                    break;
                case RegisterWindowEnum.DisplayRadix.HexRadix:
                    CurrentDisplayRadix = "HexRadix";
                    break;
                case RegisterWindowEnum.DisplayRadix.TIHexRadix:
                    CurrentDisplayRadix = "TIHexRadix";
                    break;
                case RegisterWindowEnum.DisplayRadix.DecRadix:
                    CurrentDisplayRadix = "DecRadix";
                    break;
                case RegisterWindowEnum.DisplayRadix.OctRadix:
                    CurrentDisplayRadix = "OctRadix";
                    break;
                case RegisterWindowEnum.DisplayRadix.FloatRadix:
                    CurrentDisplayRadix = "FloatRadix";
                    break;
                default:
                    CurrentDisplayRadix = "HexRadix";
                    break;
            }
            myAppSetting.WriteSetting("Default", "DisplayRadix", CurrentDisplayRadix);

            // Each docked control's auto-hide state is written before the control is disposed,
            // then the docking manager itself is disposed; an exception here is swallowed and the
            // settings file is still saved below.
            try            
            {
                IEnumerator DockItems = myDockingManager.Controls;
                ArrayList DockItemArray = new ArrayList();
                while (DockItems.MoveNext())
                {
                    DockItemArray.Add(DockItems.Current);
                }
                foreach (Control DockItem in DockItemArray)
                {
                    myAppSetting.WriteSetting("Default", DockItem.Name + "_AutoHideMode", myDockingManager.GetAutoHideMode(DockItem).ToString());
                    DockItem.Dispose();
                }
                myDockingManager.Dispose();
            }
            catch { }
            // Writes all values gathered above to the settings file in one step.
            myAppSetting.Save();

            //All centrol must be disposed before CfgMgr to avoid
            //accessing un-initialized control data.
            this.RegWndGridCtrl.Dispose();
            this.BitFieldGridCtrl.Dispose();
            // Clearing the fields lets OnControlWindowMoved detect that the bit field grid is
            // already gone.
            RegWndGridCtrl = null;
            BitFieldGridCtrl = null;

            //Must CleanUp before release registerset
            if (CfgMgr != null)
            {
                CfgMgr.CleanUpAllocatedResource();
            }
            // Releases this control's reference to the host COM object; after this
            // RegWindowActiveX must not be used.
            if (RegWindowActiveX != null && System.Runtime.InteropServices.Marshal.IsComObject(RegWindowActiveX))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(RegWindowActiveX);
            }
        }

        #region Register Group Operations
        /// <summary>
        /// Shows the customize dialog modally over both the system and user register sets; only OK
        /// applies the changes, and the dialog is disposed in either case.
        /// </summary>
        public void CustomizeRegisterGroup()
        {
            // Processes any pending repaint of the tree before the modal dialog opens.
            myCfgTreeView.Update();
            RegisterCustomizeDialog CustomizeDialog = new RegisterCustomizeDialog(CfgMgr.registerSets.SysRegisterSets, CfgMgr.registerSets.UserRegisterSets);
            if (CustomizeDialog.ShowDialog(this) == DialogResult.OK)
            {
                UpdateUserDefinedRegister(CustomizeDialog.RegisterGroupArray);
            }
            CustomizeDialog.Dispose();
        }

        public void RemoveSelectedUserDefinedRegisterGroup()
        {
            // Only nodes marked with the user-defined image are removed, from the manager by node
            // text and then from the tree.
            if (myCfgTreeView.SelectedNode.LeftImageIndices[0] == kUserDefinedGroupImage)
            {
                CfgMgr.RemoveUserDefinedRegisterGroup(myCfgTreeView.SelectedNode.Text);
                myCfgTreeView.SelectedNode.Remove();

                //Select the first leaf node below the new selection
                TreeNodeAdv node = myCfgTreeView.SelectedNode;
                while (node != null)
                {
                    if (node.Nodes.Count > 0)
                    {
                        node = node.Nodes[0];
                    }
                    else
                    {
                        myCfgTreeView.SelectedNode = node;
                        break;
                    }
                }
                myCfgTreeView.Update();
            }
        }

        /// <summary>
        /// True only when the tree has focus and the selected node is marked as a user-defined
        /// group; the Length check covers nodes with no images.
        /// </summary>
        public bool CanRemoveSelectedUserDefinedRegisterGroup()
        {
            if (myCfgTreeView.Focused)
            {
                TreeNodeAdv node = myCfgTreeView.SelectedNode;
                if (node != null && node.LeftImageIndices.Length > 0 && node.LeftImageIndices[0] == kUserDefinedGroupImage)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Display Settings
        /// <summary>
        /// A host application object is created on each call to read its disconnected-text
        /// background from the palette, then released.
        /// </summary>
        public void SetBackgroundColor(byte red, byte green, byte blue)
        {
            //Get the disconnected background color from the Code Composer palette
            CodeComposer.ApplicationClass CodeComposerApp = new CodeComposer.ApplicationClass();
            uint PaletteColor = CodeComposerApp.GetColorFromPalette("Text Background (disconnected)");
            // The palette value packs red in the low byte, green in the next and blue in the
            // third; for example 0x00C08040 gives red 0x40, green 0x80 and blue 0xC0.
            DisconnectedColor = Color.FromArgb((int)(PaletteColor & 0xFF), (int)((PaletteColor >> 8) & 0xFF), (int)((PaletteColor >> 16) & 0xFF));
            BackgroundColor = Color.FromArgb(red, green, blue);
            SetBackgroundColorHelper();
            if (System.Runtime.InteropServices.Marshal.IsComObject(CodeComposerApp))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(CodeComposerApp);
        }

        /// <summary>
        /// Takes effect through SetForegroundColorHelper; bit field name cells also read
        /// ForegroundColor directly in their QueryCellInfo handler.
        /// </summary>
        public void SetForegroundColor(byte red, byte green, byte blue)
        {
            ForegroundColor = Color.FromArgb(red, green, blue);
            SetForegroundColorHelper();
        }

        /// <summary>
        /// fStyle is a bit set: 1 bold, 2 italic, 8 strikeout, 16 underline; other bits are
        /// ignored, so 3 gives bold italic and 17 bold underline.
        /// </summary>
        public void SetFont(string fFamily, int fSize, int fStyle)
        {
            FontStyle Style = FontStyle.Regular;
            if ((fStyle & 1) != 0)
            {
                Style |= FontStyle.Bold;
            }
            if ((fStyle & 2) != 0)
            {
                Style |= FontStyle.Italic;
            }
            if ((fStyle & 8) != 0)
            {
                Style |= FontStyle.Strikeout;
            }
            if ((fStyle & 16) != 0)
            {
                Style |= FontStyle.Underline;
            }
            // The old font is disposed only after the tree has switched to the new one, and only
            // if it really was replaced.
            Font OldFont = ForegroundFont;
            try
            {
                ForegroundFont = new Font(fFamily, (float)fSize, Style);
                //Fall back to a fixed font if the requested family is not available
                if (ForegroundFont.FontFamily.Name != fFamily)
                {
                    // When Font substitutes another family for a missing one, the result is
                    // replaced by Courier New at the same size and style.
                    ForegroundFont.Dispose();
                    ForegroundFont = new Font("Courier New", (float)fSize, Style);
                }
            }
            catch { }
            myCfgTreeView.Font = ForegroundFont;
            if (OldFont != null && OldFont != ForegroundFont)
            {
                OldFont.Dispose();
            }
            myCfgTreeView.Update();
            myCfgTreeView.Invalidate();
            // Grid cells and row heights read ForegroundFont in the Query handlers, so a refresh
            // is enough to apply it.
            this.RegWndGridCtrl.Refresh();
            this.BitFieldGridCtrl.Refresh();
        }

        /// <summary>
        /// displayRadix, read by the validating handlers, and the manager's radix, read by the save
        /// handlers, are kept equal here; before a manager exists only the field changes and
        /// InitRegisterDisplay copies it in later.
        /// </summary>
        public void SetDisplayRadix(RegisterWindowEnum.DisplayRadix Radix)
        {
            displayRadix = Radix;
            if (CfgMgr != null)
            {
                CfgMgr.DisplayRadix = Radix;
                this.RegWndGridCtrl.Refresh();
                this.BitFieldGridCtrl.Refresh();
            }
        }

        /// <summary>
        /// Prefers the manager's value, which is the one HandleDestroyed saves.
        /// </summary>
        public RegisterWindowEnum.DisplayRadix GetDisplayRadix()
        {
            if (CfgMgr != null)
            {
                return CfgMgr.DisplayRadix;
            }
            return displayRadix;
        }

        /// <summary>
        /// Only one grid is ever visible; this changes visibility and the mode field without
        /// refreshing data.
        /// </summary>
        public void SetDisplayMode(RegisterWindowEnum.DisplayViewMode Mode)
        {
            displayViewMode = Mode;
            if (Mode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
            {
                this.RegWndGridCtrl.Visible = true;
                this.BitFieldGridCtrl.Visible = false;
            }
            else
            {
                this.RegWndGridCtrl.Visible = false;
                this.BitFieldGridCtrl.Visible = true;
            }
        }

        public RegisterWindowEnum.DisplayViewMode GetDisplayMode()
        {
            return displayViewMode;
        }

        /// <summary>
        /// Has no effect until a manager exists, so IsDisplayFreezed keeps returning the old value
        /// before then.
        /// </summary>
        public void FreezeDisplay(bool Freeze)
        {
            //Registers are updated only when the display is unfrozen
            if (Freeze)
            {
                InternalFreezeDisplay(Freeze, false);
            }
            else
            {
                InternalFreezeDisplay(Freeze, true);
            }
        }

        public bool IsDisplayFreezed()
        {
            return myFreezeDisplay;
        }

        /// <summary>
        /// The inverse of IsDisplayFreezed; tree selection and cell styling use it to block changes
        /// while frozen.
        /// </summary>
        public bool CanRefreshDisplay()
        {
            return !myFreezeDisplay;
        }

        /// <summary>
        /// Requires a manager; asks the register sets to reprocess symbols, repaints both grids and
        /// reapplies the window title from CurrentConfiguration.
        /// </summary>
        public void RefreshDisplay()
        {
            CfgMgr.registerSets.OnNewSymbol();
            this.RegWndGridCtrl.Refresh();
            this.BitFieldGridCtrl.Refresh();
            SetWindowTitle(CurrentConfiguration);
        }
        #endregion

        #region Target Notifications
        /// <summary>
        /// Must be called before InitRegisterServer, which reads the target state through
        /// RegWindowActiveX and builds the configuration folder from ModulePath.
        /// </summary>
        public void InitParentObject(object ActiveXCtrl, string ModulePath)
        {
            RegWindowActiveX = (_DRegisterWindow)ActiveXCtrl;
            this.ModulePath = ModulePath;
        }

        /// <summary>
        /// Switches to a new register server: saves the old configuration, clears the active set,
        /// unfreezes without updating, reads the connection state, reloads everything from disk and
        /// selects a starting group.
        /// </summary>
        public void InitRegisterServer(object RegisterServer)
        {
            //Save the configuration of the previous register server
            if (CfgMgr != null && RegisterServer != this.RegisterServer)
            {
                // The save happens only when the server object differs by reference from the
                // current one, so setting the same server again does not save.
                CfgMgr.SaveConfiguration();
            }
            if (CfgMgr != null)
            {
                CfgMgr.registerSets.SetActiveRegisterset(null);
            }
            if (IsDisplayFreezed())
            {
                // Unfreezing with UpdateRegisters false avoids asking the old manager to update
                // registers that are about to be replaced.
                InternalFreezeDisplay(false, false);
            }
            CurrentConfiguration = null;
            this.RegisterServer = RegisterServer;
            Connected = RegWindowActiveX.TargetConnectionStatus();
            SetWindowTitle(null);
            // This rebuild replaces CfgMgr and the whole tree.
            InitRegisterDisplay(true);

            //Select the default register group, or the first group if there is none
            if (CfgMgr != null && CfgMgr.registerSets.IsValidRegisterSet(kDefaultRegGroup))
            {
                // Selecting the node runs the AfterSelect handler, which loads the group into the
                // grids; when the default group is missing the first top-level node is selected
                // instead.
                TreeNodeAdv NewNode = myCfgTreeView.GetNodeFromPath(kDefaultRegGroup);
                if (NewNode != null)
                {
                    myCfgTreeView.SelectedNode = NewNode;
                }
            }
            else if (myCfgTreeView.Nodes.Count > 0)
            {
                TreeNodeAdv NewNode = myCfgTreeView.Nodes[0];
                if (NewNode != null)
                {
                    myCfgTreeView.SelectedNode = NewNode;
                }
            }
        }

        /// <summary>
        /// Needs a connected target and a right-clicked register with both an address and a page;
        /// registers on the register page leave them at -1 and so never qualify.
        /// </summary>
        public bool CanOpenMemoryWindow()
        {
            if (Connected == kFALSE)
            {
                return false;
            }
            if (MouseClickRegPage != -1 && MouseClickRegAddress != -1)
            {
                return true;
            }
            return false;
        }

        public void OpenMemoryWindow()
        {
            if (CanOpenMemoryWindow())
            {
                RegWindowActiveX.OpenMemoryWindow(MouseClickRegAddress, MouseClickRegPage);
            }
        }

        /// <summary>
        /// Only the register ID from the last right click is needed, so registers on the register
        /// page also qualify.
        /// </summary>
        public bool CanOpenMemoryWindowByValue()
        {
            if (Connected == kFALSE)
            {
                return false;
            }
            if (MouseClickRegID != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes the clicked register's ID and the caller's page to the host, which opens the
        /// memory window itself.
        /// </summary>
        public void OpenMemoryWindowByValue(short page)
        {
            if (CanOpenMemoryWindowByValue())
            {
                RegWindowActiveX.OpenMemoryWindowByValue(MouseClickRegID, page);
            }
        }

        /// <summary>
        /// The new value arrives as one string per radix, and all of them go unchanged to the
        /// register sets; the grids repaint when the manager raises its update event.
        /// </summary>
        public void OnMemoryUpdate(long Address, int Length, short Page, string HexValue, string TIHexValue, string DecValue, string OctValue, string BinValue, string FloatValue, bool Owner)
        {
            CfgMgr.registerSets.OnMemoryUpdate(Address, Length, Page, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue, Owner);
        }

        public void OnRegisterUpdate(string Register, short Page, string HexValue, string TIHexValue, string DecValue, string OctValue, string BinValue, string FloatValue, bool Owner)
        {
            CfgMgr.registerSets.OnRegisterUpdate(Register, Page, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue, Owner);
        }

        public void OnGELRegisterUpdate(string Register, string HexValue, string TIHexValue, string DecValue, string OctValue, string BinValue, string FloatValue, bool Owner)
        {
            CfgMgr.registerSets.OnGELRegisterUpdate(Register, HexValue, TIHexValue, DecValue, OctValue, BinValue, FloatValue, Owner);
        }

        /// <summary>
        /// Forwarded to the register sets, as are the other target notifications here.
        /// </summary>
        public void OnHalt()
        {
            CfgMgr.registerSets.OnHalt();
        }

        public void OnNewSymbols()
        {
            CfgMgr.registerSets.OnNewSymbol();
        }

        /// <summary>
        /// Restores the normal background, rebuilds the tree from the existing manager when the
        /// first top-level node has no children, then calls OnHalt on the register sets as a halt
        /// would.
        /// </summary>
        public void OnTargetConnected()
        {
            Connected = kTRUE;
            SetBackgroundColorHelper();
            if (myCfgTreeView.Nodes[0].Nodes.Count <= 0)
            {
                InitRegisterDisplay(false);
            }
            CfgMgr.registerSets.OnHalt();
        }

        /// <summary>
        /// Only the background changes; cell graying and edit blocking follow from Connected at the
        /// next query.
        /// </summary>
        public void OnTargetDisconnected()
        {
            Connected = kFALSE;
            SetBackgroundColorHelper();
        }

        /// <summary>
        /// Cancels any open drop-down on the bit field grid and repaints; the null check covers
        /// calls made after HandleDestroyed has released the grid.
        /// </summary>
        public void OnControlWindowMoved()
        {
            if (BitFieldGridCtrl != null)
            {
                this.BitFieldGridCtrl.CurrentCell.CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType.Canceled);
                this.BitFieldGridCtrl.Refresh();
            }
        }
        #endregion

        #region Link back
        /// <summary>
        /// Display Register Group Node in the Register View
        /// </summary>
        /// <param name="RegisterGroup">Register Group Name</param>
        /// <returns>true if found</returns>
        public bool ShowRegisterGroup(string RegisterGroup)
        {
            // Only top-level nodes are compared, by Text, so a group nested deeper is not found;
            // selecting the node loads it through the AfterSelect handler when it is a leaf.
            for (int i = 0; i < myCfgTreeView.Nodes.Count; i++)
            {
                TreeNodeAdv node = myCfgTreeView.Nodes[i];
                if (node.Text == RegisterGroup)
                {
                    myCfgTreeView.SelectedNode = node;
                    return true;
                }
            }
            return false;
        }

        public bool ShowRegisterGroupWithID(string RegisterGroup, string RegisterID)
        {
            //Show Register Group
            bool bRet = ShowRegisterGroup(RegisterGroup);

            //Find and set focus to the register
            if (bRet)
            {
                // The group view searches every column while the bit field view searches only
                // column 1, where register names are shown.
                int iRowCount = 0;
                int iColCount = 0;
                Syncfusion.Windows.Forms.Grid.GridControl SelectedGridControl = null;
                if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
                {
                    iRowCount = RegWndGridCtrl.RowCount;
                    iColCount = RegWndGridCtrl.ColCount;
                    SelectedGridControl = RegWndGridCtrl;
                }
                else
                {
                    iRowCount = BitFieldGridCtrl.RowCount;
                    iColCount = 1;
                    SelectedGridControl = BitFieldGridCtrl;
                }
                for (int y = 1; y <= iRowCount; y++)
                {
                    for (int x = 1; x <= iColCount; x++)
                    {
                        // break ends only the column loop, so later rows are still scanned; bRet
                        // becomes the result of MoveTo, and it stays true when no cell matches the
                        // ID.
                        if (SelectedGridControl[y, x].Text == RegisterID)
                        {
                            bRet = SelectedGridControl.CurrentCell.MoveTo(y, x, Syncfusion.Windows.Forms.Grid.GridSetCurrentCellOptions.ScrollInView, true);
                            break;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Showing the group tree means turning auto-hide off and hiding it means turning it on,
        /// for every docked control; failures are only traced.
        /// </summary>
        public void ShowRegisterGroupView(bool bShow)
        {
            try
            {
                IEnumerator DockItems = myDockingManager.Controls;
                ArrayList DockItemArray = new ArrayList();
                while (DockItems.MoveNext())
                {
                    DockItemArray.Add(DockItems.Current);
                }
                foreach (Control DockItem in DockItemArray)
                {
                    myDockingManager.SetAutoHideMode(DockItem, !bShow);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Register Window: " + e.Message);
            }
        }
        /// <summary>
        /// Only the first docked control is checked, because the loop returns on its first item;
        /// with no docked control the result is false.
        /// </summary>
        public bool IsRegisterGroupViewVisible()
        {
            IEnumerator DockItems = myDockingManager.Controls;
            ArrayList DockItemArray = new ArrayList();
            while (DockItems.MoveNext())
            {
                DockItemArray.Add(DockItems.Current);
            }
            foreach (Control DockItem in DockItemArray)
            {
                return !myDockingManager.GetAutoHideMode(DockItem);
            }
            return false;
        }


        /// <summary>
        /// Handles keys only while one of the grids or the tree has focus; a true result means the
        /// key was consumed. Arrow keys move the grid's current cell or are replayed to the tree as
        /// a key-down event.
        /// </summary>
        public bool ProcessKeys(uint Key)
        {
            if ((this.RegWndGridCtrl.Focused == true) ||
                (this.BitFieldGridCtrl.Focused == true) ||
                (myCfgTreeView.Focused == true))
            {
                switch (Key)
                {
                    case (uint)Keys.Right:
                        {
                            if (this.RegWndGridCtrl.Focused)
                            {
                                this.RegWndGridCtrl.CurrentCell.MoveRight();
                            }
                            else if (this.BitFieldGridCtrl.Focused)
                            {
                                this.BitFieldGridCtrl.CurrentCell.MoveRight();
                            }
                            else if (myCfgTreeView.Focused)
                            {
                                KeyEventArgs args = new KeyEventArgs(Keys.Right);
                                myCfgTreeView.OnKeyDownEx(args); 
                            }
                        }
                        break;
                    case (uint)Keys.Left:
                        {
                            if (this.RegWndGridCtrl.Focused)
                            {
                                this.RegWndGridCtrl.CurrentCell.MoveLeft();
                            }
                            else if (this.BitFieldGridCtrl.Focused)
                            {
                                this.BitFieldGridCtrl.CurrentCell.MoveLeft();
                            }
                            else if (myCfgTreeView.Focused)
                            {
                                KeyEventArgs args = new KeyEventArgs(Keys.Left);
                                myCfgTreeView.OnKeyDownEx(args);
                            }
                        }
                        break;
                    case (uint)Keys.Up:
                        {
                            if (this.RegWndGridCtrl.Focused)
                            {
                                this.RegWndGridCtrl.CurrentCell.MoveUp();
                            }
                            else if (this.BitFieldGridCtrl.Focused)
                            {
                                this.BitFieldGridCtrl.CurrentCell.MoveUp();
                            }
                            else if (myCfgTreeView.Focused)
                            {
                                KeyEventArgs args = new KeyEventArgs(Keys.Up);
                                myCfgTreeView.OnKeyDownEx(args);
                            }
                        }
                        break;
                    case (uint)Keys.Down:
                        {
                            if (this.RegWndGridCtrl.Focused)
                            {
                                this.RegWndGridCtrl.CurrentCell.MoveDown();
                            }
                            else if (this.BitFieldGridCtrl.Focused)
                            {
                                this.BitFieldGridCtrl.CurrentCell.MoveDown();
                            }
                            else if (myCfgTreeView.Focused)
                            {
                                KeyEventArgs args = new KeyEventArgs(Keys.Down);
                                myCfgTreeView.OnKeyDownEx(args);
                            }
                        }
                        break;
                    // Delete, Enter and Escape are consumed with no action here, so they count as
                    // handled while the control has focus.
                    case (uint)Keys.Delete:
                    case (uint)Keys.Enter:
                    case (uint)Keys.Escape:
                        {
                        }
                        break;
                    default:
                        // Any other key is reported as not handled, even when the control has
                        // focus.
                        return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Toolbar Operations

        /* Determine whether current cell content can be copied to clipboard */
        public bool CanCopy()
        {
            // The grid holding focus is the source; copying needs non-zero rows and columns and at
            // least one selected range.
            Syncfusion.Windows.Forms.Grid.GridControl CurGridCtrl = null;

            if (this.RegWndGridCtrl.HasControlFocus == true)
            {
                CurGridCtrl = this.RegWndGridCtrl;
            }
            else if (this.BitFieldGridCtrl.HasControlFocus == true)
            {
                CurGridCtrl = this.BitFieldGridCtrl;
            }
            if (CurGridCtrl != null)
            {
                if (CurGridCtrl.RowCount <= 0 || CurGridCtrl.ColCount <= 0)
                {
                    return false;
                }
                else
                {
                    Syncfusion.Windows.Forms.Grid.GridRangeInfoList List = null;
                    CurGridCtrl.Selections.GetSelectedRanges(out List, true);
                    if (List.Count <= 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the text of the selected ranges of whichever grid holds focus; with neither
        /// focused nothing is copied.
        /// </summary>
        public void CopyToClipboard()
        {
            if (this.RegWndGridCtrl.HasControlFocus == true)
            {
                GridRangeInfoList List = null;
                this.RegWndGridCtrl.Selections.GetSelectedRanges(out List, true);
                this.RegWndGridCtrl.Model.CutPaste.CopyTextToClipboard(List);
            }
            else if (this.BitFieldGridCtrl.HasControlFocus == true)
            {
                GridRangeInfoList List = null;
                this.BitFieldGridCtrl.Selections.GetSelectedRanges(out List, true);
                this.BitFieldGridCtrl.Model.CutPaste.CopyTextToClipboard(List);
            }
        }

        /// <summary>
        /// Enabled only when the visible grid has at least one row and one column.
        /// </summary>
        public bool CanPrint()
        {
            if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
            {
                if (RegWndGridCtrl.ColCount > 0 && RegWndGridCtrl.RowCount > 0)
                {
                    return true;
                }
            }
            else if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayBitField)
            {
                if (BitFieldGridCtrl.ColCount > 0 && BitFieldGridCtrl.RowCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prints whichever grid is visible through a print dialog; any exception, including from
        /// the dialog, is reported in a message box.
        /// </summary>
        public void Print()
		{
            Syncfusion.Windows.Forms.Grid.GridControl PrintTarget = null;
            if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayGroup)
            {
                PrintTarget = RegWndGridCtrl;
            }
            else if (displayViewMode == RegisterWindowEnum.DisplayViewMode.DisplayBitField)
            {
                PrintTarget = BitFieldGridCtrl;
            }
            try
            {
                GridPrintToFitDocument printDocument = new GridPrintToFitDocument(PrintTarget, false);

                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.Document = printDocument;

                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    printDocument.Print();
                printDialog.Dispose();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("An error occurred attempting to print the grid - " + Ex.Message, "Register Window");
            }
		}

        /// <summary>
        /// After the data string is parsed, the stored group path is looked up and selected, which
        /// loads that group through the tree's select handlers.
        /// </summary>
        public void SetWorkspaceString(string data)
        {
            myDataPersistence.SetDataString(data);

            // Update selected group
            TreeNodeAdv node = myCfgTreeView.GetNodeFromPath(myDataPersistence.serSelectedGroup);
            myCfgTreeView.SelectedNode = node;
        }

        /// <summary>
        /// The stored group is the selected node's full path, or empty when nothing is selected, so
        /// SetWorkspaceString can find it again with GetNodeFromPath.
        /// </summary>
        public string GetWorkspaceString()
        {
            // Update selected group
            myDataPersistence.serSelectedGroup = "";
            if (myCfgTreeView != null && myCfgTreeView.SelectedNode != null && myCfgTreeView.SelectedNode.Text != null)
            {
                myDataPersistence.serSelectedGroup = myCfgTreeView.SelectedNode.FullPath;
            }

            return myDataPersistence.GetDataString();
        }

        #endregion

        #region Tree Event handlers
        
        /// <summary>
        /// While frozen the selection change is cancelled, so the shown group cannot change.
        /// </summary>
        private void myCfgTreeView_BeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            if (CanRefreshDisplay() == false)
            {
                args.Cancel = true;
            }
        }
        /// <summary>
        /// Only leaf nodes load a register group; selecting a parent node changes neither the grids
        /// nor CurrentConfiguration.
        /// </summary>
        private void myCfgTreeView_AfterSelect(object sender, System.EventArgs e)
        {
            if (CanRefreshDisplay() == false)
            {
                return;
            }

            TreeNodeAdv node = myCfgTreeView.SelectedNode;

            //Ensure the seleceted node is the last entry (aka no children in this node)
            if (node != null && node.FirstNode == null)
            {
                string ConfigurationName = node.FullPath;
                // Selections are cleared because cell coordinates from the previous group would
                // point at different registers.
                this.RegWndGridCtrl.Selections.Clear(false);
                this.BitFieldGridCtrl.Selections.Clear(false);
                try
                {
                    //Update Configuration
                    CfgMgr.OnCfgTreeSelectChanged(ConfigurationName);
                    // CurrentConfiguration changes only after the manager accepts the group; on
                    // failure it keeps the previous name, which RefreshDisplay shows in the title.
                    CurrentConfiguration = ConfigurationName;
                    RefreshDisplay();
                }
                catch
                {
                    MessageBox.Show("Register group " + ConfigurationName + " is not valid!", "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RefreshDisplay();
                }
            }
        }
        #endregion

        #region Grid Event handlers
        /// <summary>
        /// Repainting lets QueryCellInfo apply the hover interior to the name/value pair under the
        /// drag.
        /// </summary>
        private void myGridDragButtonCellModel_OnDragHighlightEvent(object sender, System.EventArgs e)
        {
            RegWndGridCtrl.Refresh();
        }

        /// <summary>
        /// Both grids repaint because they show the same register order from the manager; the
        /// drop's Ctrl state is passed negated.
        /// </summary>
        private void myGridDragButtonCellModel_OnCellDropEvent(object sender, SyncfusionEx.CellDragButton.CellDropArgs e)
        {
            CfgMgr.OnRegisterOrderChanged(e.FromRowIndex, e.FromColIndex, e.ToRowIndex, e.ToColIndex, !CtrlKeyPressed);
            RegWndGridCtrl.Refresh();
            BitFieldGridCtrl.Refresh();
        }
        
        /// <summary>
        /// Widths come from the manager, except the last column, which takes whatever client width
        /// remains: with a client width of 400 and earlier columns totalling 300 it gets 100.
        /// </summary>
        private void RegWndGridCtrl_QueryColWidth(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (CfgMgr != null)
            {
                e.Size = CfgMgr.GetRegColWidth(e.Index);
                if (e.Index == RegWndGridCtrl.ColCount)
                {
                    int Total = RegWndGridCtrl.ColWidths.GetTotal(1, RegWndGridCtrl.ColCount - 1);
                    int ClientWidth = RegWndGridCtrl.ClientSize.Width;
                    e.Size = ClientWidth - Total;
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// One more than the manager's column count; QueryColWidth sizes that last index to the
        /// remaining client width.
        /// </summary>
        private void RegWndGridCtrl_QueryColCount(object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e)
        {
            if (CfgMgr != null)
            {
                e.Count = CfgMgr.GetRegColCount() + 1;
                e.Handled = true;
            }
        }
        private void RegWndGridCtrl_QueryRowCount(object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e)
        {
            if (CfgMgr != null)
            {
                e.Count = CfgMgr.GetRegRowCount();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Rows are the font height plus 5 pixels, for example 20 for a font 15 pixels high; with
        /// no font set the grid's own height is used.
        /// </summary>
        private void RegWndGridCtrl_QueryRowHeight(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (ForegroundFont != null)
            {
                e.Size = ForegroundFont.Height + 5;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Zero-sized client areas are not reported to the manager; after a report the grid
        /// repaints only when the width changed, so height-only changes just update the manager.
        /// </summary>
        private void RegWndGridCtrl_SizeChanged(object sender, System.EventArgs e)
        {
            if (CfgMgr != null)
            {
                if (this.RegWndGridCtrl.ClientRectangle.Width > 0)
                {
                    if (this.RegWndGridCtrl.ClientRectangle.Height > 0)
                    {
                        CfgMgr.OnRegClientSizeChanged(this.RegWndGridCtrl.ClientRectangle.Width, this.RegWndGridCtrl.ClientRectangle.Height);
                        if (WindowWidth != this.RegWndGridCtrl.ClientRectangle.Width)
                        {
                            this.RegWndGridCtrl.Refresh();
                        }
                        WindowWidth = this.RegWndGridCtrl.ClientRectangle.Width;
                    }
                }
            }
        }
        /// <summary>
        /// Negative sizes and column 0 are ignored; other widths are stored in the manager, which
        /// QueryColWidth then reads back.
        /// </summary>
        private void RegWndGridCtrl_SaveColWidth(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (CfgMgr != null)
            {
                if (e.Size < 0)
                {
                    return;
                }
                if (e.Index <= 0)
                {
                    return;
                }
                CfgMgr.OnColWidthsChanged(e.Index, e.Size);
                this.RegWndGridCtrl.Refresh();
                this.RegWndGridCtrl.Invalidate();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Cancelling every left-column change keeps column 1 as the first visible column, matching
        /// the disabled horizontal scroll bar.
        /// </summary>
        private void RegWndGridCtrl_LeftColChanging(object sender, GridRowColIndexChangingEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// Header row and column 0 are left to the grid; every other cell gets the current font,
        /// then, when a manager exists, its color, tip, text, read-only state and drag styling.
        /// </summary>
        private void RegWndGridCtrl_QueryCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColIndex > 0)
            {
                e.Style.Font.Facename = this.ForegroundFont.Name;
                e.Style.Font.Bold = this.ForegroundFont.Bold;
                e.Style.Font.Italic = this.ForegroundFont.Italic;
                e.Style.Font.Underline = this.ForegroundFont.Underline;
                e.Style.Font.Strikeout = this.ForegroundFont.Strikeout;
                e.Style.Font.Size = this.ForegroundFont.Size;

                if (CfgMgr != null)
                {
                    //Assign foreground Color
                    Color FColor = CfgMgr.GetRegCellColor(e.RowIndex, e.ColIndex);
                    // SystemColors.WindowText from the manager means no special color, so the
                    // grid's own foreground is used.
                    if (FColor == System.Drawing.SystemColors.WindowText)
                    {
                        e.Style.TextColor = this.RegWndGridCtrl.ForeColor;
                    }
                    else
                    {
                        e.Style.TextColor = FColor;
                    }
                    //Assign Tip
                    e.Style.CellTipText = CfgMgr.GetRegCellTip(e.RowIndex, e.ColIndex);

                    //Assign Value
                    string Value = CfgMgr.GetRegCellValue(e.RowIndex, e.ColIndex, true);
                    e.Style.Text = Value;
                    //Update Readonly if it's the value cell
                    if (!CfgMgr.IsValueCell(e.RowIndex, e.ColIndex))
                    {
                        // Cells that the manager does not report as value cells are always
                        // read-only.
                        e.Style.ReadOnly = true;
                    }
                    else
                    {
                        bool bWriteable = CfgMgr.IsRegValueCellWriteable(e.RowIndex, e.ColIndex);
                        bool bReadable = CfgMgr.IsRegValueCellReadable(e.RowIndex, e.ColIndex);
                        // Write-only values are shown as asterisks of the same length, so "0x1F"
                        // appears as "****".
                        if (bWriteable == true && bReadable == false)
                        {
                            e.Style.Text = "";
                            e.Style.Text = e.Style.Text.PadLeft(Value.Length, '*');
                        }
                        else if (bWriteable == false)
                        {
                            // Readable but not writable values are grayed and read-only; cells
                            // that are both readable and writable keep their color.
                            if (bReadable == true)
                            {
                                e.Style.ReadOnly = !bWriteable;
                                e.Style.TextColor = System.Drawing.Color.Gray;
                            }
                        }
                        // A disconnected target or a frozen display overrides the checks above,
                        // graying every value cell and making it read-only.
                        if (Connected == kFALSE || CanRefreshDisplay() == false)
                        {
                            e.Style.TextColor = System.Drawing.Color.Gray;
                            e.Style.ReadOnly = true;
                        }
                    }
                    // Odd columns hold register names: they are shaded and, when not empty, become
                    // drag buttons for reordering.
                    if (e.ColIndex % 2 == 1)
                    {
                        e.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                        if (Value.Length > 0)
                        {
                            e.Style.CellType = "DragButton";
                            e.Style.TextAlign = GridTextAlign.Left;
                        }
                    }
                    //dragbutton
                    if (myGridDragButtonCellModel.MouseOverRange != null)
                    {
                        // The hovered pair is highlighted: hovering odd column 3 marks columns 3
                        // and 4, and hovering even column 4 marks columns 3 and 4 as well.
                        int iRow = myGridDragButtonCellModel.MouseOverRange.Top;
                        int iCol = myGridDragButtonCellModel.MouseOverRange.Left;
                        bool bOddCol = iCol % 2 == 1;
                        if (e.RowIndex == iRow)
                        {
                            if ((bOddCol && (e.ColIndex == iCol + 1 || e.ColIndex == iCol)) ||
                                (!bOddCol && (e.ColIndex == iCol - 1 || e.ColIndex == iCol)))
                            {
                                if (myGridDragButtonCellModel.Interior != null)
                                {
                                    e.Style.Interior = myGridDragButtonCellModel.Interior;
                                }
                            }
                        }
                    }
                    // Marking the query handled makes the grid use this style rather than any
                    // stored cell data.
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Only even value columns are written back, and only when the text differs from the
        /// manager's value and is not empty; name columns are not marked handled.
        /// </summary>
        private void RegWndGridCtrl_SaveCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e)
        {
            this.RegWndGridCtrl.CellToolTip.RemoveAll();

            if (e.ColIndex % 2 == 0)
            {
                //Update new values to the data structure
                if (CfgMgr.GetRegCellValue(e.RowIndex, e.ColIndex, true) != e.Style.Text)
                {
                    if (e.Style.Text != "") //Do Not Allow to Update Empty Value
                    {
                        string NewValue = e.Style.Text;
                        // In TIHexRadix every "0x" is removed, the text is cut to the register
                        // length, and "0x" is added back only if the rest parses as hex. With
                        // length 4, "0x12345" becomes "0x1234"; "12G" fails to parse and is passed
                        // on without the prefix.
                        if (CfgMgr.DisplayRadix == RegisterWindowEnum.DisplayRadix.TIHexRadix)
                        {
                            NewValue = NewValue.Replace("0x", "");
                            //Make sure the input string does not exceed the register length
                            int MaxValueLen = CfgMgr.GetRegisterLength(e.RowIndex, e.ColIndex);
                            if (NewValue.Length > MaxValueLen)
                            {
                                NewValue = NewValue.Substring(0, MaxValueLen);
                            }

                            //Add back the "0x" only if the rest is in hex format
                            try
                            {
                                System.Int64.Parse(NewValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite);
                                NewValue = "0x" + NewValue;
                            }
                            catch 
                            {
                                //Move on. The above validity test is just a short cut for users
                                //to enter TI HEX formated value without 0x prefix
                            }
                        }
                        CfgMgr.SetRegCellValue(e.RowIndex, e.ColIndex, NewValue);
                    }
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// The Ctrl state is tracked on both key down and key up so a later drop sees the current
        /// modifier.
        /// </summary>
        private void RegWndGridCtrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CtrlKeyPressed = e.Control;
        }
        /// <summary>
        /// Enter commits an open edit and Escape cancels it and repaints; either key is marked
        /// handled only when an edit was open.
        /// </summary>
        private void RegWndGridCtrl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CtrlKeyPressed = e.Control;
            if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            {
                if (this.RegWndGridCtrl.CurrentCell.IsEditing)
                {
                    this.RegWndGridCtrl.CurrentCell.EndEdit();
                    e.Handled = true;
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.RegWndGridCtrl.CurrentCell.IsEditing)
                {
                    this.RegWndGridCtrl.CurrentCell.CancelEdit();
                    this.RegWndGridCtrl.Refresh();
                    e.Handled = true;
                }            
            }
        }
        /// <summary>
        /// Only binary input is checked here; the message names the register from the column left
        /// of the value cell, and the edit is cancelled and the cell repainted.
        /// </summary>
        private void RegWndGridCtrl_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridCurrentCell Cell = this.RegWndGridCtrl.CurrentCell;
            string InputText = Cell.Renderer.Control.Text;
            if (this.displayRadix == RegisterWindowEnum.DisplayRadix.BinRadix)
            {
                if (!BaseConverter.IsBin(InputText))
                {
                    e.Cancel = true;

                    MessageBox.Show(this.RegWndGridCtrl, 
                        CfgMgr.GetRegCellValue(Cell.RowIndex, Cell.ColIndex - 1, true) + " : Invalid input format." +
                      "\nPlease re-enter input in binary format.",
                      "Error", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
                    Cell.CancelEdit();
                    RegWndGridCtrl.Refresh();
                }
            }
        }
        /// <summary>
        /// Cancels typed input while the target is disconnected or the display frozen.
        /// </summary>
        private void RegWndGridCtrl_CurrentCellValidateString(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellValidateStringEventArgs e)
        {
            if ((Connected == kFALSE) || (myFreezeDisplay == true))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The editor is loaded with the manager's value rather than the displayed text, so masked
        /// values are not edited as asterisks; the text is then selected for overtyping.
        /// </summary>
        private void RegWndGridCtrl_CurrentCellStartEditing(object sender, CancelEventArgs e)
        {
            GridCurrentCell Cell = this.RegWndGridCtrl.CurrentCell;
            GridTextBoxControl txt = Cell.Renderer.Control as GridTextBoxControl;

            Cell.Renderer.ControlText = CfgMgr.GetRegCellValue(Cell.RowIndex, Cell.ColIndex, true);
            
            if (txt != null)
            {
                txt.SelectAll();
            }
            // When disconnected or frozen only value columns are blocked; non-value cells and
            // cells not writable are blocked below in every state.
            if ((Connected == kFALSE) || (myFreezeDisplay == true))
            {
                if(Cell.ColIndex % 2 == 0)
                {
                    e.Cancel = true;
                }
            }
            if (CfgMgr != null)
            {
                if (!CfgMgr.IsValueCell(Cell.RowIndex, Cell.ColIndex))
                {
                    e.Cancel = true;
                }
                try
                {
                    // If the writeability check throws, the exception is ignored and editing is
                    // not cancelled by this check.
                    if (!CfgMgr.IsRegValueCellWriteable(Cell.RowIndex, Cell.ColIndex))
                    {
                        e.Cancel = true;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// The click point is taken from the current screen cursor position converted to grid
        /// coordinates.
        /// </summary>
        private void RegWndGridCtrl_DoubleClick(object sender, System.EventArgs e)
        {
            //Fake another Mouse down event
            Point ClientPoint = this.RegWndGridCtrl.PointToClient(Control.MousePosition);
            ActiveXSnapshot.FakeLeftMouseClick(RegWndGridCtrl, ClientPoint);
        }

        /// <summary>
        /// Any resize that includes column 0 is refused.
        /// </summary>
        private void RegWndGridCtrl_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
        {
            if (e.Columns.Contains(BitFieldGridCtrl.Cols.CreateRangeFromTo(0,0)))
            {
                e.Cancel = true; //Do not allow 
            }
        }

        /// <summary>
        /// With the current cell border hidden, the current cell is marked by an alpha-blended fill
        /// when it lies inside a selected range; nothing is drawn while it is being edited.
        /// </summary>
        private void RegWndGridCtrl_CellDrawn(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
        {
            GridCurrentCell Cell = RegWndGridCtrl.CurrentCell;

            if (Cell.IsEditing == true)
            {
                return;
            }
            if (e.ColIndex == Cell.ColIndex && e.RowIndex == Cell.RowIndex)
            {
                GridRangeInfoList selectedRanges = null;
                RegWndGridCtrl.Selections.GetSelectedRanges(out selectedRanges, true);

                //Highlight the cell currently selected. Use alpha blending to do this
                for (int i = 0; i < selectedRanges.Count; i++)
                {  
                    if (selectedRanges[i].Contains(Cell.RangeInfo))
                    {
                        using ( SolidBrush b = new SolidBrush( BitFieldGridCtrl.AlphaBlendSelectionColor) )
                        {
                            e.Graphics.FillRectangle(b, e.Bounds);
                        }
                        return;
                    }
                }
            }

        }

        #endregion

        #region Display By Bit Field event handlers
        /// <summary>
        /// Repainting lets QueryCellInfo apply the hover interior to the whole row under the drag.
        /// </summary>
        private void myTreeCellModel_OnDragHighlightEvent(object sender, System.EventArgs e)
        {
            BitFieldGridCtrl.Refresh();
        }
        /// <summary>
        /// Only row indices are passed, because the bit field view reorders whole rows; both grids
        /// repaint since they share the manager's order.
        /// </summary>
        private void myTreeCellModel_OnCellDropEvent(object sender, SyncfusionEx.CellDragButton.CellDropArgs e)
        {
            CfgMgr.OnTreeRegisterOrderChanged(e.FromRowIndex, e.ToRowIndex);
            BitFieldGridCtrl.Refresh();
            RegWndGridCtrl.Refresh();
        }

        /// <summary>
        /// Unlike the group grid there is no extra column; the manager's count is used as is.
        /// </summary>
        private void BitFieldGridCtrl_QueryColCount(object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e)
        {
            if (CfgMgr != null)
            {
                e.Count = CfgMgr.GetBitfieldColCount();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Only the width of column 1, the name column, is stored, and only when positive; other
        /// widths are not saved.
        /// </summary>
        private void BitFieldGridCtrl_SaveColWidth(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (CfgMgr != null)
            {
                if (e.Index == 1 && e.Size > 0)
                {
                    CfgMgr.SetBitfieldRegColWidth(e.Size);
                }
            }
        }
        /// <summary>
        /// Column 1 uses the stored name width and the last column fills the rest: a client width
        /// of 392 with a 144 name column leaves 248; other columns keep the grid's widths.
        /// </summary>
        private void BitFieldGridCtrl_QueryColWidth(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (CfgMgr != null)
            {
                if (e.Index == CfgMgr.GetBitfieldColCount())
                {
                    int ColWidth = CfgMgr.GetBitfieldRegColWidth();
                    int ClientWidth = this.BitFieldGridCtrl.ClientSize.Width;
                    e.Size = ClientWidth - ColWidth;
                    e.Handled = true;
                }
                else if (e.Index == 1)
                {
                    e.Size = CfgMgr.GetBitfieldRegColWidth();
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Row count comes from the manager's bit field rows.
        /// </summary>
        private void BitFieldGridCtrl_QueryRowCount(object sender, Syncfusion.Windows.Forms.Grid.GridRowColCountEventArgs e)
        {
            if (CfgMgr != null)
            {
                e.Count = CfgMgr.GetBitfieldRowCount();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same font height plus 5 pixel rule as the group grid.
        /// </summary>
        private void BitFieldGridCtrl_QueryRowHeight(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
        {
            if (ForegroundFont != null)
            {
                e.Size = ForegroundFont.Height + 5;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps column 1 as the first visible column, as in the group grid.
        /// </summary>
        private void BitFieldGridCtrl_LeftColChanging(object sender, GridRowColIndexChangingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Drop-down lists open only when connected, not frozen, and the row's bit field value is
        /// writable.
        /// </summary>
        private void BitFieldGridCtrl_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
        {
            if ((Connected == kFALSE) || (myFreezeDisplay == true))
            {
                e.Cancel = true;
                return;
            }
            if (CfgMgr != null)
            {
                GridCurrentCell Cell = this.BitFieldGridCtrl.CurrentCell;
                if (Cell.RowIndex > 0)
                {
                    bool Writeable = CfgMgr.GetBitfieldValueWriteable(Cell.RowIndex - 1);
                    if (!Writeable)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The editor text is loaded before the checks, so a cancelled edit still has the manager's
        /// raw value set in the renderer.
        /// </summary>
        private void BitFieldGridCtrl_CurrentCellStartEditing(object sender, CancelEventArgs e)
        {
            GridCurrentCell Cell = this.BitFieldGridCtrl.CurrentCell;
            GridTextBoxControl txt = Cell.Renderer.Control as GridTextBoxControl;

            Cell.Renderer.ControlText = CfgMgr.GetBitfieldValue(Cell.RowIndex - 1);
            
            if (txt != null)
            {
                txt.SelectAll();
            }
            if ((Connected == kFALSE) || (myFreezeDisplay == true))
            {
                e.Cancel = true;
                return;
            }
            if (CfgMgr != null)
            {
                if (Cell.RowIndex > 0)
                {
                    bool Writeable = CfgMgr.GetBitfieldValueWriteable(Cell.RowIndex - 1);
                    if (!Writeable)
                    {
                        e.Cancel = true;
                    }
                }              
            }
        }

        /// <summary>
        /// Combo cells are not validated. In binary radix non-binary input is rejected; otherwise
        /// bit field rows are checked for length, then for a recognized number format. Register
        /// rows in other radices are not validated here.
        /// </summary>
        private void BitFieldGridCtrl_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridCurrentCell Cell = this.BitFieldGridCtrl.CurrentCell;
            string InputText = Cell.Renderer.Control.Text;
            GridStyleInfo GSInfo = this.BitFieldGridCtrl[Cell.RowIndex, Cell.ColIndex];

            if (GSInfo.ChoiceList != null)//No validating for combo box text
            {
                return;
            }
            if (this.displayRadix == RegisterWindowEnum.DisplayRadix.BinRadix && !BaseConverter.IsBin(InputText))
            {
                e.Cancel = true;
                string ContainerLabel = "";

                // The message uses the register's own label for register rows and "Parent.Field"
                // for bit field rows.
                if (!CfgMgr.IsBitfieldRow(Cell.RowIndex - 1))
                {
                    ContainerLabel = CfgMgr.GetBitfieldLabel(Cell.RowIndex - 1, true);
                }
                else
                {
                    ContainerLabel = CfgMgr.GetBitfieldParentLabel(Cell.RowIndex - 1);
                }
                string RowLabel = CfgMgr.GetBitfieldLabel(Cell.RowIndex - 1, true);
                string Msg = ContainerLabel;
                if (CfgMgr.IsBitfieldRow(Cell.RowIndex - 1))
                {
                    Msg = Msg + "."+ RowLabel;
                }
                Msg = Msg + " : Invalid input format." +
                  "\nPlease enter input in binary format.";

                MessageBox.Show(this.BitFieldGridCtrl, Msg,
                  "Error", MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                Cell.CancelEdit();
                BitFieldGridCtrl.Refresh();
            }
            else
            {
                if (CfgMgr.IsBitfieldRow(Cell.RowIndex - 1))
                {
                    if (this.displayRadix == RegisterWindowEnum.DisplayRadix.TIHexRadix)
                    {
                        // In TIHexRadix the prefix is normalized to exactly one leading "0x"
                        // before parsing.
                        InputText = "0x" + InputText.Replace("0x", "");
                    }
                    // The value is parsed to an unsigned number and formatted back as binary; the
                    // length of that string is the bit count checked against the field.
                    int BitLen = 0;
                    if (this.displayRadix == RegisterWindowEnum.DisplayRadix.BinRadix)
                    {
                        BitLen = BaseConverter.FromULongToBINString(BaseConverter.FromBinStringToULong(InputText)).Length;
                    }
                    else
                    {
                        BitLen = BaseConverter.FromULongToBINString(BaseConverter.FromStringToULong(InputText)).Length;
                    }
                    if (!CfgMgr.IsBitfieldLengthValid(Cell.RowIndex - 1, BitLen))
                    {
                        e.Cancel = true;
                        string ContainerLabel = CfgMgr.GetBitfieldParentLabel(Cell.RowIndex - 1);
                        string RowLabel = CfgMgr.GetBitfieldLabel(Cell.RowIndex - 1, true);
                        int BitLen2 = CfgMgr.GetBitfieldBitLength(Cell.RowIndex - 1);
                        // The message states the field's real width in bits from the manager.
                        string Msg = ContainerLabel + "." + RowLabel + " is " + BitLen2 + "-bits.\nPlease enter a value with a valid length.";

                        MessageBox.Show(this.BitFieldGridCtrl, Msg,
                          "Error", MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
                        Cell.CancelEdit();
                        BitFieldGridCtrl.Refresh();
                    }
                    else if (!BaseConverter.IsBin(InputText) &&
                                !BaseConverter.IsDec(InputText) &&
                                !BaseConverter.IsHex(InputText) &&
                                !BaseConverter.IsOct(InputText) &&
                                !BaseConverter.IsFloat(InputText))
                    {
                        e.Cancel = true;
                        string ContainerLabel = CfgMgr.GetBitfieldParentLabel(Cell.RowIndex - 1);
                        string RowLabel = CfgMgr.GetBitfieldLabel(Cell.RowIndex - 1, true);
                        string Msg = ContainerLabel + "." + RowLabel + " : Unrecognized input or input is too large." +
                          "\nPlease enter a valid value.";

                        MessageBox.Show(this.BitFieldGridCtrl, Msg,
                          "Error", MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
                        Cell.CancelEdit();
                        BitFieldGridCtrl.Refresh();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Column 1 is a tree cell whose indent level in Tag and image come from the manager; bit
        /// field rows hide the expand button. Column 2 holds the value, with a per-row cell type
        /// and choice list. Both columns get tooltips and the drag-hover interior for the whole
        /// row.
        /// </summary>
        private void BitFieldGridCtrl_QueryCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColIndex > 0)
            {
                e.Style.Font.Facename = this.ForegroundFont.Name;
                e.Style.Font.Bold = this.ForegroundFont.Bold;
                e.Style.Font.Italic = this.ForegroundFont.Italic;
                e.Style.Font.Underline = this.ForegroundFont.Underline;
                e.Style.Font.Strikeout = this.ForegroundFont.Strikeout;
                e.Style.Font.Size = this.ForegroundFont.Size;

                // Repeats the row and column test and also limits styling to the manager's column
                // count; cells beyond it keep the grid's defaults.
                if (e.RowIndex > 0 && e.ColIndex > 0 && e.ColIndex <= CfgMgr.GetBitfieldColCount())
                {
                    if (e.ColIndex == 1)
                    {
                        e.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                        e.Style.TextColor = this.ForegroundColor;
                        e.Style.CellType = "TreeCell";
                        e.Style.Tag = CfgMgr.GetBitfieldRowIndentLevel(e.RowIndex - 1);
                        e.Style.ImageIndex = CfgMgr.GetBitfieldImageIndex(e.RowIndex - 1);
                        e.Style.CellValue = CfgMgr.GetBitfieldLabel(e.RowIndex - 1, true);
                        e.Style.TextAlign = GridTextAlign.Left;

                        if (CfgMgr.GetBitfieldRowIndentLevel(e.RowIndex - 1) != 0)
                        {
                            e.Style.ShowButtons = GridShowButtons.Hide;
                        }
                    }
                    else if (e.ColIndex == 2)
                    {
                        e.Style.TextColor = CfgMgr.GetBitfieldValueColor(e.RowIndex - 1);
                        e.Style.CellType = CfgMgr.GetBitfieldCellType(e.RowIndex - 1);
                        e.Style.ChoiceList = CfgMgr.GetBitfieldChioiceList(e.RowIndex - 1);
                        e.Style.ExclusiveChoiceList = true;
                        e.Style.ShowButtons = GridShowButtons.ShowCurrentCell;
                        string Value = CfgMgr.GetBitfieldValue(e.RowIndex - 1);
                        e.Style.Text = Value;

                        //Update Readonly if it's the value cell
                        bool bWriteable = CfgMgr.GetBitfieldValueWriteable(e.RowIndex - 1);
                        bool bReadable = CfgMgr.GetBitfieldValueReadable(e.RowIndex - 1);
                        // Write-only values are masked with asterisks of the value's length, as in
                        // the group grid.
                        if (bWriteable == true && bReadable == false)
                        {
                            e.Style.Text = "";
                            e.Style.Text = e.Style.Text.PadLeft(Value.Length, '*');
                        }
                        else if (bWriteable == false)
                        {
                            if (bReadable == true)
                            {
                                e.Style.ReadOnly = !bWriteable;
                                e.Style.TextColor = System.Drawing.Color.Gray;
                            }
                        }
                        // A disconnected target or a frozen display grays every value cell and
                        // makes it read-only.
                        if (Connected == kFALSE || CanRefreshDisplay() == false)
                        {
                            e.Style.TextColor = System.Drawing.Color.Gray;
                            e.Style.ReadOnly = true;
                        }
                    }

                    //Assign tool tips
                    e.Style.CellTipText = CfgMgr.GetBitfieldToolTip(e.RowIndex - 1, e.ColIndex);

                    if (myTreeCellModel.MouseOverRange != null)
                    {
                        int iRow = myTreeCellModel.MouseOverRange.Top;
                        if (e.RowIndex == iRow)
                        {
                            if (myTreeCellModel.Interior != null)
                            {
                                e.Style.Interior = myTreeCellModel.Interior;
                            }
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Column 1 writes back the tree cell's image index; column 2 writes the value, and any
        /// exception from the manager is shown in a message box.
        /// </summary>
        private void BitFieldGridCtrl_SaveCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e)
        {
            this.BitFieldGridCtrl.CellToolTip.RemoveAll();

            try
            {
                if (e.RowIndex > 0)
                {
                    if (e.ColIndex == 1)
                    {
                        CfgMgr.SetBitfieldImageIndex(e.RowIndex - 1, e.Style.ImageIndex);
                    }
                    else if (e.ColIndex == 2)
                    {
                        string NewValue = e.Style.Text;
                        // Free-text cells in TIHexRadix get exactly one "0x" prefix, so "1F" and
                        // "0x1F" both become "0x1F"; choice-list values are passed unchanged.
                        if (e.Style.ChoiceList == null && CfgMgr.DisplayRadix == RegisterWindowEnum.DisplayRadix.TIHexRadix)
                        {
                            NewValue = NewValue.Replace("0x", "");
                            NewValue = "0x" + NewValue;
                        }
                        CfgMgr.SetBitfieldValue(e.RowIndex - 1, NewValue);
                    }
                    this.BitFieldGridCtrl.Refresh();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.BitFieldGridCtrl, ex.Message,
                  "Error", MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Any open drop-down is cancelled on resize, then the grid repaints at its new size.
        /// </summary>
        private void BitFieldGridCtrl_SizeChanged(object sender, System.EventArgs e)
        {
            this.BitFieldGridCtrl.CurrentCell.CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType.Canceled);
            this.BitFieldGridCtrl.Refresh();
        }
        /// <summary>
        /// Same Enter and Escape handling as the group grid, and the Ctrl state for row drops.
        /// </summary>
        private void BitFieldGridCtrl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CtrlKeyPressed = e.Control;
            if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            {
                if (this.BitFieldGridCtrl.CurrentCell.IsEditing)
                {
                    this.BitFieldGridCtrl.CurrentCell.EndEdit();
                    e.Handled = true;
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.BitFieldGridCtrl.CurrentCell.IsEditing)
                {
                    this.BitFieldGridCtrl.CurrentCell.CancelEdit();
                    this.BitFieldGridCtrl.Refresh();
                    e.Handled = true;
                }
            }
        }
        private void BitFieldGridCtrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CtrlKeyPressed = e.Control;
        }
        /// <summary>
        /// Any resize that includes column 0 is refused.
        /// </summary>
        private void BitFieldGridCtrl_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
        {
            if (e.Columns.Contains(BitFieldGridCtrl.Cols.CreateRangeFromTo(0, 0)))
            {
                e.Cancel = true; //Do not allow 
            }
        }

        /// <summary>
        /// Draws the alpha-blended current-cell marker the same way as RegWndGridCtrl_CellDrawn.
        /// </summary>
        private void BitFieldGridCtrl_CellDrawn(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
        {
            GridCurrentCell Cell = BitFieldGridCtrl.CurrentCell;

            if (Cell.IsEditing == true)
            {
                return;
            }
            if (e.ColIndex == Cell.ColIndex && e.RowIndex == Cell.RowIndex)
            {
                GridRangeInfoList selectedRanges = null;
                BitFieldGridCtrl.Selections.GetSelectedRanges(out selectedRanges, true);

                //Highlight the cell currently selected. Use alpha blending to do this
                for (int i = 0; i < selectedRanges.Count; i++)
                {
                    if (selectedRanges[i].Contains(Cell.RangeInfo))
                    {
                        using (SolidBrush b = new SolidBrush(BitFieldGridCtrl.AlphaBlendSelectionColor))
                        {
                            e.Graphics.FillRectangle(b, e.Bounds);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Deactivates the current cell as soon as its drop-down closes, instead of leaving it
        /// active.
        /// </summary>
        private void BitFieldGridCtrl_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            GridCurrentCell Cell = this.BitFieldGridCtrl.CurrentCell;
            Cell.Deactivate(false);
        }
        #endregion
    }
}
