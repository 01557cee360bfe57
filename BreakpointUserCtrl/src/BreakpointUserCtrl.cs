/*
 * Displays the debugger's breakpoints inside an ActiveX host, as a grid with one row per
 * breakpoint, and edits them there. Each row's column-0 Tag holds a BreakpointPropertyItem that
 * pairs the breakpoint with a property builder and an editable clone. Grid columns 1 to 3 are
 * fixed: the enable checkbox, the hit icon and the type icon. The columns after them come from
 * ColumnPreferences. The host must call InitParentObject, then InitPropertyManager, then
 * InitBreakpointServer, because later code assumes the host, the preferences, the property window
 * and the breakpoint manager are all set. User actions change breakpoints only through the manager
 * (Enable, Disable, Add, Remove, ReplaceBreakpoint). The grid is then updated by the manager's
 * callbacks, so flags such as BatchUpdating, Modify_BP_InProg and Internal_GEL_Eval carry state
 * from an action to the callbacks or the asynchronous GEL results it causes.
 */
namespace BreakpointUserCtrl 
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml;
	using System.IO;
	using System.Drawing.Drawing2D;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using Syncfusion.Windows.Forms.Grid;
	using Syncfusion.Drawing;
	using SharedHelper;
	
	public class BreakpointUserCtrl : System.Windows.Forms.UserControl, IBreakpointGUIInterface
	{
		// ######Local Variables
		private string				ModulePath					= null;
		/// <summary>
		/// The COM host: target queries, window navigation, expression evaluation and output
		/// messages all go through it, and it is released in BreakpointUserCtrl_HandleDestroyed.
		/// </summary>
		private	BREAKPOINTGUILib.BreakpointGUI	ActiveXParent		= null;
		// ######Property Control
		private SeltaRia.SeltaRialer	 PropertyGrid					= null;
		/// <summary>
		/// Property window manager given by the host; null until InitPropertyManager, and several
		/// handlers test for that before using it.
		/// </summary>
		private PROPERTYPAGEMANAGERLib.IPropMgr PropertyManager				= null;
		private PropertyPageEditor.PropertyEditor PropertyEditor				= null;
		/// <summary>
		/// Kept so that BreakpointUserCtrl_HandleDestroyed can unsubscribe the same delegate from
		/// the property grid.
		/// </summary>
		private SeltaRia.SeltaRialer.OnRefreshButtonClicked			RefreshButtonHandler		= null;
		/// <summary>
		/// Submit and Add buttons this control places on the property window toolbar; they are
		/// removed from the manager when the handle is destroyed.
		/// </summary>
		private ToolBarButton					PropReplaceButton			= null;
		private ToolBarButton					PropAddButton				= null;
		private ToolBarButtonClickEventHandler	ReplaceButtonHandler		= null;
		private ToolBarButtonClickEventHandler	AddButtonHandler			= null;
#region REGION_NAME Private Variables
		/// <summary>
		/// Flag values handed back to the host by GetContextMenuFlag to build its own menu.
		/// </summary>
		private const uint				kMF_SEPARATOR				= 0x00000800;
		private const uint				kMF_ENABLED					= 0x00000000;
		private const uint				kMF_GRAYED					= 0x00000001;
		private const uint				kMF_DISABLED				= 0x00000002;
		private const uint				kProgramPage				= 0;
		private const int				kNotTriggered_NotHit		= 0;
		private const int				kTriggered_NotHit			= 1;
		private const int				kTriggered_Hit				= 2;
		/// <summary>
		/// Number of fixed columns after column 0. Configured column i sits at grid column
		/// kFrozenColCount + i + 1, so the first configured column is grid column 4.
		/// </summary>
		private const int				kFrozenColCount				= 3;
		private const int				kEnableBreakpointCheckboxCol= 1;
		private const int				kBreakpointTriggeredIconCol	= 2;
		private const int				kBreakpointIconCol			= 3;
		private const string			kEnabled					= "";
		private const string			kTriggeredIcon				= "";
		private const string			kBreakpointIcon				= "";
		private const string			kSystemBkptr				= "Show &System Breakpoints";
		/// <summary>
		/// Property bag this control last put into the property window. Handlers compare it with
		/// the manager's selected object to tell whether the window still shows this control's
		/// data.
		/// </summary>
		private SeltaRia.CcsPropertyBag m_ActiveProperties	= null;
		/// <summary>
		/// Builder waiting for the result of an EvaluateCExpr request. It is set in
		/// builder_LocationEvent and taken in OnExpressionEvaluated, so only one builder can wait
		/// at a time.
		/// </summary>
		private BreakpointPropertyBuilder CurrentPropBuilder		= null;
		/// <summary>
		/// Memory page number (boxed short) to page name, filled once in InitParentObject and
		/// shared with every builder.
		/// </summary>
		private Hashtable				MemoryPages					= new Hashtable();
		/// <summary>
		/// Supplies the New Breakpoint templates and dialog, and raises the submit and query events
		/// handled near the end of this class.
		/// </summary>
		private NewDialogDataProvider	m_NewDialogDataProvider		= null;		
		// ######Colors
		private Color					BackgroundColor;
		/// <summary>
		/// Background used while the target is disconnected, read from the host palette in
		/// SetBackgroundColor.
		/// </summary>
		private Color					DisconnectedColor;
		private System.Drawing.Color ForegroundColor;
		private System.ComponentModel.IContainer components;
		// ####Creating a new breakpoint
		private Hashtable				m_SubmittedProperties		= new Hashtable();
		/// <summary>
		/// New-dialog property pair to the evaluated value string; CreateNewBreakpoint uses it
		/// instead of the raw expression.
		/// </summary>
		private Hashtable				m_NewBreakpointExpLValues	= new Hashtable();
		/// <summary>
		/// Tag of the new-dialog property whose expression is being evaluated, used to match the
		/// asynchronous result to its pair.
		/// </summary>
		private string					m_NewBreakpointGelExprEvalTag = null;

		// #########GEL Evaluation Type
		private enum GEL_EVAL_ENUM 
		{ 
			/// <summary>
			/// Tells OnExpressionEvaluated which request the next result belongs to; eNone sends
			/// the result to CurrentPropBuilder.
			/// </summary>
			eNone,
			eProgramAddress,
			eNewBreakpoint
		};

		/// <summary>
		/// Column layout and widths per target, persisted when the handle is destroyed.
		/// </summary>
		private ColumnPreferences			ColumnPref				= null;
		/// <summary>
		/// Lists the properties that OnTargetHalt compares to decide whether a row's builder must
		/// be reset.
		/// </summary>
		private PropertyUpdatePolicy		UpdatePolicy			= null;
		private enum PROPERTY_ENUM { eLabel, eText, eBoolean, eList, eLocation, eFile }
		// ######Windows stuff
		private System.Windows.Forms.ContainerControl EmptyContainer;
		private System.Windows.Forms.ImageList ToolBarImage;
		private System.Windows.Forms.ToolBar Toolbar;
		private System.Windows.Forms.ToolBarButton TB_New;
		private System.Windows.Forms.ToolBarButton TB_Remove;
		private System.Windows.Forms.ToolBarButton TB_RemoveAll;
		private System.Windows.Forms.ToolBarButton TB_DisableAll;
		private System.Windows.Forms.ToolBarButton TB_Properties;
		private System.Windows.Forms.ToolBarButton TB_Columns;

		private System.Windows.Forms.ToolBarButton TB_FilterGroup;
		private System.Windows.Forms.ToolBarButton TB_LoadConfiguration;
		private System.Windows.Forms.ToolBarButton TB_SaveConfiguration;
		private System.Windows.Forms.ToolBarButton TB_Separator1;

		private System.Windows.Forms.ToolBarButton TB_Separator2;
		private System.Windows.Forms.ContextMenu ColumnMenu;
		private System.Windows.Forms.ContextMenu GroupFilterMenu;
		private System.Windows.Forms.ContextMenu BreakpointMenu;
		private System.Windows.Forms.ImageList BreakpointIcons;
		private System.Windows.Forms.MenuItem SystemBreakpointMenuItem = null;
		/// <summary>
		/// Grid of breakpoints; row 0 is the header and rows 1..RowCount hold breakpoints.
		/// </summary>
		private SyncfusionEx.GridControlEx BreakpointList;
		/// <summary>
		/// While true, UpdateBreakpointItem leaves rows of unchecked groups visible and prints no
		/// hidden-breakpoint message.
		/// </summary>
		private bool					BreakpointInitilzation			= false;
		/// <summary>
		/// Set between OnBatchUpdateStarted and OnBatchUpdateFinished; per-breakpoint and group
		/// callbacks skip the grid while it is set, and the finish handler rebuilds all rows.
		/// </summary>
		private bool					BatchUpdating					= false;
		/// <summary>
		/// BreakpointList_ColsHiding cancels any column hiding done while this is false, so only
		/// the column menu and the layout code can hide columns.
		/// </summary>
		private bool					InternalHidding					= false;
		/// <summary>
		/// Starts true; InitParentObject and the connect and disconnect callbacks set it. It gates
		/// editing, enabling and the property window buttons.
		/// </summary>
		private bool					TargetConnected					= true;
		private Font					ForegroundFont					= null;
		/// <summary>
		/// True while this control replaces a breakpoint. OnBreakpointAdded then moves the new row
		/// to Modify_BP_Index so the edited breakpoint keeps its place.
		/// </summary>
		private bool					Modify_BP_InProg				= false;
		private int						Modify_BP_Index					= 0;
		/// <summary>
		/// Identifier of the last breakpoint removed from the grid. OnBreakpointAdded puts a
		/// re-added breakpoint with the same identifier back at Modify_BP_Index.
		/// </summary>
		private uint					Removed_BP_Index				= 0xFFFFFFFF;
		/// <summary>
		/// Kind of GEL evaluation this control has requested and not yet received.
		/// </summary>
		private GEL_EVAL_ENUM			Internal_GEL_Eval				= GEL_EVAL_ENUM.eNone;
		private System.Windows.Forms.ToolBarButton TB_GotoSource;
		private System.Windows.Forms.ContextMenu GotoSourceMenu;
		private System.Windows.Forms.MenuItem menuGotoSrcWin;

		private System.Windows.Forms.MenuItem menuGotoDasmWnd;
		private System.Windows.Forms.MenuItem menuGotoMemWnd;
		/// <summary>
		/// Set by arrow and page keys and by a keyboard selection change during editing.
		/// OnBreakpointAdded then keeps the current row instead of reselecting the replaced one.
		/// </summary>
		private bool					Internal_SelChange				= false;
		/// <summary>
		/// Row whose location is being evaluated for an eProgramAddress request.
		/// </summary>
		private int						GEL_Eval_RowIndex				= 0;
		/// <summary>
		/// Trimmed cell text when editing started, used to detect an unchanged entry and to restore
		/// the cell after a failed location change.
		/// </summary>
		private string					CurrentEditText					= null;
		/// <summary>
		/// Cell text exactly as it was before editing, restored when an edit is cancelled,
		/// unchanged or rejected.
		/// </summary>
		private string					UnmodifiedCurrentEditText		= null;
		/// <summary>
		/// Cell being edited, so an asynchronous location failure can restore the right cell.
		/// </summary>
		private int						CurrentEditRow					= 0;
		private int						CurrentEditCol					= 0;
		/// <summary>
		/// Set by CancelEditing, by rejected changes and by Escape.
		/// BreakpointList_CurrentCellEditingComplete then restores the old text instead of applying
		/// it.
		/// </summary>
		private bool					CancelEdit						= false;
		/// <summary>
		/// Issues timer IDs for hit icons; when an ID times out, the row holding it shows the
		/// not-hit icon again.
		/// </summary>
		private TimerManager	 		TriggerTimer					= null;
		/// <summary>
		/// One-shot 50 ms timer: RefreshUI starts it and the tick stops it, so repeated requests
		/// before the tick cause one invalidation.
		/// </summary>
		private Timer					RefreshTimer					= new Timer();
		private ToolBarButton TB_Separator3;
		private ToolBarButton TB_Separator4;
		private ToolBarButton TB_EnableAll;
		private ContextMenu EnableGroupMenu;
		private ContextMenu DisableGroupMenu;
		private ImageList PropertyEditorIcons;
		/// <summary>
		/// Breakpoint server given by InitBreakpointServer; all breakpoint and group changes go
		/// through it.
		/// </summary>
		private CodeComposer.IBreakpointManager BreakpointManager		= null;
		#endregion
		// ######Column Configuration
		private ArrayList ColumnConfMap = new ArrayList();
		// ######Early finish breakpoint Property window updates.
		bool bFakeReplaceButtonClick = false;
		/// <summary>
		/// Same as bFakeReplaceButtonClick, for the Add button.
		/// </summary>
		bool bFakeAddButtonClick = false;
		#region REGION_NAME Constructor/Destructor
		public BreakpointUserCtrl()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			HandleDestroyed +=new EventHandler(BreakpointUserCtrl_HandleDestroyed);

			// Sortable header cells; BreakpointList_CellClick sorts when a configured header is
			// clicked.
			BreakpointList.CellModels.Add("ColumnHeaderCell",new Syncfusion.Windows.Forms.Grid.GridSortColumnHeaderCellModel(BreakpointList.Model));
			this.BreakpointList.Model.BaseStylesMap["Column Header"].StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			this.BreakpointList.Model.BaseStylesMap["Column Header"].StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
			this.BreakpointList.Model.BaseStylesMap["Column Header"].StyleInfo.WrapText = false;
			this.BreakpointList.Model.BaseStylesMap["Column Header"].StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// Keeps column 0 and the three icon and checkbox columns in place during horizontal
			// scrolling.
			this.BreakpointList.Model.Cols.FrozenCount = kFrozenColCount;
			
			TriggerTimer = new TimerManager(this);
			// A timeout event carries the timer ID stored in a row's item by OnBreakpointHit.
			TriggerTimer.TimeOutEvent += new TimerManager.TimeOutEventHandler(TriggerTimer_TimeOutEvent);

			RefreshTimer.Interval = 50;
			RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
			// Static setting, so it applies to every Syncfusion scroll control in the process, not
			// just this grid.
			Syncfusion.Windows.Forms.ScrollControl.DiscardPaintMessagesAfterBeginUpdate = true;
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
		/// <summary>
		/// Undoes the setup of the three Init methods: it detaches from the property window, frees
		/// each row's resources, releases the COM objects and saves column preferences.
		/// </summary>
		private void BreakpointUserCtrl_HandleDestroyed(object sender, EventArgs e)
		{
			// Remove expansion control
			PropertyExpansion.RemoveGirdControl(PropertyGrid);

            // Remove buttons on property toolbar
            if (PropReplaceButton != null && PropertyManager != null) {
                PropertyManager.RemoveDynamicButton(PropReplaceButton);
            }
            if (PropAddButton != null && PropertyManager != null) {
                PropertyManager.RemoveDynamicButton(PropAddButton);
            }

            // Remove button event handler on property control
            if (RefreshButtonHandler != null) {
                PropertyGrid.RefreshButtonClicked -= RefreshButtonHandler;
            }

            // Take down property window if it is still up
            if (PropertyGrid != null && PropertyManager != null 
                && m_ActiveProperties == PropertyGrid.SelectedCcsPropertyBag) {
                // Clears the property window only while it still shows this control's bag, so
                // another window's selection is left alone.
                PropertyManager.SetSelectedObject(null, "");
            }
			
            // Row 0 is the header, so items are read from rows 1..RowCount.
            for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (item != null) 
					item.CleanupResource();
			}
			if (BreakpointManager != null) 
				if (Marshal.IsComObject(BreakpointManager)) Marshal.ReleaseComObject(BreakpointManager);
			if (ActiveXParent != null)
				if (Marshal.IsComObject(ActiveXParent)) Marshal.ReleaseComObject(ActiveXParent);

            // Release collected COM objects
            if (PropertyManager != null) 
                if (Marshal.IsComObject(PropertyManager)) Marshal.ReleaseComObject(PropertyManager);

			// Persists widths, order and hidden flags changed during the session.
			ColumnPref.PresistPreferences();
			System.Diagnostics.Trace.WriteLine("UBM: GC kicked in...");
			System.GC.Collect();
		}
		#endregion
		/// <summary>
		/// Designer code. It lays out the grid and toolbar and wires every grid and toolbar event
		/// to the handlers below. The range styles make column 1 a checkbox column and give the
		/// header cells a gradient.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BreakpointUserCtrl)); 
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.BreakpointIcons = new System.Windows.Forms.ImageList(this.components);
			this.ToolBarImage = new System.Windows.Forms.ImageList(this.components);
			this.EmptyContainer = new System.Windows.Forms.ContainerControl();
			this.BreakpointList = new SyncfusionEx.GridControlEx();
			this.Toolbar = new System.Windows.Forms.ToolBar();
			this.TB_New = new System.Windows.Forms.ToolBarButton();
			this.BreakpointMenu = new System.Windows.Forms.ContextMenu();
			this.TB_Separator1 = new System.Windows.Forms.ToolBarButton();
			this.TB_Remove = new System.Windows.Forms.ToolBarButton();
			this.TB_RemoveAll = new System.Windows.Forms.ToolBarButton();
			this.TB_EnableAll = new System.Windows.Forms.ToolBarButton();
			this.EnableGroupMenu = new System.Windows.Forms.ContextMenu();
			this.TB_DisableAll = new System.Windows.Forms.ToolBarButton();
			this.DisableGroupMenu = new System.Windows.Forms.ContextMenu();
			this.TB_Separator2 = new System.Windows.Forms.ToolBarButton();
			this.TB_GotoSource = new System.Windows.Forms.ToolBarButton();
			this.GotoSourceMenu = new System.Windows.Forms.ContextMenu();
			this.menuGotoSrcWin = new System.Windows.Forms.MenuItem();
			this.menuGotoDasmWnd = new System.Windows.Forms.MenuItem();
			this.menuGotoMemWnd = new System.Windows.Forms.MenuItem();
			this.TB_Properties = new System.Windows.Forms.ToolBarButton();
			this.TB_Separator3 = new System.Windows.Forms.ToolBarButton();
			this.TB_Columns = new System.Windows.Forms.ToolBarButton();
			this.ColumnMenu = new System.Windows.Forms.ContextMenu();
			this.TB_FilterGroup = new System.Windows.Forms.ToolBarButton();
			this.GroupFilterMenu = new System.Windows.Forms.ContextMenu();
			this.TB_Separator4 = new System.Windows.Forms.ToolBarButton();
			this.TB_LoadConfiguration = new System.Windows.Forms.ToolBarButton();
			this.TB_SaveConfiguration = new System.Windows.Forms.ToolBarButton();
			this.PropertyEditorIcons = new System.Windows.Forms.ImageList(this.components);
			this.EmptyContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BreakpointList)).BeginInit();
			this.SuspendLayout();
			// 
			// BreakpointIcons
			// 
			this.BreakpointIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.BreakpointIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BreakpointIcons.ImageStream")));
			this.BreakpointIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ToolBarImage
			// 
			this.ToolBarImage.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolBarImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarImage.ImageStream")));
			this.ToolBarImage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// EmptyContainer
			// 
			this.EmptyContainer.Controls.Add(this.BreakpointList);
			this.EmptyContainer.Controls.Add(this.Toolbar);
			this.EmptyContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EmptyContainer.Location = new System.Drawing.Point(0, 0);
			this.EmptyContainer.Name = "EmptyContainer";
			this.EmptyContainer.Size = new System.Drawing.Size(608, 344);
			this.EmptyContainer.TabIndex = 5;
			this.EmptyContainer.Text = "EmptyContainer";
			// 
			// BreakpointList
			// 
			this.BreakpointList.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnce;
			this.BreakpointList.AllowSelection = ((Syncfusion.Windows.Forms.Grid.GridSelectionFlags)(Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Keyboard 
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend));
			this.BreakpointList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BreakpointList.ColCount = 5;
			this.BreakpointList.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																											   new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
																											   new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 18),
																											   new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 16),
																											   new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 16),
																											   new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 160)});
			this.BreakpointList.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)(Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragColumnHeader));
			this.BreakpointList.DefaultColWidth = 100;
			this.BreakpointList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BreakpointList.DragSelectedCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.None;
			this.BreakpointList.EnableIntelliMouse = true;
			this.BreakpointList.EnterKeyBehavior = Syncfusion.Windows.Forms.Grid.GridDirectionType.None;
			this.BreakpointList.HorizontalThumbTrack = true;
			this.BreakpointList.HScrollPixel = true;
			this.BreakpointList.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.BreakpointList.Location = new System.Drawing.Point(0, 28);
			this.BreakpointList.MinResizeColSize = 16;
			this.BreakpointList.MinResizeRowSize = 20;
			this.BreakpointList.Name = "BreakpointList";
			this.BreakpointList.NumberedColHeaders = false;
			this.BreakpointList.NumberedRowHeaders = false;
			this.BreakpointList.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
			this.BreakpointList.Properties.ResizingCellsLinesColor = System.Drawing.SystemColors.ActiveBorder;
			this.BreakpointList.Properties.RowHeaders = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
			gridRangeStyle1.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder();
			gridRangeStyle1.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder();
			gridRangeStyle1.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder();
			gridRangeStyle1.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder();
			gridRangeStyle1.StyleInfo.CellTipText = "";
			gridRangeStyle1.StyleInfo.Clickable = true;
			gridRangeStyle1.StyleInfo.ImageList = this.BreakpointIcons;
			gridRangeStyle1.StyleInfo.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Show;
			gridRangeStyle1.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			gridRangeStyle1.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Bottom;
			gridRangeStyle1.StyleInfo.WrapText = false;
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle2.StyleInfo.CellType = "CheckBox";
			gridRangeStyle2.StyleInfo.CellValueType = typeof(bool);
			gridRangeStyle2.StyleInfo.CheckBoxOptions.CheckedValue = "True";
			gridRangeStyle2.StyleInfo.CheckBoxOptions.FlatLook = true;
			gridRangeStyle2.StyleInfo.CheckBoxOptions.IndetermValue = "False";
			gridRangeStyle2.StyleInfo.CheckBoxOptions.UncheckedValue = "False";
			gridRangeStyle2.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(0);
			gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(234)), ((System.Byte)(216))), System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(199)), ((System.Byte)(184))));
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(0, 1);
			gridRangeStyle4.StyleInfo.CellValue = "";
			gridRangeStyle4.StyleInfo.Clickable = false;
			gridRangeStyle4.StyleInfo.Enabled = true;
			gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle4.StyleInfo.Text = "";
			gridRangeStyle4.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
			gridRangeStyle4.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			gridRangeStyle4.StyleInfo.WrapText = false;
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(0, 2);
			gridRangeStyle5.StyleInfo.Clickable = false;
			gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(234)), ((System.Byte)(216))), System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(199)), ((System.Byte)(184))));
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(0, 3);
			gridRangeStyle6.StyleInfo.Clickable = false;
			gridRangeStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(234)), ((System.Byte)(216))), System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(199)), ((System.Byte)(184))));
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
			gridRangeStyle7.StyleInfo.Clickable = true;
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
			gridRangeStyle8.StyleInfo.CellValue = "";
			gridRangeStyle8.StyleInfo.Text = "";
			this.BreakpointList.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                                                                                                            gridRangeStyle1,
                                                                                                            gridRangeStyle2,
                                                                                                            gridRangeStyle3,
                                                                                                            gridRangeStyle4,
                                                                                                            gridRangeStyle5,
                                                                                                            gridRangeStyle6,
                                                                                                            gridRangeStyle7,
                                                                                                            gridRangeStyle8});
			this.BreakpointList.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeToFitOnDoubleClick;
			this.BreakpointList.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.None;
			this.BreakpointList.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
			this.BreakpointList.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.BreakpointList.Size = new System.Drawing.Size(608, 316);
			this.BreakpointList.SmartSizeBox = false;
			this.BreakpointList.TabIndex = 0;
			this.BreakpointList.Text = "BreakpointListCtrl";
			this.BreakpointList.ThemesEnabled = true;
			this.BreakpointList.VerticalThumbTrack = true;
			this.BreakpointList.VScrollPixel = true;
			this.BreakpointList.CurrentCellChanging += new System.ComponentModel.CancelEventHandler(this.BreakpointList_CurrentCellChanging);
			this.BreakpointList.ClipboardCanCut += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.BreakpointList_ClipboardCanCut);
			this.BreakpointList.DrawCell += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.BreakpointList_DrawCell);
			this.BreakpointList.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.BreakpointList_CellClick);
			this.BreakpointList.CheckBoxClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.BreakpointList_CheckBoxClick);
			this.BreakpointList.CellDrawn += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.BreakpointList_CellDrawn);
			this.BreakpointList.CurrentCellStartEditing += new System.ComponentModel.CancelEventHandler(this.BreakpointList_CurrentCellStartEditing);
			this.BreakpointList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BreakpointList_KeyUp);
			this.BreakpointList.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(this.BreakpointList_CurrentCellShowingDropDown);
			this.BreakpointList.ColsMoved += new Syncfusion.Windows.Forms.Grid.GridRangeMovedEventHandler(this.BreakpointList_ColsMoved);
			this.BreakpointList.SelectionChanged += new Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventHandler(this.BreakpointList_SelectionChanged);
			this.BreakpointList.CurrentCellMoving += new Syncfusion.Windows.Forms.Grid.GridCurrentCellMovingEventHandler(this.BreakpointList_CurrentCellMoving);
			this.BreakpointList.CurrentCellMoved += new Syncfusion.Windows.Forms.Grid.GridCurrentCellMovedEventHandler(this.BreakpointList_CurrentCellMoved);
			this.BreakpointList.ClipboardCanPaste += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.BreakpointList_ClipboardCanPaste);
			this.BreakpointList.ColWidthsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler(this.BreakpointList_ColWidthsChanged);
			this.BreakpointList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BreakpointList_KeyDown);
			this.BreakpointList.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.BreakpointList_ResizingColumns);
			this.BreakpointList.ColsHiding += new Syncfusion.Windows.Forms.Grid.GridRowColHidingEventHandler(this.BreakpointList_ColsHiding);
			this.BreakpointList.CurrentCellEditingComplete += new System.EventHandler(this.BreakpointList_CurrentCellEditingComplete);
			this.BreakpointList.CurrentCellRejectedChanges += new System.EventHandler(this.BreakpointList_CurrentCellRejectedChanges);
			this.BreakpointList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BreakpointList_MouseUp);
			this.BreakpointList.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.BreakpointList_CurrentCellCloseDropDown);
			// 
			// Toolbar
			// 
			this.Toolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.Toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.TB_New,
																					   this.TB_Separator1,
																					   this.TB_Remove,
																					   this.TB_RemoveAll,
																					   this.TB_EnableAll,
																					   this.TB_DisableAll,
																					   this.TB_Separator2,
																					   this.TB_GotoSource,
																					   this.TB_Properties,
																					   this.TB_Separator3,
																					   this.TB_Columns,
																					   this.TB_FilterGroup,
																					   this.TB_Separator4,
																					   this.TB_LoadConfiguration,
																					   this.TB_SaveConfiguration});
			this.Toolbar.DropDownArrows = true;
			this.Toolbar.ImageList = this.ToolBarImage;
			this.Toolbar.Location = new System.Drawing.Point(0, 0);
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.ShowToolTips = true;
			this.Toolbar.Size = new System.Drawing.Size(608, 28);
			this.Toolbar.TabIndex = 1;
			this.Toolbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.Toolbar.Wrappable = false;
			this.Toolbar.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.Toolbar_ButtonDropDown);
			this.Toolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.Toolbar_ButtonClick);
			// 
			// TB_New
			// 
			this.TB_New.DropDownMenu = this.BreakpointMenu;
			this.TB_New.ImageIndex = 0;
			this.TB_New.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TB_New.Text = "New";
			this.TB_New.ToolTipText = "New Item";
			// 
			// TB_Separator1
			// 
			this.TB_Separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TB_Remove
			// 
			this.TB_Remove.ImageIndex = 1;
			this.TB_Remove.ToolTipText = "Remove Selected Items";
			// 
			// TB_RemoveAll
			// 
			this.TB_RemoveAll.ImageIndex = 2;
			this.TB_RemoveAll.ToolTipText = "Remove All";
			// 
			// TB_EnableAll
			// 
			this.TB_EnableAll.DropDownMenu = this.EnableGroupMenu;
			this.TB_EnableAll.ImageIndex = 3;
			this.TB_EnableAll.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TB_EnableAll.ToolTipText = "Enable All";
			// 
			// TB_DisableAll
			// 
			this.TB_DisableAll.DropDownMenu = this.DisableGroupMenu;
			this.TB_DisableAll.ImageIndex = 4;
			this.TB_DisableAll.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TB_DisableAll.ToolTipText = "Disable All";
			// 
			// TB_Separator2
			// 
			this.TB_Separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TB_GotoSource
			// 
			this.TB_GotoSource.DropDownMenu = this.GotoSourceMenu;
			this.TB_GotoSource.ImageIndex = 5;
			this.TB_GotoSource.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TB_GotoSource.ToolTipText = "Goto Location";
			// 
			// GotoSourceMenu
			// 
			this.GotoSourceMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuGotoSrcWin,
																							this.menuGotoDasmWnd,
																							this.menuGotoMemWnd});
			// 
			// menuGotoSrcWin
			// 
			this.menuGotoSrcWin.Index = 0;
			this.menuGotoSrcWin.Text = "&Source Editor";
			this.menuGotoSrcWin.Click += new System.EventHandler(this.menuGotoSrcWin_Click);
			// 
			// menuGotoDasmWnd
			// 
			this.menuGotoDasmWnd.Index = 1;
			this.menuGotoDasmWnd.Text = "&Disassembly Window";
			this.menuGotoDasmWnd.Click += new System.EventHandler(this.menuGotoDasmWnd_Click);
			// 
			// menuGotoMemWnd
			// 
			this.menuGotoMemWnd.Index = 2;
			this.menuGotoMemWnd.Text = "&Memory Window";
			this.menuGotoMemWnd.Click += new System.EventHandler(this.menuGotoMemWnd_Click);
			// 
			// TB_Properties
			// 
			this.TB_Properties.ImageIndex = 8;
			this.TB_Properties.ToolTipText = "Open Property Window";
			// 
			// TB_Separator3
			// 
			this.TB_Separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TB_Columns
			// 
			this.TB_Columns.DropDownMenu = this.ColumnMenu;
			this.TB_Columns.ImageIndex = 9;
			this.TB_Columns.Text = "Columns";
			this.TB_Columns.ToolTipText = "Hide/Show Column(s)";
			// 
			// TB_FilterGroup
			// 
			this.TB_FilterGroup.DropDownMenu = this.GroupFilterMenu;
			this.TB_FilterGroup.ImageIndex = 10;
			this.TB_FilterGroup.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TB_FilterGroup.ToolTipText = "Create/Filter Groups";
			// 
			// TB_Separator4
			// 
			this.TB_Separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TB_LoadConfiguration
			// 
			this.TB_LoadConfiguration.Enabled = false;
			this.TB_LoadConfiguration.ImageIndex = 11;
			this.TB_LoadConfiguration.ToolTipText = "Load Configuration";
			// 
			// TB_SaveConfiguration
			// 
			this.TB_SaveConfiguration.Enabled = false;
			this.TB_SaveConfiguration.ImageIndex = 12;
			this.TB_SaveConfiguration.ToolTipText = "Save Configuration";
			// 
			// PropertyEditorIcons
			// 
			this.PropertyEditorIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.PropertyEditorIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PropertyEditorIcons.ImageStream")));
			this.PropertyEditorIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// BreakpointUserCtrl
			// 
			this.Controls.Add(this.EmptyContainer);
			this.Name = "BreakpointUserCtrl";
			this.Size = new System.Drawing.Size(608, 344);
			this.Load += new System.EventHandler(this.BreakpointUserCtrl_Load);
			this.EmptyContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BreakpointList)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// First of the three Init calls. It records the module path for the XML files, casts the
		/// host and loads per-target column preferences, the update policy and the property mapping
		/// before building the columns.
		/// </summary>
		public void InitParentObject(Object Parent, string ModulePath)
		{
			this.ModulePath = ModulePath;			
			ActiveXParent	= (BREAKPOINTGUILib.BreakpointGUI) Parent;

			// The host reports connection as a number; any non-zero value means connected.
			TargetConnected = (ActiveXParent.TargetConnected() != 0);
			
			ColumnPref = new ColumnPreferences(Path.Combine(ModulePath, "ColumnPreferences.xml"),
				ActiveXParent.GetTargetType(),
				ActiveXParent.GetTargetFamilyId(),
				ActiveXParent.GetTargetSubFamilyId());
			UpdatePolicy = new PropertyUpdatePolicy(Path.Combine(ModulePath, "PropertyUpdatePolicy.xml"));

			PropertyMapper.InitMapper(Path.Combine(ModulePath, "PropertyMapping.xml"));
			// Needs ColumnPref from just above, because the column count and headers come from it.
			InitializeLayout();

			// Pages are numbered 0..n-1 and stored with short keys, matching the short page
			// numbers passed back to the host.
			short nNumPages = ActiveXParent.GetNumMemoryPage();
			for(short nPage = 0; nPage < nNumPages; nPage ++)
			{
				string pageName = ActiveXParent.GetMemoryPageName(nPage);
				MemoryPages.Add(nPage, pageName);
			}
		}
		/// <summary>
		/// Second Init call. It gets the property editor from the manager, puts Submit and Add
		/// buttons on the property window toolbar and hooks the grid's refresh button.
		/// </summary>
		public void InitPropertyManager(Object PropManager)
		{
			this.PropertyManager = (PROPERTYPAGEMANAGERLib.IPropMgr) PropManager;
			Object psObject		 = null;
			this.PropertyManager.GetPropertyEditor(ref psObject);
			this.PropertyEditor	 = (PropertyPageEditor.PropertyEditor) psObject;

			// Each button is built in its own try, so a failure creating one still lets the other
			// be added.
			try
			{
				// ActionBar
				ReplaceButtonHandler = new ToolBarButtonClickEventHandler(OnReplaceButtonClickedEvent);
				PropReplaceButton		= new ToolBarButton();
				PropReplaceButton.ToolTipText = "Submit Changes";
				SeltaRia.CcsDynamicToolbarButton ReplaceButton = new SeltaRia.CcsDynamicToolbarButton(PropReplaceButton, ToolBarButtonStyle.PushButton, new System.Drawing.Bitmap(PropertyEditorIcons.Images[0]),
					Color.Transparent, ReplaceButtonHandler);
				PropertyManager.AddDynamicButton(ReplaceButton);
			}
			catch
			{}
			
			try
			{
				AddButtonHandler = new ToolBarButtonClickEventHandler( OnAddButtonClickedEvent);
				PropAddButton		= new ToolBarButton();
				PropAddButton.ToolTipText = "Add new Item with Current Properties";
				SeltaRia.CcsDynamicToolbarButton AddButton = new SeltaRia.CcsDynamicToolbarButton(PropAddButton, ToolBarButtonStyle.PushButton, new System.Drawing.Bitmap(PropertyEditorIcons.Images[1]),
					Color.Transparent, AddButtonHandler);
				PropertyManager.AddDynamicButton(AddButton);
			}
			catch
			{}
			
			// Without an editor PropertyGrid stays null, and the code that adds property window
			// buttons checks for that.
			if (this.PropertyEditor != null)
			{
                PropertyGrid = this.PropertyEditor.CCSPropertyGridControl;
				RefreshButtonHandler = new SeltaRia.SeltaRialer.OnRefreshButtonClicked( this.PropertyGrid_RefreshButtonClicked);
				PropertyGrid.RefreshButtonClicked += RefreshButtonHandler;
				PropertyExpansion.AddGridControl(PropertyGrid);
			}
		}
		/// <summary>
		/// Third Init call; it needs ModulePath and ActiveXParent from InitParentObject.
		/// </summary>
		public void InitBreakpointServer(Object Server)
		{
			this.BreakpointManager = (CodeComposer.IBreakpointManager) Server;

			// The data provider must exist before the menus are populated, because UpdateToolbar,
			// called from them, asks it for the template count.
			m_NewDialogDataProvider = new NewDialogDataProvider(Path.Combine(ModulePath, "NewDialogLayout")
				,ActiveXParent.GetTargetType()
				,ActiveXParent.GetTargetFamilyId()
				,ActiveXParent.GetTargetSubFamilyId()
				,ActiveXParent.GetTargetRev()
				,this.BreakpointManager.NumBreakpointTypes);

			m_NewDialogDataProvider.SubmitEvent += new NewDialogDataProvider.SubmitEventHandler(m_NewDialogDataProvider_SubmitEvent);
			m_NewDialogDataProvider.QueryBooleanEvent += new NewDialogDataProvider.QueryBooleanEventHandler(m_NewDialogDataProvider_QueryBooleanEvent);
			m_NewDialogDataProvider.QueryStringEvent += new NewDialogDataProvider.QueryStringEventHandler(m_NewDialogDataProvider_QueryStringEvent);
			m_NewDialogDataProvider.QueryStringListEvent += new NewDialogDataProvider.QueryStringListEventHandler(m_NewDialogDataProvider_QueryStringListEvent);
			// Groups are filled before the rows, because UpdateBreakpointItem reads the group menu
			// to decide which rows stay visible.
			PopulateGroupContextMenu();
			PopulateEnableDisableGroupConextMenu();
			PopulateBreakpointContextMenu();
			InitBreakpointListCtrl();
		}
		#region REGION_NAME Access/General Methods
		/// <summary>
		/// Called by the host for each key. True means this control consumed the key; false lets
		/// the host handle it.
		/// </summary>
		public bool ProcessKeys(uint Key)
		{
			switch (Key) 
			{
				case 13:	// Return
				case 27:	// Escape
				case 35:	// End
				case 36:	// Home
				{ 
					return true; 
				}
				case 46:	// Delete
				{ 
					// While a cell is being edited Delete belongs to the editor, so breakpoints
					// are removed only when no edit is active.
					if (!this.BreakpointList.CurrentCell.IsEditing)
					{
						RemoveSelectedBreakpoint();
						return true; 
					}

					return false;
				}
				case 32:	// Space
				{ 
					if (!this.BreakpointList.CurrentCell.IsEditing)
					{
						ToggleSelectedBreakpoint();
						return true; 
					}
					return false;
				}
				case 37:	// Left
				case 39:	// Right
				{
					// Left and Right are swallowed unless a text edit is active without an open
					// drop-down, so they move the caret only inside the editor.
					if (!this.BreakpointList.CurrentCell.IsEditing || this.BreakpointList.CurrentCell.IsDroppedDown)
						return true;

					return false;
				}
				case 38:	// Up
				{
					if (!this.BreakpointList.CurrentCell.IsEditing)
					{
						// Holding Shift extends the selection instead of moving it.
						this.BreakpointList.CurrentCell.MoveUp(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
						this.BreakpointList.Refresh();
						return true;
					}
					else if (this.BreakpointList.CurrentCell.IsDroppedDown)
						return true;

					return false; 
				}
				case 40:	// Down
				{
					if (!this.BreakpointList.CurrentCell.IsEditing)
					{
						this.BreakpointList.CurrentCell.MoveDown(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
						this.BreakpointList.Refresh();
						return true;
					}
					else if (this.BreakpointList.CurrentCell.IsDroppedDown)
						return true;

					return false;
				}
				default:
                    return false;
            }
        }
		/// <summary>
		/// Sets the connected background from the arguments and reads the disconnected background
		/// from the host palette.
		/// </summary>
		public void SetBackgroundColor(byte Red, byte Green, byte Blue)
		{
            // set background diabled color
			CodeComposer.Application nativeApp = null; 
			nativeApp = new CodeComposer.ApplicationClass();
			uint ADDRESSBKGNDDISCONNECTED = nativeApp.GetColorFromPalette("Text Background (disconnected)");
            // The palette value holds red in the low byte, then green, then blue; for example
            // 0x00102030 gives red 0x30, green 0x20 and blue 0x10.
            this.DisconnectedColor = Color.FromArgb((byte)ADDRESSBKGNDDISCONNECTED, (byte)(ADDRESSBKGNDDISCONNECTED >> 8), (byte)(ADDRESSBKGNDDISCONNECTED >> 16));
			if (Marshal.IsComObject(nativeApp)) Marshal.ReleaseComObject(nativeApp);
			this.BackgroundColor = Color.FromArgb(Red,Green,Blue);
			SetBackgroundHelper();
		}
		public void SetForegroundColor(byte Red, byte Green, byte Blue)
		{
			this.ForegroundColor = Color.FromArgb(Red,Green,Blue);
			this.BreakpointList.TableStyle.TextColor = this.ForegroundColor;
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Maps host style bits onto FontStyle: 1 to Bold, 2 to Italic, 8 to Strikeout and 16 to
		/// Underline.
		/// </summary>
		public void SetFont(string fFamily, int fSize, int fStyle)
		{
			System.Drawing.FontStyle style = FontStyle.Regular;
			if ((fStyle & (int) FontStyle.Bold) != 0)
				style |= FontStyle.Bold;
			if ((fStyle & (int) FontStyle.Italic) != 0)
				style |= FontStyle.Italic;
			if ((fStyle & 4) != 0)
				style	= style | FontStyle.Regular;
			if ((fStyle & (int) FontStyle.Strikeout) != 0)
				style |= FontStyle.Strikeout;
			if ((fStyle & 16) != 0)
				style |= FontStyle.Underline;

			try
			{
				if (ForegroundFont != null)
					ForegroundFont.Dispose();
				
				ForegroundFont	 = new Font(fFamily, fSize, style);
                // When a family is not installed the Font constructor substitutes another, so a
                // name mismatch falls back to Courier New.
                if (ForegroundFont.FontFamily.Name != fFamily)
                {
                    ForegroundFont.Dispose();
                    ForegroundFont = new Font("Courier New", fSize, style);
                }
            }
			catch{}           

			this.BreakpointList.Font		 = ForegroundFont;
			this.BreakpointList.BaseStylesMap["Column Header"].StyleInfo.Font.Facename = ForegroundFont.Name;
			this.BreakpointList.BaseStylesMap["Column Header"].StyleInfo.Font.FontStyle = ForegroundFont.Style;
			this.BreakpointList.BaseStylesMap["Column Header"].StyleInfo.Font.Size = ForegroundFont.Size;
			// Rows are fitted to the new font, and the header row's resulting height becomes the
			// default for rows added later.
			this.BreakpointList.RowHeights.ResizeToFit(GridRangeInfo.Table());
			this.BreakpointList.DefaultRowHeight = this.BreakpointList.GetRowHeight(0);
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// If the property window shows some other object, it is refilled from this grid's current
		/// selection. If it shows nothing, nothing changes.
		/// </summary>
		public void OnWindowActivated()
		{
			if (this.PropertyManager != null)
			{
				Object BreakpointBag = null;
				try
				{
					this.PropertyManager.GetSelectedObject(ref BreakpointBag);
				}
				catch (System.Exception e)
				{
					System.Diagnostics.Trace.WriteLine("UBM: "+ e.Message);
				}

				if (BreakpointBag != null && BreakpointBag != m_ActiveProperties)
					this.UpdatePropertyWindow(false, false);
			}
		}
		public void OnWindowDeactivated()
		{
		}
		/// <summary>
		/// Refreshes everything that depends on TargetConnected: the background, the toolbar, the
		/// property window if it shows this control's bag, and the checkbox enabled state. It also
		/// rebuilds the New menu.
		/// </summary>
		public void OnTargetConnected()
		{
			this.TargetConnected = true;
			SetBackgroundHelper();				
			UpdateToolbar();
			if (this.PropertyManager != null && this.PropertyGrid != null)
			{
				Object BreakpointBag = null;
				this.PropertyManager.GetSelectedObject(ref BreakpointBag);
				if (BreakpointBag == m_ActiveProperties)
					this.UpdatePropertyWindow(false, true);
			}
			UpdateListCheckBoxes();
			PopulateBreakpointContextMenu();
		}
		public void OnTargetDisconnected()
		{	
			this.TargetConnected = false;
			SetBackgroundHelper();
			UpdateToolbar();
			if (this.PropertyManager != null && this.PropertyGrid != null)
			{
				Object BreakpointBag = null;
				this.PropertyManager.GetSelectedObject(ref BreakpointBag);
				if (BreakpointBag == m_ActiveProperties)
					this.UpdatePropertyWindow(false, true);
			}
			UpdateListCheckBoxes();
		}
		/// <summary>
		/// Single callback for every evaluation this control requests. Internal_GEL_Eval is reset
		/// before dispatching, so a request made while handling the result is not mistaken for the
		/// current one.
		/// </summary>
		public void OnExpressionEvaluated(bool Error, String Expression, Object lValue, String ErrorMsg)
		{
			System.Diagnostics.Trace.WriteLine("UBM: OnExpressionEvaluated");
			
			if (Internal_GEL_Eval == GEL_EVAL_ENUM.eProgramAddress)
			{
				Internal_GEL_Eval = GEL_EVAL_ENUM.eNone;
				UpdateBreakpointSymbolicLocation((CodeComposer.LValue) lValue, Expression, this.GEL_Eval_RowIndex, !Error);
				GEL_Eval_RowIndex = 0;
			}
			else if (Internal_GEL_Eval == GEL_EVAL_ENUM.eNewBreakpoint)
			{
				Internal_GEL_Eval = GEL_EVAL_ENUM.eNone;
				OnNewBreakpointGELEvalualted(m_NewBreakpointGelExprEvalTag, (CodeComposer.LValue)lValue, Expression, Error);
			}	
			else if (CurrentPropBuilder != null)
			{
                // Update all buttons if cached builder is consumed; a request the builder queued
                // sets it again when the result sends it out.
                BreakpointPropertyBuilder builder = CurrentPropBuilder;
                CurrentPropBuilder = null;
				builder.GELExprEvaluated(lValue as CodeComposer.LValue, Expression, Error, ErrorMsg);
                // Rebuilds the selected row's properties and the property window now that the
                // builder has its value.
                PropertyGrid_PropertyValueChanged(this, null);

                // check for fake button clicks in the build loop. 
                if (bFakeReplaceButtonClick)
                {
                    OnReplaceButtonClickedEvent(null, null);
                }
                if (bFakeAddButtonClick)
                {
                    OnAddButtonClickedEvent(null, null);
                }
			}
			if (Marshal.IsComObject(lValue)) Marshal.ReleaseComObject(lValue);
		}
		public void OnTargetRun()
		{
			this.ResetBreakpointTriggerIcon();
		}
		/// <summary>
		/// For each row, refreshes the counter and skip-count cells. When a property listed as
		/// on-halt has changed and the user has no unsaved edits, it also resets the row's builder
		/// from the breakpoint.
		/// </summary>
		public void OnTargetHalt(long PCAddr)
		{
			for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (item != null)
				{
					this.UpdateUICountertCount(item.Breakpoint);

					CodeComposer.Breakpoint breakpoint = item.Breakpoint;
					uint LogicalSkipCount, PhysicalSkipCount;
					LogicalSkipCount = breakpoint.GetLogicalSkipCount(out PhysicalSkipCount);
					if (LogicalSkipCount > 0)
						UpdateUILogicalSkipCount(item.Breakpoint, true);

					CodeComposer.BreakpointProperties properties = item.Breakpoint.Properties;
					CodeComposer.BreakpointProperties clonedProperties = item.ClonedBreakpoint.Properties;
					// A builder with user edits is left alone, so halting does not discard changes
					// that have not been submitted.
					if (!item.Builder.IsModified && IsBreakpointRequredUpdate(properties, clonedProperties))
					{
						item.Builder.ResetBreakpointProperty(this.TargetConnected, true);
						try
						{
							object SelectedObject = null;
							this.PropertyManager.GetSelectedObject(ref SelectedObject);
							if (SelectedObject != null && 
								SelectedObject == item.Properties)
							{
								// Only the row currently shown in the property window needs the
								// window refreshed.
								this.UpdatePropertyWindow(false, true);
							}
						}
						catch {}
					}
					if (Marshal.IsComObject(properties)) Marshal.ReleaseComObject(properties);
					if (Marshal.IsComObject(clonedProperties)) Marshal.ReleaseComObject(clonedProperties);
				}
			}
		}
		/// <summary>
		/// Compares, as strings, the value of each property named by the update policy in the live
		/// and the cloned properties. It stops at the first difference and returns false when the
		/// policy lists none.
		/// </summary>
		private bool IsBreakpointRequredUpdate(CodeComposer.BreakpointProperties newProperties, CodeComposer.BreakpointProperties oldProperties)
		{
			bool result = false;
			string[] OnHaltProperties = this.UpdatePolicy.GetOnHaltProperties();

			for (int i = 0; OnHaltProperties != null && i < OnHaltProperties.Length && !result; i ++)
			{
				bool hidden1 = false;
				bool hidden2 = false;
                string newValue = BreakpointHelpers.GetBreakpointPropertyValue(newProperties, OnHaltProperties[i], out hidden1, out hidden2, this.ActiveXParent);
				hidden1 = false;
				hidden2 = false;
				string oldValue = BreakpointHelpers.GetBreakpointPropertyValue(oldProperties, OnHaltProperties[i], out hidden1, out hidden2, this.ActiveXParent);

				result |= (newValue != oldValue);
			}
			return result;
		}
		public void OpenPropertyWindow()
		{
			this.UpdatePropertyWindow(true, false);
		}
		/// <summary>
		/// Appends a row for a breakpoint the manager added, then puts it in place. During a
		/// replace, the new row moves back to Modify_BP_Index. For example, replacing row 2 of 5
		/// removes it (4 rows), appends it as row 5, then MoveRange(5, 2) puts it back at row 2.
		/// </summary>
		public void OnBreakpointAdded(Object AddedBreakpoint)
		{
			CodeComposer.Breakpoint bkpt = (CodeComposer.Breakpoint) AddedBreakpoint;
			// During a batch the whole grid is rebuilt at the end, so single additions are
			// dropped.
			if (BatchUpdating)
			{
				if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
				return;
			}
			else if (bkpt.System && !this.SystemBreakpointMenuItem.Checked)
			{
				return;
			}
			
			AddBreakpointToListCtrl(bkpt);
			if (Modify_BP_InProg)
			{
				this.BreakpointList.Rows.MoveRange(this.BreakpointList.RowCount, Modify_BP_Index);
				// After keyboard navigation the current row is kept; otherwise the replaced row is
				// selected again.
				if (!Internal_SelChange)
				{
					this.BreakpointList.Selections.SelectRange(GridRangeInfo.Row(Modify_BP_Index), true);
					this.BreakpointList.CurrentCell.Activate(Modify_BP_Index, 0);
				}
				else
				{
					this.BreakpointList.CurrentCell.Activate(this.BreakpointList.CurrentCell.RowIndex, 0);
				}
				Internal_SelChange = false;
			}
			else
			{
				this.BreakpointList.BeginUpdate();
				this.BreakpointList.Selections.Clear();
				this.BreakpointList.Selections.SelectRange(GridRangeInfo.Row(this.BreakpointList.RowCount), true);

				// A breakpoint not seen before becomes the current row and is scrolled into view.
				// One with the same identifier as the last removed breakpoint is treated as
				// restored and returns to its old row.
				if (bkpt.Identifier != Removed_BP_Index)
				{
					this.BreakpointList.CurrentCell.Activate(this.BreakpointList.RowCount, 0);
					this.BreakpointList.ScrollCellInView(this.BreakpointList.RowCount, 0);
				}
				else
				{
					// Breakpoint has been restored
					this.BreakpointList.Rows.MoveRange(this.BreakpointList.RowCount, Modify_BP_Index);
					this.BreakpointList.CurrentCell.Activate(Modify_BP_Index, 0);
				}
				this.BreakpointList.EndUpdate();
				this.BreakpointList.Refresh();
			}
			UpdateToolbar();
		}
		/// <summary>
		/// Deletes the row of a removed breakpoint, recording its identifier and row in
		/// Removed_BP_Index and Modify_BP_Index so that OnBreakpointAdded can restore a re-added
		/// breakpoint to that position.
		/// </summary>
		public void OnBreakpointRemoved(Object RemovedBreakpoint)
		{
			// Editing is cancelled first, because the row being edited may be the one removed.
			this.CancelEditing();
			CodeComposer.Breakpoint bkpt = (CodeComposer.Breakpoint) RemovedBreakpoint;

			if (BatchUpdating == false)
			{
				if (bkpt.System && this.SystemBreakpointMenuItem.Checked == false)
				{
					return;
				}
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
					if (bkpt == Item.Breakpoint)
					{
						this.Removed_BP_Index = bkpt.Identifier;
						this.Modify_BP_Index = nRow;
						Item.CleanupResource();
						this.BreakpointList.Rows.RemoveRange(nRow, nRow);
					}
				}

				// Update UI
				UpdatePropertyWindow(false, false);
				UpdateToolbar();
				this.BreakpointList.Refresh();
			}
			if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
		}
		/// <summary>
		/// Marks the breakpoint's row as enabled with a fresh type icon, syncs the property window,
		/// then refreshes skip count and counter cells that enabling may change.
		/// </summary>
		public void OnBreakpointEnabled(Object EnabledBreakpoint)
		{
			CodeComposer.Breakpoint bkpt = (CodeComposer.Breakpoint) EnabledBreakpoint;

			if (BatchUpdating == false)
			{
				if (bkpt.System && this.SystemBreakpointMenuItem.Checked == false)
				{
					return;
				}
				
				this.BreakpointList.BeginUpdate();
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
					if (bkpt == Item.Breakpoint)
					{
						string IconAlt = "";
						this.BreakpointList[nRow, kEnableBreakpointCheckboxCol].CellValue = true;
						this.BreakpointList[nRow, kEnableBreakpointCheckboxCol].CellTipText = "Enable";
						this.BreakpointList[nRow, kBreakpointIconCol].ImageIndex = BreakpointIcon.GetBreakpointIconIndex(bkpt, out IconAlt);
						this.BreakpointList[nRow, kBreakpointIconCol].CellTipText = IconAlt;
						if (Modify_BP_InProg)
						{
							// Sync property window
							this.UpdatePropertyWindow(false, true);
						}
						else if (bkpt == Item.Breakpoint)
						{
							// Sync property window
							this.UpdatePropertyWindow(false, true);
						}
					}
				}
				this.BreakpointList.EndUpdate();
				this.BreakpointList.Refresh();
				
				uint physicalSkipCount = 0;
				uint logicalSkipCount = bkpt.GetLogicalSkipCount(out physicalSkipCount);
				if (logicalSkipCount > 0)
					UpdateUILogicalSkipCount(bkpt, true);

				this.UpdateUICountertCount(bkpt);

				UpdateToolbar();
			}
			if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
		}
		/// <summary>
		/// Counterpart of OnBreakpointEnabled for a disabled breakpoint.
		/// </summary>
		public void OnBreakpointDisabled(Object DisabledBreakpoint)
		{
			CodeComposer.Breakpoint bkpt = (CodeComposer.Breakpoint) DisabledBreakpoint;

			if (BatchUpdating == false)
			{
				if (bkpt.System && this.SystemBreakpointMenuItem.Checked == false)
				{
					return;
				}
				
				this.BreakpointList.BeginUpdate();
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
					if (bkpt == Item.Breakpoint)
					{
						string IconAlt			= "";
						this.BreakpointList[nRow, kEnableBreakpointCheckboxCol].CellValue	= false;
						this.BreakpointList[nRow, kEnableBreakpointCheckboxCol].CellTipText = "Disable";
						this.BreakpointList[nRow, kBreakpointIconCol].ImageIndex			= BreakpointIcon.GetBreakpointIconIndex(bkpt, out IconAlt);
						this.BreakpointList[nRow, kBreakpointIconCol].CellTipText			= IconAlt;
						if (Modify_BP_InProg)
						{
							// Sync property window
							this.UpdatePropertyWindow(false, true);
						}
						else if (bkpt == Item.Breakpoint)
						{
							// Sync property window
							this.UpdatePropertyWindow(false, true);
						}
					}
				}
				this.BreakpointList.EndUpdate();
				this.BreakpointList.Refresh();
				uint physicalSkipCount = 0;
				uint logicalSkipCount = bkpt.GetLogicalSkipCount(out physicalSkipCount);
				if (logicalSkipCount > 0)
					UpdateUILogicalSkipCount(bkpt, true);

				this.UpdateUICountertCount(bkpt);
				UpdateToolbar();
			}
			if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
		}
		/// <summary>
		/// Shows the hit icon on the breakpoint's row. Hits are ignored while a cell is being
		/// edited, so the edit is not disturbed.
		/// </summary>
		public void OnBreakpointHit(Object TriggerBkpt, bool bActionTriggered)
		{
			if (this.BreakpointList.CurrentCell.IsEditing)
				return;
			CodeComposer.Breakpoint bkpt = (CodeComposer.Breakpoint) TriggerBkpt;			
			if (BatchUpdating == false)
			{
				if (bkpt.System && this.SystemBreakpointMenuItem.Checked == false)
				{
					return;
				}
				
				this.BreakpointList.BeginUpdate();
                UpdateToolbar();
				CodeComposer.BreakpointActionParameter Paramter = null;
				CodeComposer.BreakpointActionListener Action = bkpt.GetLogicalAction(out Paramter);
				
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
					if (Item.Breakpoint == bkpt)
					{
						string IconAlt		= "";
						this.BreakpointList[nRow, kBreakpointTriggeredIconCol].ImageIndex = BreakpointIcon.GetHitIconIndex(true, bActionTriggered, out IconAlt);
						this.BreakpointList[nRow, kBreakpointTriggeredIconCol].CellTipText = IconAlt;
						// Unless the breakpoint's action is Halt Target and it was triggered, the
						// icon reverts when the row's timer expires. A halting hit keeps its icon
						// until OnTargetRun resets all icons.
						if (Action.Description != "Halt Target" || bActionTriggered == false )
						{
                            Item.TimerID = TriggerTimer.SetTimer();
						}
						else
						{
							Item.TriggeredHaltAction = true;
							Item.TimerID  = 0;
						}
						this.BreakpointList.Refresh();
						break;
					}
				}

				uint physicalSkipCount = 0;
				uint logicalSkipCount = bkpt.GetLogicalSkipCount(out physicalSkipCount);
				if (logicalSkipCount > 0)
					UpdateUILogicalSkipCount(bkpt, false);

                UpdateUICountertCount(bkpt);
				if (Marshal.IsComObject(Paramter)) Marshal.ReleaseComObject(Paramter);
				if (Marshal.IsComObject(Action)) Marshal.ReleaseComObject(Action);
				this.BreakpointList.EndUpdate();
				this.BreakpointList.Refresh();
			}
			if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
		}
		/// <summary>
		/// A new group can change rows' group cells, so all rows are rebuilt before the group is
		/// added to the filter and enable/disable menus.
		/// </summary>
		public void OnGroupCreated(string GroupName)
		{
			if (BatchUpdating == true)
				return;

			UpdateGroupInListControl();
			InsertGroupContextMenu(GroupName);
			InsertGroupToEnableDisableContextMenu(GroupName);
		}
		public void OnGroupDeleted(string GroupName)
		{
			if (BatchUpdating == true)
				return;

			UpdateGroupInListControl();
			RemoveGroupContextMenu(GroupName);
			RemoveGroupToEnableDisableContextMenu(GroupName);
			
			object SelectedObject = null;
			this.PropertyManager.GetSelectedObject(ref SelectedObject);
			// The property window is refreshed only while it shows this control's bag, because the
			// deleted group may appear in it.
			if (SelectedObject != null && SelectedObject.Equals(m_ActiveProperties))
				UpdatePropertyWindow(false, true);
		}
		public void OnActionListenerAdded(object Listener)
		{
			CodeComposer.BreakpointActionListener action = (CodeComposer.BreakpointActionListener) Listener;
			if (Marshal.IsComObject(action)) Marshal.ReleaseComObject(action);
		}
		public void OnActionListenerRemoved(object Listener)
		{
			CodeComposer.BreakpointActionListener action = (CodeComposer.BreakpointActionListener) Listener;
			if (Marshal.IsComObject(action)) Marshal.ReleaseComObject(action);
		}
		public void OnBatchUpdateStarted()
		{
			this.BatchUpdating = true;
		}
		/// <summary>
		/// Rebuilds the whole grid after a batch of manager changes, since the per-breakpoint
		/// callbacks were skipped during the batch.
		/// </summary>
		public void OnBatchUpdateFinished()
		{
			// Keep selection of Breakpoint property window
			this.BreakpointList.BeginUpdate();
			// Saved because PopulateGroupContextMenu recreates the system item unchecked.
			bool PrevSysBkptrChecked = this.SystemBreakpointMenuItem.Checked;
			for (int nRow = this.BreakpointList.RowCount; nRow > 0; nRow --)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (item != null)
					item.CleanupResource();
			}
			// Every item's resources are freed before the rows are deleted, because the rows are
			// rebuilt with new items.
			this.BreakpointList.Rows.RemoveRange(1, this.BreakpointList.RowCount);
			// re-init all
			PopulateGroupContextMenu();
			PopulateEnableDisableGroupConextMenu();
			PopulateBreakpointContextMenu();
			InitBreakpointListCtrl();
			
			this.SystemBreakpointMenuItem.Checked = PrevSysBkptrChecked; 
			if (this.SystemBreakpointMenuItem.Checked == true)
				this.InitSystemBreakpoint();
			
			// END all
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();

			object SelectedObject = null;
			this.PropertyManager.GetSelectedObject(ref SelectedObject);
			if (SelectedObject != null && SelectedObject.Equals(m_ActiveProperties))
			{
				// After a rebuild the old selection is gone, so row 1 is selected to keep the
				// property window showing a breakpoint.
				if (this.BreakpointList.RowCount >= 1)
				{
					this.BreakpointList.Selections.Clear();
					this.BreakpointList.Selections.SelectRange(GridRangeInfo.Row(1), true);
					this.BreakpointList.CurrentCell.MoveTo(1, 0);
				}

				UpdatePropertyWindow(false, true);
			}

			// Cleared only after the rebuild, so callbacks raised during it are still skipped.
			BatchUpdating = false;
		}
		/// <summary>
		/// Setting CancelEdit before cancelling makes BreakpointList_CurrentCellEditingComplete
		/// restore the old text rather than apply the edit.
		/// </summary>
		public void CancelEditing()
		{
			this.CancelEdit = true;
			GridCurrentCell CurrCell = this.BreakpointList.CurrentCell;
			if(CurrCell.IsEditing)
			{
				// The drop-down closes with Canceled, so BreakpointList_CurrentCellCloseDropDown
				// does nothing, and the cell is left for column 0.
				CurrCell.CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType.Canceled);
				CurrCell.CancelEdit();
				CurrCell.MoveTo(CurrCell.RowIndex, 0);
			}
		}
		public bool CanCopy()
		{
			return this.BreakpointList.Model.CutPaste.CanCopy();
		}
		public void CopyToClipboard()
		{
			this.BreakpointList.Model.CutPaste.Copy();
		}
		/// <summary>
		/// The host builds its own context menu by index 0..count-1 and uses the three methods
		/// below for each entry's text, state and action.
		/// </summary>
		public uint GetContextMenuCount()
		{
			return (uint) ContextMenuEnum.eNumMenus;
		}
		public string GetContextMenuName(uint nIndex)
		{
			// Indexes with no text here (separators and reserved entries) return an empty name.
			string menuName = "";
			switch (nIndex)
			{
				case (int)ContextMenuEnum.ePropertyWindow:		menuName = "Property Window...";	break;
				case (int)ContextMenuEnum.eNewWindow:			menuName = "New Item...";			break;
				case (int)ContextMenuEnum.eRemoveSelected:		menuName = "Remove Selected Items";	break;	
				case (int)ContextMenuEnum.eEnableSelected:		menuName = "Enable Selected Items";	break;
				case (int)ContextMenuEnum.eDisableSelected:		menuName = "Disable Selected Items";break;
				case (int)ContextMenuEnum.eRemoveAll:	menuName = "Remove All";			break;
				case (int)ContextMenuEnum.eEnableAll:	menuName = "Enable All";			break;
				case (int)ContextMenuEnum.eDisableAll:	menuName = "Disable All";			break;
				case (int)ContextMenuEnum.eResetCounter:	menuName = "Reset Counter";			break;
				case (int)ContextMenuEnum.eGotoSrcWnd:			menuName = "Open Source Window";	break;
				case (int)ContextMenuEnum.eGotoDasmWnd:			menuName = "Open Disassembly Window";break;
				case (int)ContextMenuEnum.eGotoMemWnd:			menuName = "Open Memory Window";	break;
			}
			return menuName;
		}
		/// <summary>
		/// Each entry mirrors the matching toolbar button's state, so the host menu and toolbar
		/// agree. Anything not enabled below falls through to kMF_DISABLED.
		/// </summary>
		public uint GetContextMenuFlag(uint nIndex)
		{
			switch(nIndex)
			{
				case (int)ContextMenuEnum.ePropertyWindow:		return kMF_ENABLED;
				case (int)ContextMenuEnum.eSeparator:			return kMF_SEPARATOR;
				case (int)ContextMenuEnum.eNewWindow:			return kMF_ENABLED;
				case (int)ContextMenuEnum.eRemoveSelected:		if (TB_Remove.Enabled)				return kMF_ENABLED;	break;	
				// Enabling or disabling a selection needs a connected target and no system
				// breakpoint among the selected rows.
				case (int)ContextMenuEnum.eEnableSelected:		if (this.BreakpointList.Selections.Count > 0 &&
																	this.TargetConnected &&
																	!HasHiddenBreakpointHelper(this.BreakpointList.Selections.GetSelectedRows(true, false)))
																												return kMF_ENABLED;	break;
				case (int)ContextMenuEnum.eDisableSelected:		if (this.BreakpointList.Selections.Count > 0 &&
																	this.TargetConnected &&
																	!HasHiddenBreakpointHelper(this.BreakpointList.Selections.GetSelectedRows(true, false)))			
																												return kMF_ENABLED;	break;
				case (int)ContextMenuEnum.eRemoveAll:	if (TB_RemoveAll.Enabled)			return kMF_ENABLED;	break;
				case (int)ContextMenuEnum.eEnableAll:	if (TB_EnableAll.Enabled)			return kMF_ENABLED; break;
				case (int)ContextMenuEnum.eDisableAll:	if (TB_DisableAll.Enabled)			return kMF_ENABLED; break;
				case (int)ContextMenuEnum.eReserved:			return kMF_SEPARATOR;
				case (int)ContextMenuEnum.eResetCounter:
				{
                    // Reset Counter needs exactly one selected range that is a counter breakpoint,
                    // and the counter column must be among the configured columns.
                    if (this.BreakpointList.Selections.Count == 1)
					{
						int nRow			= this.BreakpointList.Selections.GetSelectedRows(true, true)[0].Top;
						BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
						if (item != null && BreakpointHelpers.Is55xCounter(item.Breakpoint) && this.GetColumnIndex(PropertyMapper.GetCounterCurrentCountProperty()) != -1)
						{	
							return kMF_ENABLED;
						}
					}
					break;	
				}
				case (int)ContextMenuEnum.eGotoStartupSeparator:return kMF_SEPARATOR;
				case (int)ContextMenuEnum.eGotoSrcWnd:			if (TB_GotoSource.Enabled && menuGotoSrcWin.Enabled)											
																												return kMF_ENABLED;	break;
				case (int)ContextMenuEnum.eGotoDasmWnd:			if (TB_GotoSource.Enabled && menuGotoDasmWnd.Enabled)											
																												return kMF_ENABLED;	break;
				case (int)ContextMenuEnum.eGotoMemWnd:			if (TB_GotoSource.Enabled && menuGotoMemWnd.Enabled)											
																												return kMF_ENABLED;	break;
			}
			
			return kMF_DISABLED;
		}
		/// <summary>
		/// Most entries reuse the toolbar handler with the matching button, so both paths share one
		/// implementation.
		/// </summary>
		public void ExecuteContextMenu(uint nIndex)
		{
			switch(nIndex)
			{
				case (int)ContextMenuEnum.ePropertyWindow:		OpenPropertyWindow();				break;
				case (int)ContextMenuEnum.eNewWindow:
					Toolbar_ButtonClick(this, new ToolBarButtonClickEventArgs(TB_New));
					break;
				case (int)ContextMenuEnum.eRemoveSelected:		
					Toolbar_ButtonClick(this, new ToolBarButtonClickEventArgs(TB_Remove));
					break;	
				case (int)ContextMenuEnum.eEnableSelected:		
					this.EnableBreakpointHelper(this.BreakpointList.Selections.GetSelectedRows(true, false), true);		
					break;
				case (int)ContextMenuEnum.eDisableSelected:		
					this.EnableBreakpointHelper(this.BreakpointList.Selections.GetSelectedRows(true, false), false);	
					break;
				case (int)ContextMenuEnum.eRemoveAll:	
					Toolbar_ButtonClick(this, new ToolBarButtonClickEventArgs(TB_RemoveAll));
					break;
				case (int)ContextMenuEnum.eEnableAll:	
					Toolbar_ButtonClick(this, new ToolBarButtonClickEventArgs(TB_EnableAll));
					break;
				case (int)ContextMenuEnum.eDisableAll:	
					Toolbar_ButtonClick(this, new ToolBarButtonClickEventArgs(TB_DisableAll));
					break;
				case (int)ContextMenuEnum.eResetCounter:
				{
					if (this.BreakpointList.Selections.Count == 1)
					{
                        int nRow = this.BreakpointList.Selections.GetSelectedRows(true, true)[0].Top;
                        // Resetting writes "0" into the counter column as if the user had typed
                        // it, so the usual replace path applies.
                        this.ModifyBreakpointValue(nRow, this.GetColumnIndex(PropertyMapper.GetCounterCurrentCountProperty()), "0");
					}
					break;	
				}
				case (int)ContextMenuEnum.eGotoSrcWnd:			menuGotoSrcWin_Click(this, new System.EventArgs()); break;
				case (int)ContextMenuEnum.eGotoDasmWnd:			menuGotoDasmWnd_Click(this, new System.EventArgs()); break;
				case (int)ContextMenuEnum.eGotoMemWnd:			menuGotoMemWnd_Click(this, new System.EventArgs()); break;
			}
		}

        // Programatically selects item in new breakpoint dialog & creates a new breakpoint
        public void NewBreakpointRequestGELEvaluate(string tag, string expression)
        {
			Trace.Assert( this.ActiveXParent != null );

            if (this.ActiveXParent != null)
            {
                // The tag matches the asynchronous result, delivered through OnExpressionEvaluated
                // as eNewBreakpoint, to the submitted property it belongs to.
                m_NewBreakpointGelExprEvalTag = tag;
                this.Internal_GEL_Eval = GEL_EVAL_ENUM.eNewBreakpoint;
                ActiveXParent.EvaluateLocation(expression);
            }
        }

        public delegate void NewBreakpointRequestGELEvaluateDelegate(string Expression);
        #endregion

		#region REGION_NAME Breakpoint Content Update Methods
		/// <summary>
		/// True if any row in the given ranges holds a system breakpoint.
		/// </summary>
		private bool HasHiddenBreakpointHelper(GridRangeInfoList rangeList)
		{
			for (int i = 0; i < rangeList.Count; i ++)
			{
				for (int j = rangeList[i].Top; j <= rangeList[i].Bottom; j ++)	
				{
					BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[j,0].Tag;
					if (item != null && item.Breakpoint.System)
						return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Enables or disables each non-system breakpoint in the ranges. A failure for one
		/// breakpoint is ignored so the rest are still processed, and rows update through the
		/// manager's callbacks.
		/// </summary>
		private void EnableBreakpointHelper(GridRangeInfoList rangeList, bool enable)
		{
			for (int i = 0; i < rangeList.Count; i ++)
			{
				for (int j = rangeList[i].Top; j <= rangeList[i].Bottom; j ++)	
				{
					BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[j,0].Tag;
					if (item != null && item.Breakpoint.System == false)
					{
						try
						{
							if (enable)
								BreakpointManager.Enable(item.Breakpoint);
							else
								BreakpointManager.Disable(item.Breakpoint);
						}
						catch{}
					}
				}
			}
		}
		
		/// <summary>
		/// Deferred repaint: many calls within the timer interval lead to one invalidation of grid
		/// and toolbar.
		/// </summary>
		private void RefreshUI()
		{
			this.RefreshTimer.Start();
		}

		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			this.RefreshTimer.Stop();
			this.BreakpointList.Invalidate(true);
			this.Toolbar.Invalidate(true);
		}
		
		#endregion
		
		#region REGION_NAME UI Methods
		/// <summary>
		/// Sizes the grid to the fixed columns plus the configured ones, then sets each configured
		/// column's hidden state, header, tooltip and width, and adds a checked column menu item
		/// for each visible column. For 2 configured columns, ColCount becomes 5 and ColumnConfMap
		/// holds four nulls, then the two nodes.
		/// </summary>
		private void InitializeLayout()
		{
			// Init column
			int ColCount = ColumnPref.GetColumnCount();
			this.BreakpointList.ColCount = ColCount + kFrozenColCount;
			for (int i = 0; i <= kFrozenColCount; i++)
				ColumnConfMap.Add(null);
			// Init from configureation
			for (int i = 0; i < ColCount; i++)
			{
				// get info
				XmlNode column = ColumnPref.GetColumnPreferenceNode(i);
				string columnName = ColumnPref.GetColumnName(column);
				if (columnName != null)
				{
					string description = ColumnPref.GetColumnDescription(column);
					int Width = ColumnPref.GetColumnWidth(column);
					bool hidden = ColumnPref.IsColumnHidden(column);

					// Hiding is allowed only while InternalHidding is set;
					// BreakpointList_ColsHiding cancels it otherwise.
					this.InternalHidding = true;
					this.BreakpointList.Cols.Hidden[kFrozenColCount + i + 1] = hidden;
					this.InternalHidding = false;
					this.BreakpointList[0, kFrozenColCount + i + 1].Text = columnName;
					this.BreakpointList[0, kFrozenColCount + i + 1].CellTipText = description;
					this.BreakpointList.SetColWidth(kFrozenColCount + i + 1, kFrozenColCount + i + 1, Width);
					this.ColumnConfMap.Add(column);
					// Column menu items carry the header text, which ColumnContextMenu_OnClick
					// uses to find the column again.
					MenuItem menu = this.ColumnMenu.MenuItems.Add(columnName, new System.EventHandler(this.ColumnContextMenu_OnClick));
					menu.Checked = !hidden;
				}
			}
		}
		/// <summary>
		/// Ends any edit without saving it and moves to column 0, so menu actions do not run with
		/// an open editor.
		/// </summary>
		private void DeactiveCurrentCell()
		{
			if( this.BreakpointList.CurrentCell.IsEditing )
			{
				this.BreakpointList.CurrentCell.Deactivate(false);
				this.BreakpointList.CurrentCell.MoveTo( this.BreakpointList.CurrentCell.RowIndex, 0);
			}
		}
		/// <summary>
		/// Checkboxes can be clicked only while connected, and never for system breakpoints.
		/// </summary>
		private void UpdateListCheckBoxes()
		{
			for (int i = 1; i <= this.BreakpointList.RowCount; i++)
			{
				BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[i, 0].Tag;
				if (Item != null)
					this.BreakpointList[i, kEnableBreakpointCheckboxCol].Enabled = this.TargetConnected && (Item.Breakpoint.System == false);
				else
					this.BreakpointList[i, kEnableBreakpointCheckboxCol].Enabled = this.TargetConnected;
			}
		}
		/// <summary>
		/// Rebuilds every row from its breakpoint, for example after a group change. The
		/// initialization flag keeps rows of hidden groups from being hidden again or reported.
		/// </summary>
		private void UpdateGroupInListControl()
		{
			BreakpointInitilzation = true;
			int GroupColumn = this.GetGroupColumn();
			for (int nRow = 0; nRow <= this.BreakpointList.RowCount; nRow++)
			{
				BreakpointPropertyItem Item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (Item != null)
					UpdateBreakpointItem(Item.Breakpoint, nRow);
			}
			BreakpointInitilzation = false;
		}
		/// <summary>
		/// Fills one row from a breakpoint: the checkbox, the type and hit icons, each configured
		/// column's text and cell type, and a new BreakpointPropertyItem in column 0's Tag. It then
		/// hides the row when its group is filtered out.
		/// </summary>
		private void UpdateBreakpointItem(CodeComposer.Breakpoint Breakpoint, int nListIndex)
		{
			Trace.Assert(Marshal.IsComObject(Breakpoint));
			CodeComposer.BreakpointProperties Properties = Breakpoint.Properties;
			bool hidden = false;

			Syncfusion.Windows.Forms.Grid.GridData Data = this.BreakpointList.Data;
			Syncfusion.Windows.Forms.Grid.GridStyleInfo m_checkBox = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			m_checkBox.CellValue = Breakpoint.enabled;
			m_checkBox.Enabled = (!Breakpoint.System && this.TargetConnected);
			m_checkBox.CellTipText = Breakpoint.enabled.ToString(); 
			// The style objects are written straight into the grid data store rather than through
			// cell indexers.
			Data[nListIndex, kEnableBreakpointCheckboxCol] = m_checkBox.Store;
			
			string BreakpointIconAlt = "";
			string TriggeredIconAlt = "";
			Syncfusion.Windows.Forms.Grid.GridStyleInfo m_BreakpointIconStyle = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			m_BreakpointIconStyle.ImageIndex = BreakpointIcon.GetBreakpointIconIndex(Breakpoint, out BreakpointIconAlt);
			m_BreakpointIconStyle.CellTipText = BreakpointIconAlt;
			Data[nListIndex, kBreakpointIconCol] = m_BreakpointIconStyle.Store;
			
			Syncfusion.Windows.Forms.Grid.GridStyleInfo m_TriggeredIconStyle = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			m_TriggeredIconStyle.ImageIndex = BreakpointIcon.GetHitIconIndex(false, false, out TriggeredIconAlt);
			m_TriggeredIconStyle.CellTipText = TriggeredIconAlt;
			Data[nListIndex, kBreakpointTriggeredIconCol] = m_TriggeredIconStyle.Store;

			for (int nCol = 0; nCol < ColumnConfMap.Count; nCol ++)
			{
                if (ColumnConfMap[nCol] != null)
				{
					Syncfusion.Windows.Forms.Grid.GridStyleInfo Column = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
					XmlNode Node = (XmlNode) ColumnConfMap[nCol];
					string[] Properties2Set = ColumnPref.GetColumnProperty(Node);

					string[] InfoProperties = ColumnPref.GetInfoProperties(Node);
					bool IsDescriptionColumn = ColumnPref.IsDescriptionColumn(Node);
					// A description column joins every known value of its properties and is
					// read-only. For example, values "a" and "b" with one unknown value give "a,
					// b".
					if (IsDescriptionColumn)
					{
						string Description = "";
						for (int i = 0; i < Properties2Set.Length; i ++)
						{
							bool hidden3 = false;
							string PropValue = BreakpointHelpers.GetBreakpointPropertyValue(Properties, Properties2Set[i], out hidden3, out hidden, this.ActiveXParent);
                            if (PropValue != BreakpointHelpers.kUnknownProperty )
								Description += ", "+ PropValue;
						}
						Description							= Description.TrimStart(' ', ',');
						Column.Text							= Description;
						Column.ReadOnly						= true;
						Column.TextColor					= Color.DarkGray;
					}
					else
					{
						PROPERTY_ENUM nProp	= PROPERTY_ENUM.eLabel;
						StringCollection ChoiceList = null;
						// Other columns show the first listed property whose value is known, and
						// its type picks the cell type.
						for (int i = 0; i < Properties2Set.Length; i ++ )
						{
							bool hidden1		= false;
							Column.Text			= BreakpointHelpers.GetBreakpointPropertyValue(Properties, Properties2Set[i], out hidden1, out hidden, this.ActiveXParent);
							nProp				= GetBreakpointPropertyType(Properties, Properties2Set[i], out ChoiceList);
							if (Column.Text != BreakpointHelpers.kUnknownProperty )
								break;
						}

						switch (nProp) 
						{
							case PROPERTY_ENUM.eBoolean:
								Column.CheckBoxOptions.CheckedValue = "True";
								Column.CheckBoxOptions.FlatLook = true;
								Column.CheckBoxOptions.IndetermValue = "False";
								Column.CheckBoxOptions.UncheckedValue = "False";
								Column.CellType = "CheckBox";
								Column.CellValueType = typeof(System.Boolean);
								if (Column.Text == Boolean.TrueString)
									Column.CellValue = true;
								else
									Column.CellValue = false;
								break;
							case PROPERTY_ENUM.eText:
							case PROPERTY_ENUM.eLocation:
								Column.CellType = "TextBox";
								break;
							case PROPERTY_ENUM.eList:
								Column.CellType = "ComboBox";
								Column.ExclusiveChoiceList  = true;
								Column.ChoiceList			= ChoiceList;
								Column.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.ShowCurrentCell;
								break;
							default:
								Column.CellType				= "Static";
								break;
						}
						// Properties the helper reports as hidden, and all system breakpoints, get
						// disabled gray cells.
						Column.Enabled						= (Breakpoint.System == false) && (hidden == false);
						Column.TextColor					= (Breakpoint.System == false) && (hidden == false) ? 
															  SystemColors.WindowText : Color.DarkGray;
						string InfoString					= "";
						for (int i = 0; i < InfoProperties.Length; i ++)
						{
							bool hidden2 = false;
							string PropValue = BreakpointHelpers.GetBreakpointPropertyValue(Properties, InfoProperties[i], out hidden2, out hidden, this.ActiveXParent);
							if (PropValue != BreakpointHelpers.kUnknownProperty)
								InfoString += ", "+ PropValue;
						}
						InfoString							= InfoString.TrimStart(' ', ',');
						InfoString							= InfoString.Trim();
						// Info values follow the main text in parentheses; for example, text
						// "main" with info values "x" and "y" becomes "main (x, y)".
						// BreakpointList_CurrentCellStartEditing removes that suffix again before
						// editing.
						if (InfoString.Length > 0)
						{
							InfoString						= "("+ InfoString +")";
							Column.Text						= Column.Text +" "+ InfoString;
						}
					}
					Column.CellTipText						= Column.Text;
					Data[nListIndex, nCol]					= Column.Store;
				}
			}
			
			uint Page				= 0;
			uint Address			= 0;
			uint SIField			= 0;
			string Filename			= null;
			string Symbol			= null;
			bool UseAddress			= false;
			bool UseLValue			= false;
			bool UseLinearSource	= false;
			
			BreakpointHelpers.GetLocationPropertyValues(Properties, ref Address, ref Page, ref Symbol, ref Filename, ref SIField, ref UseAddress, ref UseLValue, ref UseLinearSource);
			this.ActiveXParent.GetAddrSizeInBits((short) Page);
			// Each rebuild of the row gets a new builder from the current breakpoint, wired to
			// this control's handlers for address size, errors, GEL requests and property changes.
			BreakpointPropertyBuilder builder	= new BreakpointPropertyBuilder(ref BreakpointManager, Breakpoint);
			builder.MemoryPages		= this.MemoryPages;
			builder.AddressSizeEvent +=new BreakpointPropertyBuilder.AddressSizeEventHandler(builder_AddressSizeEvent);
			builder.ErrorEvent		+=new BreakpointPropertyBuilder.ErrorEventHandler(builder_ErrorEvent);
			builder.GELEvent		+=new BreakpointPropertyBuilder.GELEventHandler(builder_LocationEvent);
			builder.PropertyChangedEvent	+=new BreakpointPropertyBuilder.PropertyChangedEventHandler(builder_PropertyChangedEvent);
			
			BreakpointPropertyItem item			= new BreakpointPropertyItem(builder);
			item.SourceLocation					= new BreakpointPropertyItem.SourceLocationType(Filename, SIField, UseLinearSource);
			item.SymbolicLocation				= new BreakpointPropertyItem.SymbolicLocationType(Symbol, Page, UseLValue);
			item.AddressLocation				= new BreakpointPropertyItem.AddressLocationType(Address, Page, UseAddress);
			this.BreakpointList[nListIndex, 0].Tag		= item;
			// get breakpoint visibility
			bool Visible						= false;
			bool hidden4						= false;
			string GroupName					= BreakpointHelpers.GetBreakpointPropertyValue(Properties, PropertyMapper.GetGroupProperty(), out hidden4, out hidden, this.ActiveXParent);
			// A row is visible only when its group has a checked filter item. A system breakpoint
			// also needs the system item checked; a group missing from the menu leaves the row
			// invisible.
			for (int j = 0; j < this.GroupFilterMenu.MenuItems.Count; j ++)
			{
				if (this.GroupFilterMenu.MenuItems[j].Text == GroupName && this.GroupFilterMenu.MenuItems[j].Checked == true)
				{
					if (Breakpoint.System == true && this.SystemBreakpointMenuItem.Checked == true)
					{
						Visible							= true;
						break;
					}
					else if (Breakpoint.System == true)
					{
						break;
					}
					else
					{
						Visible							= true;
						break;
					}
				}
			}
			// A breakpoint added at run time into a filtered group is hidden and the user is told,
			// whereas during initialization it stays visible.
			if (Visible == false && !this.BreakpointInitilzation)
			{
				this.BreakpointList.Rows.Hidden[nListIndex] = true;
				this.ActiveXParent.OutputMsg("Your breakpoint has been added, but is hidden in your current view.", ErrorMessages.kErrorPrompt);
				this.RefreshUI();
			}
			if (Marshal.IsComObject(Properties)) Marshal.ReleaseComObject(Properties);
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Grows the grid by one row, fills it and makes it current.
		/// </summary>
		private void AddBreakpointToListCtrl(CodeComposer.Breakpoint Breakpoint)
		{
			this.BreakpointList.RowCount		+= 1;
			int nListIndex						= this.BreakpointList.RowCount;
			this.UpdateBreakpointItem(Breakpoint, nListIndex);
			this.BreakpointList.CurrentCell.MoveTo(nListIndex, 0);
		}
		private void InitBreakpointListCtrl()
		{
			BreakpointInitilzation = true;
			this.InitVisibleBreakpoint();
			BreakpointInitilzation = false;
		}
		/// <summary>
		/// Adds a row for each user breakpoint, ignoring any failure from the manager. The
		/// checkbox, icon and other cells are filled by UpdateBreakpointItem.
		/// </summary>
		private void InitVisibleBreakpoint()
		{
			this.BreakpointList.BeginUpdate();

			try 
			{
				CodeComposer.Breakpoints Breakpoints = this.BreakpointManager.GetUserBreakpoints(CodeComposer.BreakpointState.bsALL);
				int nNumBreakpoints = Breakpoints.Count;
				for (int i = 0; i < nNumBreakpoints; i ++ )
				{
					CodeComposer.Breakpoint TempBreakpoint = Breakpoints.Item(i);
					this.AddBreakpointToListCtrl(TempBreakpoint);
				}
				if (Marshal.IsComObject(Breakpoints)) Marshal.ReleaseComObject(Breakpoints);				
			}
			catch {}
			UpdateToolbar();
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Adds rows for the system breakpoints only; user breakpoints are already listed.
		/// </summary>
		private void InitSystemBreakpoint()
		{
			this.BreakpointList.BeginUpdate();
			
			try 
			{				
				CodeComposer.Breakpoints Breakpoints = this.BreakpointManager.GetBreakpoints(CodeComposer.BreakpointState.bsALL);
				int nNumBreakpoints = Breakpoints.Count;
				for (int i = 0; i < nNumBreakpoints; i ++ )
				{
					CodeComposer.Breakpoint TempBreakpoint = Breakpoints.Item(i);
					if (TempBreakpoint.System == true)
					{
						AddBreakpointToListCtrl(TempBreakpoint);
					}
				}
				if (Marshal.IsComObject(Breakpoints)) Marshal.ReleaseComObject(Breakpoints);				
			}
			catch {}
			UpdateToolbar();
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Removes the system breakpoints' rows. Row numbers are collected first and removed from
		/// the highest down, so each removal leaves the smaller numbers still to be removed
		/// unchanged.
		/// </summary>
		private void RemoveSystemBreakpoint()
		{
			this.BreakpointList.BeginUpdate();
			System.Collections.ArrayList RemovedRow		= new System.Collections.ArrayList();
			for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem)this.BreakpointList[nRow, 0].Tag;
				if (item.Breakpoint.System)
				{
					item.CleanupResource();
					// Remove
					RemovedRow.Add(nRow);
				}
			}
			for (int i = RemovedRow.Count - 1; i >= 0; i--)
			{
				this.BreakpointList.Rows.RemoveRange((int) RemovedRow[i], (int) RemovedRow[i]);
			}
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Shows a breakpoint in the property window only when exactly one visible row is selected;
		/// any other selection passes null, which empties the window. ShowWindow also opens the
		/// editor, and ReleaseCloneBreakpoint is passed on to the item's reset.
		/// </summary>
		private void UpdatePropertyWindow(bool ShowWindow, bool ReleaseCloneBreakpoint)
		{
            Syncfusion.Windows.Forms.Grid.GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			int iCount					= 0;
			int iRow					= 0;
			
			Syncfusion.Windows.Forms.Grid.GridRangeInfoList ranges	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			for (int j = 0; j < ranges.Count; j ++)
			{
				for (iRow = ranges[j].Top; iRow <= ranges[j].Bottom; iRow ++)
				{
					iCount			+= 1;
				}
			}
			iRow				-= 1;
			
			SeltaRia.CcsPropertyBag activeProperties = null;			
			if (rangeList.Count == 1 && rangeList[0].Top == rangeList[0].Bottom 
                 && !this.BreakpointList.Rows.Hidden[rangeList[0].Top])
			{
				activeProperties	=  ((BreakpointPropertyItem) this.BreakpointList[rangeList[0].Top, 0].Tag).Properties;
			}
			
			if (PropertyManager != null)
			{
				if (ShowWindow)
					PropertyManager.OpenPropertyEditor();
				
				PropertyPageEditor.CcsPropertyGridConfig tempConfig = new PropertyPageEditor.CcsPropertyGridConfig();
				tempConfig.HelpIconVisible		= false;
				tempConfig.SubmitButtonVisible	= false;
				tempConfig.Title = "Breakpoints";
				
				if (activeProperties != null)
				{				
					BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[rangeList[0].Top, 0].Tag;
					item.ResetBreakpointProperty(TargetConnected, ReleaseCloneBreakpoint);

					// A builder holding unsubmitted changes is flagged with a starred, italic
					// title.
					if (item.Builder.IsModified)
					{
						tempConfig.Title			+= "*";
						tempConfig.TitleItalic		= true;
					}
					// Submit and Add are offered only for user breakpoints, and are enabled only
					// while the target is connected.
					if (PropertyGrid != null && item.Breakpoint.System == false)
					{
                        this.PropReplaceButton.Enabled  = this.TargetConnected;
                        this.PropAddButton.Enabled = this.TargetConnected;
                        tempConfig.AddToolbarButton(this.PropReplaceButton);
                        tempConfig.AddToolbarButton(this.PropAddButton);
					}
                }
				PropertyManager.SetSelectedObjectAndButtons(activeProperties, tempConfig);
				// Recorded so later handlers can tell whether the window still shows this
				// control's bag.
				this.m_ActiveProperties = activeProperties;
				// Expand all expandable properties in the property grid and fake cache expaned node for further refresh use.
				PropertyExpansion.UpdatePropertyExpansion(PropertyGrid);
			}
		}
		private void SetBackgroundHelper()
		{
			if (!TargetConnected)
				this.BreakpointList.BackColor = DisconnectedColor;
			else
				this.BreakpointList.BackColor = this.BackgroundColor;
			this.BreakpointList.Refresh();
		}		
		#endregion

		#region REGION_NAME UI Context/Control Methods
		/// <summary>
		/// Starts with an empty grid and the buttons that need breakpoints disabled; UpdateToolbar
		/// re-enables them when there is something to act on.
		/// </summary>
		private void BreakpointUserCtrl_Load(object sender, System.EventArgs e)
		{
			this.BreakpointList.RowCount		= 0;
			this.TB_Remove.Enabled				= false;
			this.TB_RemoveAll.Enabled			= false;
			this.TB_EnableAll.Enabled			= false;
			this.TB_DisableAll.Enabled			= false;
			this.TB_FilterGroup.Enabled			= false;
			this.TB_LoadConfiguration.Enabled	= true;
			this.TB_SaveConfiguration.Enabled	= true;
			this.BreakpointList.ColCount		= kFrozenColCount;
			this.BreakpointList[0, kEnableBreakpointCheckboxCol].Text			= kEnabled;
			this.BreakpointList[0, kBreakpointTriggeredIconCol].Text			= kTriggeredIcon;
			this.BreakpointList[0, kBreakpointIconCol].Text			= kBreakpointIcon;
			this.BreakpointList[0, kEnableBreakpointCheckboxCol].CellTipText	= "Enable\\Disable";
			this.BreakpointList[0, kBreakpointTriggeredIconCol].CellTipText	= "Black - Has not been hit recently\nYellow - Physically hit\nRed - Action triggered";
			this.BreakpointList[0, kBreakpointIconCol].CellTipText	= "Type";
		}
		/// <summary>
		/// Enables each toolbar button from the selection, the connection state and whether any
		/// user breakpoint exists. A single selected row also decides which Goto targets are
		/// available.
		/// </summary>
		private void UpdateToolbar()
		{
            GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			bool badRange		= false;
			int iCount			= 0;
			int iRow			= 0;
			
            GridRangeInfoList ranges	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			for (int j = 0; j < ranges.Count; j ++)
			{
				for (iRow = ranges[j].Top; iRow <= ranges[j].Bottom; iRow ++)
				{
					BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[iRow, 0].Tag;
					if (item != null)
						badRange	|= item.Breakpoint.System;
					iCount			+= 1;
				}
			}
			// The loop leaves iRow one past the last selected row; for a selection of row 3 only,
			// it ends at 4 and becomes 3, the row used when iCount is 1.
			iRow				-= 1;

			bool BreakpointsAvailable = BreakpointHelpers.HasUserDefinedBreakpoint(ref this.BreakpointManager);
			this.TB_New.Enabled						= m_NewDialogDataProvider.GetTemplateCount() > 0;
			// Remove is disabled as soon as any selected row holds a system breakpoint.
			this.TB_Remove.Enabled					= (this.BreakpointList.Selections.Count != 0 && (badRange == false));
			this.TB_RemoveAll.Enabled				= BreakpointsAvailable;
			this.TB_EnableAll.Enabled				= BreakpointsAvailable && this.TargetConnected;
			this.TB_DisableAll.Enabled				= BreakpointsAvailable && this.TargetConnected;
			this.TB_GotoSource.Enabled				= (iCount == 1);
			this.TB_FilterGroup.Enabled				= this.GroupFilterMenu.MenuItems.Count > 0;
			
			if (iCount == 1)
			{
				BreakpointPropertyItem item = ((BreakpointPropertyItem) this.BreakpointList[iRow, 0].Tag);
				this.menuGotoSrcWin.Enabled			= item.SourceLocation.IsValid;
				this.menuGotoMemWnd.Enabled			= item.AddressLocation.IsValid;
				// The disassembly window is offered only for addresses on the program page.
				this.menuGotoDasmWnd.Enabled		= item.AddressLocation.IsValid && item.AddressLocation.Page == kProgramPage;
				this.TB_GotoSource.Enabled			= this.menuGotoSrcWin.Enabled || this.menuGotoMemWnd.Enabled || this.menuGotoDasmWnd.Enabled;
			}
		}
		/// <summary>
		/// Rebuilds the group filter menu as the system breakpoint item, a separator, then one
		/// checked item per group. The system item always starts unchecked here.
		/// </summary>
		private void PopulateGroupContextMenu()
		{
			GroupFilterMenu.MenuItems.Clear();
			this.SystemBreakpointMenuItem				= GroupFilterMenu.MenuItems.Add(kSystemBkptr, new System.EventHandler(this.GroupContextMenu_OnClick));
			SystemBreakpointMenuItem.Checked = false;
			GroupFilterMenu.MenuItems.Add("-");
			uint nGroups	= this.BreakpointManager.NumGroups;
			for (uint i = 0; i < nGroups; i ++)
			{
				string group = this.BreakpointManager.get_Group(i);
				InsertGroupContextMenu(group);
			}
			UpdateToolbar();
		}
		/// <summary>
		/// Adds a checked filter item unless one with that text exists. The Default Group item is
		/// disabled, so that group cannot be filtered out.
		/// </summary>
		private void InsertGroupContextMenu(string strGroup)
		{
			for (int i = 0; i < this.GroupFilterMenu.MenuItems.Count; i ++)
			{
				if (GroupFilterMenu.MenuItems[i].Text == strGroup)
					return;
			}
			MenuItem menu				= GroupFilterMenu.MenuItems.Add(strGroup, new System.EventHandler(this.GroupContextMenu_OnClick));
			menu.Checked				= true;
			if (strGroup == "Default Group")
				 menu.Enabled			= false;
			RefreshUI();
		}
		private void RemoveGroupContextMenu(string strGroup)
		{
			for (int i = 0; i < this.GroupFilterMenu.MenuItems.Count; i ++)
			{
				if (GroupFilterMenu.MenuItems[i].Text == strGroup)
				{
					this.GroupFilterMenu.MenuItems.Remove(this.GroupFilterMenu.MenuItems[i]);
					return;
				}
			}		
		}
		/// <summary>
		/// Adds the group to the Enable All and Disable All drop-downs, checking each one
		/// separately for an existing item of that name.
		/// </summary>
		private void InsertGroupToEnableDisableContextMenu(string strGroup)
		{
			bool Found = false;
			for (int i = 0; i < this.EnableGroupMenu.MenuItems.Count; i ++)
			{
				if (this.EnableGroupMenu.MenuItems[i].Text == strGroup)
				{
					Found = true;
					break;
				}
			}
			if (Found == false)
				this.EnableGroupMenu.MenuItems.Add(strGroup, new System.EventHandler(this.EnableGroupContextMenu_OnClick));
			
			Found = false;
			for (int i = 0; i < this.DisableGroupMenu.MenuItems.Count; i ++)
			{
				if (this.DisableGroupMenu.MenuItems[i].Text == strGroup)
				{
					Found = true;
					break;
				}
			}
			if (Found == false)
				this.DisableGroupMenu.MenuItems.Add(strGroup, new System.EventHandler(this.DisableGroupContextMenu_OnClick));
		}
		/// <summary>
		/// Removes the first matching item from each drop-down; the two menus are searched
		/// independently.
		/// </summary>
		private void RemoveGroupToEnableDisableContextMenu(string strGroup)
		{
			for (int i = 0; i < this.EnableGroupMenu.MenuItems.Count; i ++)
			{
				if (this.EnableGroupMenu.MenuItems[i].Text == strGroup)
				{
					this.EnableGroupMenu.MenuItems.Remove(this.EnableGroupMenu.MenuItems[i]);
					break;
				}
			}
			for (int i = 0; i < this.DisableGroupMenu.MenuItems.Count; i ++)
			{
				if (this.DisableGroupMenu.MenuItems[i].Text == strGroup)
				{
					this.DisableGroupMenu.MenuItems.Remove(this.DisableGroupMenu.MenuItems[i]);
					return;
				}
			}
		}
		/// <summary>
		/// One New menu item per template of the data provider; the item's index is the template
		/// index used in BreakpointContextMenu_OnClick.
		/// </summary>
		private void PopulateBreakpointContextMenu()
		{
			this.BreakpointMenu.MenuItems.Clear();
			uint nTypes = this.BreakpointManager.NumBreakpointTypes;
			for (int i = 0; i < m_NewDialogDataProvider.GetTemplateCount(); i++)
			{
				this.BreakpointMenu.MenuItems.Add(m_NewDialogDataProvider.GetTemplateName(i), new System.EventHandler(this.BreakpointContextMenu_OnClick));
			}
			UpdateToolbar();
		}
		private void PopulateEnableDisableGroupConextMenu()
		{
			this.EnableGroupMenu.MenuItems.Clear();
			this.DisableGroupMenu.MenuItems.Clear();
			uint nGroups	= this.BreakpointManager.NumGroups;
			for (uint i = 0; i < nGroups; i ++)
			{
				string group = this.BreakpointManager.get_Group(i);
				this.EnableGroupMenu.MenuItems.Add(group, new System.EventHandler(this.EnableGroupContextMenu_OnClick));
				this.DisableGroupMenu.MenuItems.Add(group, new System.EventHandler(this.DisableGroupContextMenu_OnClick));
			}
		}
		/// <summary>
		/// Enables the disabled user breakpoints whose group is the clicked item's text. A failure
		/// for one breakpoint is ignored, and rows update through the manager's callbacks.
		/// </summary>
		private void EnableGroupContextMenu_OnClick(object sender, System.EventArgs e)
		{
			this.BreakpointList.BeginUpdate();
			MenuItem source			= sender as MenuItem;
			string GroupName		= source.Text;
			CodeComposer.Breakpoints breakpoints = this.BreakpointManager.GetUserBreakpoints( CodeComposer.BreakpointState.bsDISABLED );
			int num = breakpoints.Count;
			for (int i = 0; i < num; i++)
			{
				CodeComposer.Breakpoint breakpoint = breakpoints.Item(i);
				
				try
				{
					if (breakpoint.Group == GroupName)
					{
						BreakpointManager.Enable(breakpoint);
					}
				}
				catch{}
                if (breakpoint != null) if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			if (breakpoints != null) if (Marshal.IsComObject(breakpoints)) Marshal.ReleaseComObject(breakpoints);
			this.BreakpointList.EndUpdate();
			this.RefreshUI();
		}
		/// <summary>
		/// Counterpart of EnableGroupContextMenu_OnClick for enabled breakpoints.
		/// </summary>
		private void DisableGroupContextMenu_OnClick(object sender, System.EventArgs e)
		{
			this.BreakpointList.BeginUpdate();
			MenuItem source			= sender as MenuItem;
			string GroupName		= source.Text;
			CodeComposer.Breakpoints breakpoints = this.BreakpointManager.GetUserBreakpoints( CodeComposer.BreakpointState.bsENABLED );
			int num = breakpoints.Count;
			for (int i = 0; i < num; i++)
			{
				CodeComposer.Breakpoint breakpoint = breakpoints.Item(i);
				
				try
				{
					if (breakpoint.Group == GroupName)
					{
						BreakpointManager.Disable(breakpoint);
					}
				}
				catch{}
                if (breakpoint != null) if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			if (breakpoints != null) if (Marshal.IsComObject(breakpoints)) Marshal.ReleaseComObject(breakpoints);
			this.BreakpointList.EndUpdate();
			this.RefreshUI();
		}		
		/// <summary>
		/// Toggles a configured column's visibility, finding it by header text, and saves the new
		/// hidden state in the preferences.
		/// </summary>
		private void ColumnContextMenu_OnClick(object sender, System.EventArgs e)
		{
			DeactiveCurrentCell();
			MenuItem source			= sender as MenuItem;
			source.Checked			= !source.Checked;
			int col					= this.BreakpointList.GetColIndex(source.Text);
			this.InternalHidding	= true;
			this.BreakpointList.Cols.Hidden[col]	= !source.Checked;
			this.InternalHidding	= false;
			this.RefreshUI();
			// presist change
			XmlNode column			= (XmlNode) ColumnConfMap[col];
			if (column != null)
				ColumnPref.SetColumhHidden(column, !source.Checked);
		}
		/// <summary>
		/// Toggles a group filter item and hides or shows the rows whose group cell matches its
		/// text. The system item instead adds or removes the system breakpoint rows.
		/// </summary>
		private void GroupContextMenu_OnClick(object sender, System.EventArgs e)
		{
			DeactiveCurrentCell();
			MenuItem source			= sender as MenuItem;
			source.Checked			= !source.Checked;
			int GroupColumn			= this.GetGroupColumn();
			bool visiable			= source.Checked;
			
			for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				if (this.BreakpointList[nRow, GroupColumn].Text == source.Text) 
				{
					this.BreakpointList.Selections.SelectRange(GridRangeInfo.Row(nRow), false);
					this.BreakpointList.Rows.Hidden[nRow]	= !visiable;
				}
			}

			if (source.Text == kSystemBkptr)
			{
				GridCurrentCell CurrentCell = this.BreakpointList.CurrentCell;
				if (source.Checked)
				{
					this.InitSystemBreakpoint();
				}
				else
				{
					this.RemoveSystemBreakpoint();
				}
				// The current cell is moved back to its row and column after rows were added or
				// removed.
				CurrentCell.MoveTo(CurrentCell.RowIndex, CurrentCell.ColIndex);
			}
			
			this.BreakpointList.Rows.FrozenCount = 0;
			UpdateToolbar();
			RefreshUI();
		}
		/// <summary>
		/// Opens the New Breakpoint dialog for the clicked template; its submit arrives in
		/// m_NewDialogDataProvider_SubmitEvent.
		/// </summary>
		private void BreakpointContextMenu_OnClick(object sender, System.EventArgs e)
		{
			this.DeactiveCurrentCell();
			MenuItem source			= sender as MenuItem;
			
			int nIndex = source.Index;
			m_NewDialogDataProvider.TemplateSelected(nIndex);

			this.RefreshUI();
		}
		private void menuGotoSrcWin_Click(object sender, System.EventArgs e)
		{
			this.OpenSourceWindow();
			this.RefreshUI();
		}
		private void menuGotoDasmWnd_Click(object sender, System.EventArgs e)
		{
			this.OpenDisassemblyWindow();
			this.RefreshUI();
		}
		private void menuGotoMemWnd_Click(object sender, System.EventArgs e)
		{
			this.OpenMemoryWindow();
			this.RefreshUI();
		}
		/// <summary>
		/// Reapplies the group filters to every row, for example after sorting; with no group
		/// column it changes nothing.
		/// </summary>
		private void UpdateHiddenRows()
		{
			int nGroupColumn	= GetGroupColumn();
			
			for(int i = 0; nGroupColumn != -1 && i < this.GroupFilterMenu.MenuItems.Count; i ++)
			{
				MenuItem cmd		= this.GroupFilterMenu.MenuItems[i];
				bool visiable		= cmd.Checked; 
				
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					if (this.BreakpointList[nRow, nGroupColumn].Text == cmd.Text) 
					{
                        this.BreakpointList.Rows.Hidden[nRow] = !visiable;
					}
				}
			}
		}
		/// <summary>
		/// Reselects the rows whose tags equal the given items, for example after sorting, and
		/// makes the last matching row current.
		/// </summary>
		private void ReselectRows(System.Collections.ArrayList Tags)
		{
			this.BreakpointList.Selections.Clear(false);
			int targetRowIndex = 0;
            GridRangeInfoList array = new GridRangeInfoList();

			for (int i = 1; i <= this.BreakpointList.RowCount; i ++)
			{
				for (int j = 0; j < Tags.Count; j ++)
				{
					if (this.BreakpointList[i, 0].Tag != null && this.BreakpointList[i, 0].Tag.Equals(Tags[j]))
					{
                        array.Add(GridRangeInfo.Row(i));
						targetRowIndex	= i;
					}
				}
			}
			
			for (int i = 0; i < array.Count; i ++)
			{
				this.BreakpointList.Selections.SelectRange(array[i], true);
			}
			GridCurrentCell CurrCell = this.BreakpointList.CurrentCell;
			CurrCell.MoveTo(targetRowIndex, CurrCell.ColIndex);
			UpdateToolbar();
		}
		/// <summary>
		/// Flips the enabled state of every selected user breakpoint; the rows change when the
		/// manager's callbacks arrive.
		/// </summary>
		private void ToggleSelectedBreakpoint()
		{
			if (!TargetConnected)
				return;
			
			this.BreakpointList.BeginUpdate();
            GridRangeInfoList rangeList = this.BreakpointList.Selections.GetSelectedRows(true, false);
			for (int nRange = 0; nRange < rangeList.Count; nRange ++)
			{
				for (int nRow = rangeList[nRange].Top; nRow <= rangeList[nRange].Bottom; nRow ++)
				{
					bool b = false;
					object o		= this.BreakpointList[nRow, kEnableBreakpointCheckboxCol].CellValue;
					// Cells that were never set hold the string default rather than a bool, so
					// they count as unchecked.
					if (o.GetType() != typeof(string))
						b			= (bool) o;
					BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
					try
					{
						if (item.Breakpoint.System)
							continue;
						if (!b)
							BreakpointManager.Enable(item.Breakpoint);
						else
							BreakpointManager.Disable(item.Breakpoint);
					}
					catch
					{
						string errorMsg			= BreakpointHelpers.GetEnableBreakpointErrorMsg(item.Breakpoint);
						this.ActiveXParent.OutputMsg(errorMsg, ErrorMessages.kErrorPrompt);
						this.RefreshUI();
					}
				}
			}
			UpdatePropertyWindow(false, true);
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Disables and removes each selected user breakpoint. Ranges and rows are walked from last
		/// to first, so rows deleted by OnBreakpointRemoved do not shift rows not yet visited.
		/// </summary>
		private void RemoveSelectedBreakpoint()
		{
			// Ends any edit first, so a pending value is not applied to a row that is about to
			// disappear.
			this.BreakpointList.CurrentCell.EndEdit();
			this.BreakpointList.BeginUpdate();
            GridRangeInfoList rangeList = this.BreakpointList.Selections.GetSelectedRows(true, false);
			for (int nRange = rangeList.Count - 1; nRange >= 0 ; nRange --)
			{
				int nBottom = rangeList[nRange].Top;
                int nTop = rangeList[nRange].Bottom;
				for (int nRow = nTop ; nRow >= nBottom; nRow --)
				{
					try
					{
						BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
						if (item.Breakpoint.System == false)
						{
							if (item.Breakpoint.enabled)
								BreakpointManager.Disable(item.Breakpoint);
							BreakpointManager.Remove(item.Breakpoint);
						}
					}
					catch(Exception e)
					{
						System.Diagnostics.Trace.WriteLine("UBM: "+ e.Message);
					}
				}				
			}
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Disables and removes every user breakpoint. A failure stops the loop, and the
		/// breakpoints already removed stay removed.
		/// </summary>
		private void RemoveAllBreakpoint()
		{
			this.BreakpointList.BeginUpdate();
			try
			{
				this.BreakpointList.CurrentCell.EndEdit();
				CodeComposer.Breakpoints Breakpoints = BreakpointManager.GetUserBreakpoints( CodeComposer.BreakpointState.bsALL );
				int nNumBreakpoints		= Breakpoints.Count;
				for (int i = 0; i < nNumBreakpoints; i ++ )
				{
					CodeComposer.Breakpoint TempBreakpoint = Breakpoints.Item(i);
					if (TempBreakpoint.enabled)
						BreakpointManager.Disable(TempBreakpoint);
					this.BreakpointManager.Remove(TempBreakpoint);
					if (Marshal.IsComObject(TempBreakpoint)) Marshal.ReleaseComObject(TempBreakpoint);
				}
				if (Marshal.IsComObject(Breakpoints)) Marshal.ReleaseComObject(Breakpoints);
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Trace.WriteLine("UBM: "+ e.Message);
			}
			this.BreakpointList.Selections.Clear();
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Fetches only breakpoints in the opposite state, so each one fetched needs the change;
		/// single failures are ignored.
		/// </summary>
		private void EnableAllBreakpoints(bool Enable)
		{
			this.BreakpointList.BeginUpdate();
			try
			{
				CodeComposer.Breakpoints Breakpoints = BreakpointManager.GetUserBreakpoints( (Enable ? CodeComposer.BreakpointState.bsDISABLED : CodeComposer.BreakpointState.bsENABLED) );
				int nNumBreakpoints		= Breakpoints.Count;
				for (int i = 0; i < nNumBreakpoints; i ++ )
				{
					CodeComposer.Breakpoint TempBreakpoint = Breakpoints.Item(i);
					if (Enable == false)
					{
						try {BreakpointManager.Disable(TempBreakpoint);}
						catch {}
					}
					else
					{
						try {BreakpointManager.Enable(TempBreakpoint);}
						catch {}
					}
					if (Marshal.IsComObject(TempBreakpoint)) Marshal.ReleaseComObject(TempBreakpoint);
				}
				if (Marshal.IsComObject(Breakpoints)) Marshal.ReleaseComObject(Breakpoints);
			}
			catch(System.Exception e)
			{
				System.Diagnostics.Trace.WriteLine("UBM: "+ e.Message);
			}
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Only the first row holding the expired timer ID is reset.
		/// </summary>
		private void TriggerTimer_TimeOutEvent(TimerManager.TimeOutArgs e)
		{
			for (int i = 1; i <= BreakpointList.RowCount; i ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) BreakpointList[i, 0].Tag;
				if (item.TimerID == e.ID)
				{
					string alt;
					BreakpointList[i, kBreakpointTriggeredIconCol].ImageIndex = BreakpointIcon.GetHitIconIndex(false, false, out alt);
					BreakpointList[i, kBreakpointTriggeredIconCol].CellTipText = alt;
					item.TimerID = 0;
					BreakpointList.Refresh();
					return;
				}
			}
		}
		/// <summary>
		/// On run, every row returns to the not-hit icon and loses its timer and halt flag.
		/// </summary>
		private void ResetBreakpointTriggerIcon()
		{
			this.BreakpointList.BeginUpdate();
			for (int i = 1; i <= this.BreakpointList.RowCount; i ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[i, 0].Tag;
				string alt;
				this.BreakpointList[i, kBreakpointTriggeredIconCol].ImageIndex = BreakpointIcon.GetHitIconIndex(false, false, out alt);
				this.BreakpointList[i, kBreakpointTriggeredIconCol].CellTipText = alt;
				item.TimerID = 0;
				item.TriggeredHaltAction = false;
			}
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Applies a new logical condition by cloning the breakpoint, setting the condition and
		/// replacing the original. An error saying the location does not resolve to an address is
		/// not reported.
		/// </summary>
		private void UpdateBreakpointLogicalCondition(int RowIndex, string Condition)
		{
			this.BreakpointList.BeginUpdate();
			Modify_BP_InProg			= true;
			Modify_BP_Index				= RowIndex;
			BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[RowIndex, 0].Tag;
			CodeComposer.Breakpoint bkpt= item.Breakpoint.Clone();
			bkpt.SetLogicalCondition(Condition);
			string ErrorMsg				= "";
			if (BreakpointHelpers.ReplaceBreakpoint(ref BreakpointManager, item.Breakpoint, bkpt, item.Breakpoint.enabled, out ErrorMsg) == false &&
				ErrorMsg != "The breakpoint's location does not resolve to an address.")
			{
				this.ActiveXParent.OutputMsg(ErrorMsg, ErrorMessages.kErrorPrompt);
				this.RefreshUI();
			}
			if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
			Modify_BP_InProg			= false;
			this.BreakpointList.EndUpdate();
			
			this.BreakpointList.Refresh();
			this.UpdatePropertyWindow(false, true);
		}
		/// <summary>
		/// Applies a new location expression to a clone and replaces the breakpoint. The lValue is
		/// used only when UseLValue is true. Returns false only when an exception is thrown; a
		/// replace error is printed instead.
		/// </summary>
		private bool UpdateBreakpointLocationHelper(bool SymbolicLocation, int RowIndex, string Expression, CodeComposer.LValue lValue, bool UseLValue)
		{
			this.BreakpointList.BeginUpdate();
			bool success					= true;
			Modify_BP_InProg				= true;
            Modify_BP_Index = RowIndex;

			string FileName					= null;
			uint LineNumber					= 0;
			BreakpointHelpers.GetSourceInfo(Expression, out FileName, out LineNumber);

			BreakpointPropertyItem item		= (BreakpointPropertyItem) this.BreakpointList[RowIndex, 0].Tag;
			CodeComposer.Breakpoint bkpt	= item.Breakpoint.Clone();
			try
			{
				CodeComposer.BreakpointProperties props		= bkpt.Properties;
				BreakpointHelpers.SetProgramExecutionCondition(ref props, Expression, UseLValue ? lValue : null);
				bkpt.Properties				= props;
				if (Marshal.IsComObject(props)) Marshal.ReleaseComObject(props);
				string ErrorMsg				= "";
				if (BreakpointHelpers.ReplaceBreakpoint(ref BreakpointManager, item.Breakpoint, bkpt, item.Breakpoint.enabled, out ErrorMsg) == false &&
					ErrorMsg != "The breakpoint's location does not resolve to an address.")
				{
					this.ActiveXParent.OutputMsg(ErrorMsg, ErrorMessages.kErrorPrompt);
					this.RefreshUI();
				}
			}
			catch(System.Exception e)
			{
				System.Diagnostics.Trace.WriteLine("UBM: "+ e.Message);
				success						= false;
			}

			if (bkpt != null)
				if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
			Modify_BP_InProg				= false;
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
			this.UpdatePropertyWindow(false, true);
			return success;
		}
		/// <summary>
		/// A failed update puts back the text the cell had when editing began.
		/// </summary>
		private void UpdateBreakpointSourceLocation(int RowIndex, string Expression)
		{
			if (!UpdateBreakpointLocationHelper(false, RowIndex, Expression, null, false))
				this.BreakpointList[CurrentEditRow, CurrentEditCol].Text = CurrentEditText;
		}
		private void UpdateBreakpointSymbolicLocation(CodeComposer.LValue lValue, string Expression, int RowIndex, bool UseLValue)
		{
			if (!UpdateBreakpointLocationHelper(true, RowIndex, Expression, lValue, UseLValue))
				this.BreakpointList[CurrentEditRow, CurrentEditCol].Text = CurrentEditText;
		}
		/// <summary>
		/// Writes the logical skip count as hex, with the physical count in parentheses; for
		/// example, logical 16 and physical 3 give "0x10 (0x3)". A count of 0 gives an empty cell.
		/// </summary>
		private void UpdateUILogicalSkipCount(CodeComposer.Breakpoint breakpoint, bool updatePropertyWindow)
		{
			for(int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (item.Breakpoint == breakpoint)
				{
					uint Physical = 0;
					uint Logical = breakpoint.GetLogicalSkipCount(out Physical);
					string s = "";
					if (Logical > 0)
					{
						s += "0x" + Logical.ToString("X") + " (0x" + Physical.ToString("X") + ")";
					}
					int col = GetColumnIndex(PropertyMapper.GetLogicalSkipCountProperty());
					uint nClonedPhysical = 0;
					uint nClonedBreakpoint = item.ClonedBreakpoint.GetLogicalSkipCount(out nClonedPhysical);
					// GetColumnIndex returns -1 when no column shows this property, so nothing is
					// written then.
					if (col > 0)
					{
						this.BreakpointList[nRow, col].Text = s;
						this.BreakpointList[nRow, col].CellTipText = s;
					}
					break;
				}
			}
		}
		/// <summary>
		/// Copies the counter's current value into its column for the breakpoint's row, if that
		/// column is configured.
		/// </summary>
		private void UpdateUICountertCount(CodeComposer.Breakpoint breakpoint)
		{
			for(int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
				if (item.Breakpoint == breakpoint)
				{
					CodeComposer.BreakpointProperties properties = breakpoint.Properties;
					string prop = PropertyMapper.GetCounterCurrentCountProperty();
					bool hidden, hidden2;
					string s = BreakpointHelpers.GetBreakpointPropertyValue(properties, prop, out hidden, out hidden2, this.ActiveXParent);
					if (Marshal.IsComObject(properties)) Marshal.ReleaseComObject(properties);
					int col = GetColumnIndex(PropertyMapper.GetCounterCurrentCountProperty());
					if (col > 0)
					{
						this.BreakpointList[nRow, col].Text = s;		
						this.BreakpointList[nRow, col].CellTipText = s;		
					}
					break;
				}
			}
		}
		/// <summary>
		/// Opens the source window at the single selected row's file and line. It returns false for
		/// anything other than one selected range, an invalid location or an exception, and true
		/// only when the host returns non-zero.
		/// </summary>
		private bool OpenSourceWindow()
		{
			if (this.BreakpointList.Selections.Count != 1)
				return false;
			else
			{
				try
				{
					this.BreakpointList.Selections.GetSelectedRows(true, false);
					GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
					BreakpointPropertyItem item	= (BreakpointPropertyItem)this.BreakpointList[rangeList[0].Top, 0].Tag;
					if (!item.SourceLocation.IsValid)
						return false;
					int result = this.ActiveXParent.OpenSourceWindow(item.SourceLocation.Filename, (int) item.SourceLocation.LineNo);
					return result != 0;
				}
				catch{}
			}
			return false;
		}
		/// <summary>
		/// Opens disassembly at the single selected row's address; it returns false when the
		/// address is not valid or the call throws.
		/// </summary>
		private bool OpenDisassemblyWindow()
		{
			if (this.BreakpointList.Selections.Count != 1)
				return false;
			else
			{
				try
				{
					this.BreakpointList.Selections.GetSelectedRows(true, false);
					GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
					BreakpointPropertyItem item	= (BreakpointPropertyItem)this.BreakpointList[rangeList[0].Top, 0].Tag;
					if (!item.AddressLocation.IsValid)
						return false;
					this.ActiveXParent.OpenDisassemblyWindow((int) item.AddressLocation.Address);
					return true;
				}
				catch{}
			}
			return false;
		}
		/// <summary>
		/// Opens a memory window at the single selected row's address and page.
		/// </summary>
		private bool OpenMemoryWindow()
		{
			if (this.BreakpointList.Selections.Count != 1)
				return false;
			else
			{
				try
				{
					this.BreakpointList.Selections.GetSelectedRows(true, false);
					GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
					BreakpointPropertyItem item	= (BreakpointPropertyItem)this.BreakpointList[rangeList[0].Top, 0].Tag;
					if (!item.AddressLocation.IsValid)
						return false;
					this.ActiveXParent.OpenMemoryWindow((int) item.AddressLocation.Address, (short) item.AddressLocation.Page);
					return true;
				}
				catch{}
			}
			return false;
		}
		#endregion

		#region REGION_NAME Property Routines
		/// <summary>
		/// Submit button: replaces the breakpoint shown in the property window with a copy of its
		/// edited clone. Nothing happens unless the grid still shows this control's bag.
		/// </summary>
		private void OnReplaceButtonClickedEvent(Object sender, ToolBarButtonClickEventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("UBM: OnReplaceButtonClickedEvent");
			string ErrorMsg = "";
			bool bError = false;

			this.BreakpointList.BeginUpdate();
			this.Modify_BP_InProg		= true;
			
			if (this.PropertyGrid.SelectedCcsPropertyBag == this.m_ActiveProperties)
			{
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					try
					{
						BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
                        this.bFakeReplaceButtonClick = false;

						if (item.Properties == PropertyGrid.SelectedCcsPropertyBag)
						{
                            // A builder still evaluating GEL would submit stale values, so the
                            // click is deferred and replayed by OnExpressionEvaluated.
                            this.bFakeReplaceButtonClick = (item.Builder.IsEvaluatingGEL == true);

                            if (bFakeReplaceButtonClick)
                                break;

							bool enabled			= item.Enabled;
							Modify_BP_Index			= nRow;
							// A fresh clone is passed, so the item's own clone stays untouched if
							// the replace fails.
							CodeComposer.Breakpoint	bkpt= item.ClonedBreakpoint.Clone();
							item.Breakpoint.IsEqual(bkpt);
							bool currentlyEnabled	= item.Breakpoint.enabled;
							if (!BreakpointHelpers.ReplaceBreakpoint(ref BreakpointManager, item.Breakpoint, bkpt, enabled, out ErrorMsg))
							{
								bError				= true;
							}
							if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
							break;
						}
					}
					catch (System.Exception e2)
					{
						System.Diagnostics.Trace.WriteLine("UBM: "+ e2.Message);
					}
				}
			}

			Modify_BP_InProg			= false;
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
			if (bError)
			{
				this.ActiveXParent.OutputMsg(ErrorMsg, ErrorMessages.kErrorPrompt);
				this.RefreshUI();
			}
		}
		/// <summary>
		/// Add button: adds a copy of the edited clone as a new breakpoint and enables it. A failed
		/// Add is reported as a duplicate, and a failed Enable gets its own message.
		/// </summary>
		private void OnAddButtonClickedEvent(Object sender, ToolBarButtonClickEventArgs e)
		{
			this.BreakpointList.BeginUpdate();
			if (this.PropertyGrid.SelectedCcsPropertyBag == this.m_ActiveProperties)
			{
				for (int nRow = 1; nRow <= this.BreakpointList.RowCount; nRow ++)
				{
					try
					{
						BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;

						if (item.Properties == PropertyGrid.SelectedCcsPropertyBag)
						{
                            // Check if breakpoint position is evaluating GEL expression
                            this.bFakeAddButtonClick = (item.Builder.IsEvaluatingGEL == true);

                            if (bFakeAddButtonClick)
                                break;

							CodeComposer.Breakpoint	bkpt= item.ClonedBreakpoint.Clone();
							try
							{
								this.BreakpointManager.Add(bkpt);
								try
								{
									this.BreakpointManager.Enable(bkpt);
								}
								catch
								{
									string errorMsg			= BreakpointHelpers.GetEnableBreakpointErrorMsg(bkpt);
									this.ActiveXParent.OutputMsg(errorMsg, ErrorMessages.kErrorPrompt);
									this.RefreshUI();
								}
							}
							catch
							{
								this.ActiveXParent.OutputMsg("A breakpoint with same properties already exists.", ErrorMessages.kErrorPrompt);
								this.RefreshUI();
							}

							if (Marshal.IsComObject(bkpt)) Marshal.ReleaseComObject(bkpt);
							break;
						}
					}
					catch (System.Exception e2)
					{
						System.Diagnostics.Trace.WriteLine("UBM: "+ e2.Message);
					}
				}
			}

			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Refresh in the property window rebuilds its content from the breakpoint, but only while
		/// it shows this control's bag.
		/// </summary>
		private void PropertyGrid_RefreshButtonClicked(object sender)
		{
			if (this.PropertyManager != null)
			{
				Object PropertyBagObject = null;
				this.PropertyManager.GetSelectedObject(ref PropertyBagObject);
				if (PropertyBagObject != null && PropertyBagObject.Equals(m_ActiveProperties))
					UpdatePropertyWindow(false, true);
			}
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// Rebuilds the builder's properties after a change and puts the current row's bag back
		/// into the window, starring the title if edits are pending. It also runs with null
		/// arguments after a GEL result arrives.
		/// </summary>
		private void PropertyGrid_PropertyValueChanged(Object s, PropertyValueChangedEventArgs e)
		{
			BreakpointPropertyItem currentSelected	= (BreakpointPropertyItem) this.BreakpointList[BreakpointList.CurrentCell.RowIndex, 0].Tag;
			if (currentSelected != null && this.PropertyGrid.SelectedCcsPropertyBag == this.m_ActiveProperties)
			{
				currentSelected.Builder.BuildProperties();
				
				PropertyPageEditor.CcsPropertyGridConfig tempConfig = new PropertyPageEditor.CcsPropertyGridConfig();
				tempConfig.HelpIconVisible		= false;
				tempConfig.SubmitButtonVisible	= false;
				tempConfig.Title = "Breakpoints";
				
				if (currentSelected.Builder.IsModified)
				{
					tempConfig.Title			+= "*";
					tempConfig.TitleItalic		= true;
				}
				SeltaRia.CcsPropertyBag	propertyBag =  currentSelected.Properties;
				if (propertyBag != null && PropertyGrid != null && currentSelected.Breakpoint.System == false)
				{
						this.PropReplaceButton.Enabled			= true;
						this.PropAddButton.Enabled				= true;
						tempConfig.AddToolbarButton(this.PropReplaceButton);
						tempConfig.AddToolbarButton(this.PropAddButton);		

				}

				PropertyManager.SetSelectedObjectAndButtons(currentSelected.Properties, tempConfig);
				this.m_ActiveProperties = propertyBag;
				// Expand all expandable properties in the property grid and fake cache
				// expaned node for further refresh use.
				PropertyExpansion.UpdatePropertyExpansion(PropertyGrid);
			}
		}
		/// <summary>
		/// Answers a builder's request for the address width of a memory page from the host.
		/// </summary>
		private void builder_AddressSizeEvent(BreakpointPropertyBuilder.AddressSizeArgs e)
		{
			if (this.ActiveXParent != null)
			{
				e.Size = (uint) ActiveXParent.GetAddrSizeInBits(e.Page);
			}
		}
		private void builder_ErrorEvent(BreakpointPropertyBuilder.ErrorEventArgs e)
		{
			if (this.ActiveXParent != null)
			{			
				this.ActiveXParent.OutputMsg(e.ErrorMsg, ErrorMessages.kErrorPrompt);
				this.RefreshUI();
			}
		}
		/// <summary>
		/// Records which builder asked, then starts the evaluation. The result returns through
		/// OnExpressionEvaluated while Internal_GEL_Eval is eNone.
		/// </summary>
		private void builder_LocationEvent(BreakpointPropertyBuilder.GELEventArgs e)
		{
			if (this.ActiveXParent != null)
			{
				CurrentPropBuilder	= e.Builder;
				ActiveXParent.EvaluateCExpr(e.Expression);
			}
		}
		/// <summary>
		/// Marks the changed property as expanded before refreshing, so the property window keeps
		/// it open after the rebuild.
		/// </summary>
		private void builder_PropertyChangedEvent(BreakpointPropertyBuilder.PropertyChangedEventArgs e)
		{
            PropertyExpansion.FakeExpandedNode(PropertyGrid, e.Builder.GetLastModifiedProperty());
			
			PropertyExpansion.UpdatePropertyExpansion(PropertyGrid);
			
            this.UpdatePropertyWindow(false, false);
			BreakpointList.Refresh();
		}
		#endregion

		#region REGION_NAME Breakpoint Updator
		/// <summary>
		/// Applies an edited location. Source-file locations are applied at once; an empty entry,
		/// or one the old text starts with in a text box, restores the old text. Anything else is
		/// evaluated asynchronously.
		/// </summary>
		private void ModifyLocationValue(int nRow, int nCol, string Expression)
		{
			Expression = Expression.Trim();
			if (BreakpointHelpers.IsSourceLocation(Expression))
				UpdateBreakpointSourceLocation(nRow, Expression);
			else if (Expression == "")
				BreakpointList[nRow, nCol].Text = CurrentEditText;
			else if (CurrentEditText.IndexOf(Expression) == 0 && BreakpointList[nRow, nCol].CellType == "TextBox")
				BreakpointList[nRow, nCol].Text = CurrentEditText;
			else
			{
				this.GEL_Eval_RowIndex = nRow;
				this.Internal_GEL_Eval = GEL_EVAL_ENUM.eProgramAddress;
                // The result arrives in OnExpressionEvaluated as eProgramAddress for
                // GEL_Eval_RowIndex; until then the cell shows its old text.
                this.ActiveXParent.EvaluateLocation(Expression);
				BreakpointList[nRow, nCol].Text = CurrentEditText;
			}
		}
		/// <summary>
		/// Applies an edited cell value. The column's property list is searched for the first
		/// editable property, the value is set on the item's clone, and the breakpoint is replaced
		/// with a copy of it. Locations are passed to ModifyLocationValue after the grid update
		/// ends.
		/// </summary>
		private void ModifyBreakpointValue(int nRow, int nCol, string Expression)
		{
			if (nCol < 0 || nCol > ColumnConfMap.Count)
				return;
			if (nRow < 0 || nRow > BreakpointList.RowCount)
				return;
            
			this.BreakpointList.BeginUpdate();
			this.Modify_BP_InProg									= true;
			this.Modify_BP_Index									= nRow;
			StringCollection PropertyChoiceList				= null;
			BreakpointPropertyItem item				= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
			bool validProp									= false;
			bool isLocation										= false;
			CodeComposer.BreakpointProperties orginalBkptProps	= item.ClonedBreakpoint.Properties;
			CodeComposer.BreakpointProperties bkptPropsClone			= item.ClonedBreakpoint.Properties;
			System.Xml.XmlNode column							= (XmlNode) ColumnConfMap[nCol];
			string[] Properties2Set							= ColumnPref.GetColumnProperty(column);
			// Label properties are skipped, and so is a property whose current value is unknown.
			// The first property that takes the value ends the search.
			for (int i = 0; i < Properties2Set.Length; i ++ )
			{
				PROPERTY_ENUM type									= GetBreakpointPropertyType(bkptPropsClone, Properties2Set[i], out PropertyChoiceList);
				if (type != PROPERTY_ENUM.eLabel)
				{
					validProp										= true;
					if (type == PROPERTY_ENUM.eLocation)
					{
						validProp									= false;
						isLocation									= true;
						break;
					}
					bool hidden1, hidden2;  
					if (BreakpointHelpers.GetBreakpointPropertyValue(bkptPropsClone, Properties2Set[i], out hidden1, out hidden2, this.ActiveXParent) == BreakpointHelpers.kUnknownProperty)
					{
						continue;
					}
					string ErrorMsg										= null;
					bool valueCorrect									= BreakpointHelpers.SetBreakpointPropertyValue(ref bkptPropsClone, Properties2Set[i], Expression, out ErrorMsg);
															
					if (!valueCorrect)
					{
						ActiveXParent.OutputMsg(ErrorMsg, ErrorMessages.kErrorPrompt);
					}

					// The clone is updated even when the helper rejected the value; the rejection
					// only prints a message.
					item.ClonedBreakpoint.Properties = bkptPropsClone;
											
					string[] ParamProperties					= ColumnPref.GetParamProperties(column, Expression);
					// Some values need more parameters. The dialog edits them on the clone; OK
					// keeps them, and Cancel restores the original properties and drops the
					// change.
					if (ParamProperties != null && ParamProperties.Length > 0)
					{
						if (Marshal.IsComObject(bkptPropsClone)) Marshal.ReleaseComObject(bkptPropsClone);
						
						bkptPropsClone						= item.ClonedBreakpoint.Properties;
						ParameterDialog PropertyEditor			= new ParameterDialog(ref bkptPropsClone, ParamProperties);
						if (PropertyEditor.ShowDialog() == DialogResult.OK)
						{
							item.ClonedBreakpoint.Properties	= bkptPropsClone;
							break;
						}

						item.ClonedBreakpoint.Properties	= orginalBkptProps;
						validProp							= false;
						break;
					}
					
					break;
				}
			}
			// ReplaceBreakpoint with value from BreakpointBuilder object
			if (validProp && !isLocation)
			{
				// Update Breakpoint
				CodeComposer.Breakpoint tempBreakpoint	= item.ClonedBreakpoint.Clone();
				string ErrorMsg					= "";
				if (BreakpointHelpers.ReplaceBreakpoint(ref BreakpointManager, item.Breakpoint, tempBreakpoint, item.Breakpoint.enabled, out ErrorMsg) == false &&
					ErrorMsg != "The breakpoint's location does not resolve to an address.")
				{
					this.BreakpointList[nRow, nCol].Text = this.UnmodifiedCurrentEditText;
					this.ActiveXParent.OutputMsg(ErrorMsg, ErrorMessages.kErrorPrompt);
					RefreshUI();
				}

				if (Marshal.IsComObject(tempBreakpoint)) Marshal.ReleaseComObject(tempBreakpoint);
			}
			else if (!isLocation)
			{
				this.BreakpointList[nRow, nCol].Text = this.UnmodifiedCurrentEditText;
			}
			if (Marshal.IsComObject(bkptPropsClone)) Marshal.ReleaseComObject(bkptPropsClone);
			if (Marshal.IsComObject(orginalBkptProps)) Marshal.ReleaseComObject(orginalBkptProps);
			this.Modify_BP_InProg				= false;
			this.BreakpointList.EndUpdate();
			if (isLocation)
				ModifyLocationValue(nRow, nCol, Expression);
		}
		/// <summary>
		/// Works out how a property should be edited from its type. A dotted name such as "A.B"
		/// finds property A and looks up "B" in its sub-properties. Integers or strings with
		/// allowed values become drop-down lists. An empty or unknown name, or any exception, gives
		/// eLabel.
		/// </summary>
		private PROPERTY_ENUM GetBreakpointPropertyType(CodeComposer.BreakpointProperties Properties, string PropertyName, out StringCollection ChoiceList)
		{
			ChoiceList			= null;
			try
			{
				if (PropertyName == "")
					return PROPERTY_ENUM.eLabel;
                for (int iBP = 0; iBP < Properties.Count; iBP++)
				{
					CodeComposer.BreakpointProperty Property	= Properties.Item(iBP);
					int PeriodDelimiter							= PropertyName.IndexOf(".");
					string PropertyGroup						= BreakpointHelpers.kUnknownProperty;
					if (PeriodDelimiter > 0)
					{
						PropertyGroup							= PropertyName.Substring(0, PeriodDelimiter);
						if (PropertyGroup == Property.Name)
						{
							PropertyName						= PropertyName.Substring(PeriodDelimiter + 1);
							CodeComposer.BreakpointProperties subProperties = Property.SubProperties;
							PROPERTY_ENUM type					= GetBreakpointPropertyType(subProperties, PropertyName, out ChoiceList);
							if (Marshal.IsComObject(subProperties)) Marshal.ReleaseComObject(subProperties);
							return type;
						}
					}
					else if (Property.Name == PropertyName)
					{
						BreakpointHelpers.PropertyType nType= BreakpointHelpers.GetPropertyType(Property);
						switch (nType)
						{
							case BreakpointHelpers.PropertyType.eLocation:
								return PROPERTY_ENUM.eLocation;
							case BreakpointHelpers.PropertyType.eInteger:
								CodeComposer.BreakpointIntegerProperty IProperty = Property as CodeComposer.BreakpointIntegerProperty;
								object UpperSafeArray;
								object LowerSafeArray = IProperty.get_AllowedValues(out UpperSafeArray);
								System.Array UpperArray				= UpperSafeArray as System.Array;
								System.Array LowerArray					= LowerSafeArray as System.Array;
								System.Array ResultAllowedValues		= null;
								// Integer allowed values come as parallel upper and lower 32-bit
								// arrays, which Make64Bit combines into one 64-bit choice per
								// index.
								if (LowerArray != null)
									ResultAllowedValues					= System.Array.CreateInstance(typeof(System.UInt64), LowerArray.Length);
								for (int i = 0; LowerArray != null && i < LowerArray.Length; i ++)
								{
									ResultAllowedValues.SetValue(BreakpointHelpers.Make64Bit((System.UInt32) UpperArray.GetValue(i), (System.UInt32) LowerArray.GetValue(i)), i);
								}
								if (ResultAllowedValues != null)
								{
									{
										ChoiceList	= new StringCollection();
										for (int i = 0; i < ResultAllowedValues.Length; i ++)
										{
											ChoiceList.Add(ResultAllowedValues.GetValue(i).ToString());
										}
									}
									return PROPERTY_ENUM.eList;
								}
								return PROPERTY_ENUM.eText;
							case BreakpointHelpers.PropertyType.eString:
								CodeComposer.BreakpointStringProperty SProperty = Property as CodeComposer.BreakpointStringProperty;
								System.Array s	= SProperty.AllowedValues as System.Array;
								if (s != null)
								{
									ChoiceList	= new StringCollection();
									for (int i = 0; i < s.Length; i ++)
									{
										ChoiceList.Add(s.GetValue(i).ToString());
									}
									return PROPERTY_ENUM.eList;
								}
								return PROPERTY_ENUM.eText;
							case BreakpointHelpers.PropertyType.eBoolean:
								return PROPERTY_ENUM.eBoolean;
							case BreakpointHelpers.PropertyType.eFile:
								return PROPERTY_ENUM.eFile;
						}
						return PROPERTY_ENUM.eLabel;
					}
					if (Marshal.IsComObject(Property)) Marshal.ReleaseComObject(Property);
				}	
			}
			catch{}
			return PROPERTY_ENUM.eLabel;
		}
		#endregion

		#region REGION_NAME Misc. Helpers
		/// <summary>
		/// Returns the grid column that shows the group property, or -1. If several columns list
		/// it, the last one wins, because only the inner loop breaks.
		/// </summary>
		private int GetGroupColumn()
		{
			int nColumn = -1;
			string GroupName = PropertyMapper.GetGroupProperty();
			for (int i = 0; i < ColumnConfMap.Count; i++)
			{
				XmlNode column = (XmlNode) ColumnConfMap[i];
				if (column != null)
				{
					string[] Columns2Set = ColumnPref.GetColumnProperty(column);
					for (int j = 0; Columns2Set != null && j < Columns2Set.Length; j ++)
					{
						if (Columns2Set[j] == GroupName)
						{
							nColumn = i;
							break;
						}
					}
				}
			}
			return nColumn;
		}
		/// <summary>
		/// Same search as GetGroupColumn for any property name.
		/// </summary>
		private int GetColumnIndex(System.String propertyName)
		{
			int nColumn = -1;
			for (int i = 0; i < ColumnConfMap.Count; i++)
			{
				XmlNode column = (System.Xml.XmlNode) ColumnConfMap[i];
				if (column != null)
				{
					string[] Columns2Set = ColumnPref.GetColumnProperty(column);
					for (int j = 0; Columns2Set != null && j < Columns2Set.Length; j ++)
					{
						if (Columns2Set[j] == propertyName)
						{
							nColumn = i;
							break;
						}
					}
				}
			}
			return nColumn;
		}

		/// <summary>
		/// Starts one pending evaluation at a time. Each result calls back here, and once no pair
		/// needs evaluation the breakpoint is created.
		/// </summary>
		private void ProcessNewBreakpointExpressions()
		{
			foreach(UIBuilder.IPropertyPair pair in m_SubmittedProperties.Keys)
			{
				bool needEval = (bool)m_SubmittedProperties[pair];
				if (needEval)
				{
					NewBreakpointRequestGELEvaluate(pair.Tag, pair.Value);
					return;
				}
			}
			CreateNewBreakpoint();
		}

		/// <summary>
		/// Builds the breakpoint from the submitted pairs in the template's submit order and adds
		/// and enables it. Any exception is reported to the dialog as a duplicate breakpoint.
		/// </summary>
		private void CreateNewBreakpoint()
		{
			try
			{
				// Create breakpoint
				uint type = m_NewDialogDataProvider.GetTemplateType(m_NewDialogDataProvider.SelectedTemplateIndex);
				CodeComposer.Breakpoint breakpoint  = this.BreakpointManager.CreateBreakpoint(type);
				SetDefaultPropertyHelper(ref breakpoint);
				
				string[] submitSequence = m_NewDialogDataProvider.GetSubmitSequence(m_NewDialogDataProvider.SelectedTemplateIndex);
				for (int index = 0; index < submitSequence.Length; index ++)
				{
					foreach (UIBuilder.IPropertyPair pair in m_SubmittedProperties.Keys)
					{
						if (pair.Tag == submitSequence[index])
						{
							CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;
							string propertyValue = pair.Value;
							// An evaluated value replaces the raw text for ordinary properties,
							// while location properties get the raw expression.
							if (m_NewBreakpointExpLValues[pair] != null)
								propertyValue		= m_NewBreakpointExpLValues[pair] as string;
							
							bool isLocation = false;
							CodeComposer.BreakpointProperty property = BreakpointHelpers.GetBreakpointPropertyFromPath(pair.Tag, breakpointProperties);
							if (null != property)
							{
								isLocation = BreakpointHelpers.IsLocationProperty(property);
								if (Marshal.IsComObject(property)) Marshal.ReleaseComObject(property);
							}							
							if (isLocation)
							{
								BreakpointHelpers.SetProgramExecutionCondition(ref breakpointProperties, pair.Value, null);
							}
							else
							{
								string ErrorMsg = null;
								BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, pair.Tag, propertyValue, out ErrorMsg);
							}							

							breakpoint.Properties = breakpointProperties;
							if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
						}
					}
				}
					
				// Enable Breakpoint
				BreakpointManager.Add(breakpoint);
				try
				{
					// A breakpoint that cannot be enabled stays added, disabled, and the submit
					// still counts as successful.
					BreakpointManager.Enable(breakpoint);
				}
				catch{}
				if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
				m_NewDialogDataProvider.AsyncSubmitCompleted(true, "");
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Trace.WriteLine("CreateNewBreakpoint exception: " + e.Message);
				m_NewDialogDataProvider.AsyncSubmitCompleted(false, "A breakpoint with same properties already exists.");
			}
		}

		/// <summary>
		/// Sorts the dialog's values into those needing GEL evaluation and those that do not, then
		/// continues creation. The dialog may close only when nothing needs evaluation.
		/// </summary>
		private void m_NewDialogDataProvider_SubmitEvent(NewDialogDataProvider.SubmitEventArgs e)
		{
			e.CanClose = true;
			m_SubmittedProperties.Clear();
            m_NewBreakpointExpLValues.Clear();

			// Create breakpoint
			try
			{
				uint type			= m_NewDialogDataProvider.GetTemplateType(m_NewDialogDataProvider.SelectedTemplateIndex);
				// A throwaway breakpoint of the chosen type is used only to test which properties
				// need evaluation.
				CodeComposer.Breakpoint breakpoint  = this.BreakpointManager.CreateBreakpoint(type);
				SetDefaultPropertyHelper(ref breakpoint);
				CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;
				for(int i = 0; i < e.Items.Length; i ++)
				{
					string Name			= e.Items[i].Tag;
					string Expression	= e.Items[i].Value;
					bool needEval		= BreakpointHelpers.IsPropertyRequiredEvaluation(Name, breakpointProperties);
					if (needEval)
					{
						m_SubmittedProperties.Add(e.Items[i], true);
						e.CanClose		= false;
					}
					else
					{
						m_SubmittedProperties.Add(e.Items[i], false);
					}
				}

				if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
				if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			catch(Exception exp)
			{
				System.Diagnostics.Trace.WriteLine("m_NewDialogDataProvider_SubmitEvent exception: " + exp.Message);
			}
			ProcessNewBreakpointExpressions();
		}

		/// <summary>
		/// Marks the evaluated pair as done and stores its value as a signed integer string.
		/// Without a value the pair is still marked done, so the raw text is used.
		/// </summary>
		private void OnNewBreakpointGELEvalualted(string m_NewBreakpointGelExprEvalTag, CodeComposer.LValue lValue, String Expression, bool Error)
		{
			foreach(UIBuilder.IPropertyPair pair in m_SubmittedProperties.Keys)
			{
				if (pair.Tag.Equals(m_NewBreakpointGelExprEvalTag))
				{
					m_SubmittedProperties[pair] = false;
					if (!lValue.HasValue())
						break;
					CodeComposer.value v = lValue.GetValue();
					CodeComposer.DspValue dspValue = v.GetDspValue();
					m_NewBreakpointExpLValues[pair] = dspValue.ToStringSignedInt();
					if (Marshal.IsComObject(dspValue)) Marshal.ReleaseComObject(dspValue);
					if (Marshal.IsComObject(v)) Marshal.ReleaseComObject(v);
					break;
				}
			}
			ProcessNewBreakpointExpressions();
		}

		/// <summary>
		/// Answers the dialog's boolean query from the defaults of a new breakpoint of the selected
		/// template; a value that does not parse leaves e.Boolean unchanged.
		/// </summary>
		private void m_NewDialogDataProvider_QueryBooleanEvent(NewDialogDataProvider.BooleanEventArgs e)
		{
			// Create breakpoint
			try
			{
				uint type			= m_NewDialogDataProvider.GetTemplateType(m_NewDialogDataProvider.SelectedTemplateIndex);
				CodeComposer.Breakpoint breakpoint  = this.BreakpointManager.CreateBreakpoint(type);
				SetDefaultPropertyHelper(ref breakpoint);
				CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;
				
				bool hidden, hidden2;
                e.Boolean			= Boolean.Parse(BreakpointHelpers.GetBreakpointPropertyValue(breakpointProperties, e.Property, out hidden, out hidden2, this.ActiveXParent));
				if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
				if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			catch(Exception exp)
			{
				System.Diagnostics.Trace.WriteLine("m_NewDialogDataProvider_SubmitEvent exception: " + exp.Message);
				return;
			}
		}

		/// <summary>
		/// Answers a string query the same way, from a throwaway breakpoint with the template
		/// defaults.
		/// </summary>
		private void m_NewDialogDataProvider_QueryStringEvent(NewDialogDataProvider.StringEventArgs e)
		{
			// Create breakpoint
			try
			{
				uint type			= m_NewDialogDataProvider.GetTemplateType(m_NewDialogDataProvider.SelectedTemplateIndex);
				CodeComposer.Breakpoint breakpoint  = this.BreakpointManager.CreateBreakpoint(type);
				SetDefaultPropertyHelper(ref breakpoint);
				CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;

				bool hidden, hidden2;
                e.String			= BreakpointHelpers.GetBreakpointPropertyValue(breakpointProperties, e.Property, out hidden, out hidden2, this.ActiveXParent);
				if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
				if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			catch(Exception exp)
			{
				System.Diagnostics.Trace.WriteLine("m_NewDialogDataProvider_SubmitEvent exception: " + exp.Message);
				return;
			}
		}

		/// <summary>
		/// Lists a string property's allowed values and selects the current one; a property not
		/// found by path gets a single-entry list holding its current value.
		/// </summary>
		private void m_NewDialogDataProvider_QueryStringListEvent(NewDialogDataProvider.StringListEventArgs e)
		{
			// Create breakpoint
			try
			{
				uint type			= m_NewDialogDataProvider.GetTemplateType(m_NewDialogDataProvider.SelectedTemplateIndex);
				CodeComposer.Breakpoint breakpoint  = this.BreakpointManager.CreateBreakpoint(type);
				SetDefaultPropertyHelper(ref breakpoint);
				CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;
				
				bool hidden, hidden2;
                string currentValue = BreakpointHelpers.GetBreakpointPropertyValue(breakpointProperties, e.Property, out hidden, out hidden2, this.ActiveXParent);
				CodeComposer.BreakpointProperty property = BreakpointHelpers.GetBreakpointPropertyFromPath(e.Property, breakpointProperties);
				if (null != property)
				{
					CodeComposer.BreakpointStringProperty stringProp = property as CodeComposer.BreakpointStringProperty;
					if (null != stringProp)
					{
						System.Array allowedValues = stringProp.AllowedValues as System.Array;
						if (null != allowedValues)
						{
							e.StringList = new string[allowedValues.Length];
							for (int index = 0; index < allowedValues.Length; index ++)
							{
								e.StringList[index] = allowedValues.GetValue(index).ToString();
								if (currentValue == e.StringList[index])
									e.SelectedIndex = index;
							}
						}
					}
					
					if (Marshal.IsComObject(property)) Marshal.ReleaseComObject(property);
				}
				else
				{
					e.StringList = new String[]{currentValue};
				}
				if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
				if (Marshal.IsComObject(breakpoint)) Marshal.ReleaseComObject(breakpoint);
			}
			catch(Exception exp)
			{
				System.Diagnostics.Trace.WriteLine("m_NewDialogDataProvider_SubmitEvent exception: " + exp.Message);
				return;
			}
		}

		// Set default breakpoint properties based on hardware
		private void SetDefaultPropertyHelper(ref CodeComposer.Breakpoint breakpoint)
		{
			try
			{
				// Each default from the template is set in turn; errors from individual values are
				// ignored.
				CodeComposer.BreakpointProperties breakpointProperties = breakpoint.Properties;
			
				UIBuilder.IPropertyPair[] setting = m_NewDialogDataProvider.GetDefaultSetupProperties(m_NewDialogDataProvider.SelectedTemplateIndex);
				for (int i = 0; i < setting.Length; i ++)
				{
					string Name			= setting[i].Tag;
					string Expression	= setting[i].Value;
					string ErrorMsg		= null;
					BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, Name, Expression, out ErrorMsg);
				}
				
				breakpoint.Properties = breakpointProperties;
			
				if (Marshal.IsComObject(breakpointProperties)) Marshal.ReleaseComObject(breakpointProperties);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("SetDefaultPropertyHelper exception: " + e.Message);
				return;
			}
		}
		#endregion
		#region REGION_NAME Syncfusion Event Handler
		/// <summary>
		/// Cutting and pasting are refused, so the grid can only copy.
		/// </summary>
		private void BreakpointList_ClipboardCanCut(object sender, Syncfusion.Windows.Forms.Grid.GridCutPasteEventArgs e)
		{
			e.Result = false;
			e.Handled = true;
		}
		private void BreakpointList_ClipboardCanPaste(object sender, Syncfusion.Windows.Forms.Grid.GridCutPasteEventArgs e)
		{
			e.Result = false;
			e.Handled = true;
		}
		private void BreakpointList_CurrentCellRejectedChanges(object sender, System.EventArgs e)
		{
			this.CancelEdit = true;
		}
		/// <summary>
		/// Unless the drop-down was cancelled, the edit is ended (already done for Done) and the
		/// current cell moves to column 0.
		/// </summary>
		private void BreakpointList_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
		{
			GridCurrentCell CurrCell = this.BreakpointList.CurrentCell;
			if(e.PopupCloseType != Syncfusion.Windows.Forms.PopupCloseType.Canceled)
			{
				try
				{
					if(e.PopupCloseType != Syncfusion.Windows.Forms.PopupCloseType.Done)
						CurrCell.EndEdit();
					CurrCell.MoveTo( CurrCell.RowIndex, 0);
				}
				catch {}
				return;
			}
		}
		/// <summary>
		/// No drop-down opens while disconnected or on a system breakpoint's row.
		/// </summary>
		private void BreakpointList_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
		{
			if (!this.TargetConnected)
			{
				e.Cancel = true;
				return;
			}
			int nRow				= this.BreakpointList.CurrentCell.RowIndex;
			BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
			if (item != null && item.Breakpoint.System == true)
			{
				e.Cancel	= true;
			}
		}
		private void BreakpointList_CurrentCellChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int nRow				= this.BreakpointList.CurrentCell.RowIndex;
			BreakpointPropertyItem item		= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
			// && binds before ||, so the change is cancelled on a system breakpoint's row or
			// whenever the target is disconnected.
			if (item != null && item.Breakpoint.System == true || !TargetConnected)
			{
				e.Cancel	= true;
			}
		}
		/// <summary>
		/// Allows editing only while connected, outside the last column, on user breakpoints and on
		/// cells with a known value. It also records the text needed to detect or undo the edit.
		/// </summary>
		private void BreakpointList_CurrentCellStartEditing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.TargetConnected)
			{
				e.Cancel = true;
				return;
			}

			int nCol				= this.BreakpointList.CurrentCell.ColIndex;
			int nRow				= this.BreakpointList.CurrentCell.RowIndex;
			if (nCol == this.BreakpointList.ColCount)
			{
				e.Cancel            = true;
				return;
			}
			
			BreakpointPropertyItem item		= (BreakpointPropertyItem) this.BreakpointList[nRow, 0].Tag;
			if (item != null && item.Breakpoint.System == true)
			{
				e.Cancel        = true;
				return;
			}
			if (BreakpointList[nRow, nCol].Text == BreakpointHelpers.kUnknownProperty)
			{
				e.Cancel        = true;
				return;
			}

			this.UnmodifiedCurrentEditText = BreakpointList[nRow, nCol].Text;
			this.CancelEdit		= false;
			GridCurrentCell cc	= this.BreakpointList.CurrentCell;
			Syncfusion.Windows.Forms.Grid.GridTextBoxControl tb	= cc.Renderer.Control as Syncfusion.Windows.Forms.Grid.GridTextBoxControl;
			Syncfusion.Windows.Forms.Grid.GridListBoxControl lb	= cc.Renderer.Control as Syncfusion.Windows.Forms.Grid.GridListBoxControl;
			if (tb != null)
			{
				try
				{
					if (ColumnPref.HasInfoProperties((XmlNode) ColumnConfMap[nCol]))
					{
						// Removes the parenthesized info suffix added by UpdateBreakpointItem; for
						// example "main (0x100)" becomes "main".
						int IndexStart		= tb.Text.LastIndexOf("(");
						int IndexEnd			= tb.Text.IndexOf(")");
						if ( IndexStart >= 0 && IndexEnd >= 0 && IndexStart <= IndexEnd)
						{
							tb.Text					= tb.Text.Substring(0, IndexStart);
                            tb.Text                 = tb.Text.Trim();
						}
					}
				}
				catch {}
			}
			if (tb != null)
			{
				tb.Focus();
				tb.SelectAll();
			}
			// The cell text is read again here rather than taken from the text box.
			CurrentEditText						= BreakpointList[nRow, nCol].Text;
            CurrentEditText = CurrentEditText.Trim();
			CurrentEditRow						= nRow;
			CurrentEditCol						= nCol;
		}
		/// <summary>
		/// Applies the edit unless it was cancelled or the text box text is unchanged; both of
		/// those cases restore the original text.
		/// </summary>
		private void BreakpointList_CurrentCellEditingComplete(object sender, EventArgs e)
		{
			int nRow							= this.BreakpointList.CurrentCell.RowIndex;
			int nCol							= this.BreakpointList.CurrentCell.ColIndex;
			if (this.CancelEdit)
			{
				this.BreakpointList[nRow, nCol].Text	= this.UnmodifiedCurrentEditText;
				return;
			}
			
			string NewText						= BreakpointList[nRow, nCol].Text;
			// Equal length plus a match at position 0 means the text is identical.
			if (CurrentEditText.IndexOf(NewText) == 0 && CurrentEditText.Length == NewText.Length && BreakpointList[nRow, nCol].CellType == "TextBox")
			{
				BreakpointList[nRow, nCol].Text	= this.UnmodifiedCurrentEditText;
				return;
			}
			this.ModifyBreakpointValue(nRow, nCol, NewText);
		}
		private void BreakpointList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter commits an edit; Escape cancels it and leaves the cell.
			if (e.KeyData==System.Windows.Forms.Keys.Enter || e.KeyData==System.Windows.Forms.Keys.Return)
			{
				if (this.BreakpointList.CurrentCell.IsEditing)
				{
					this.BreakpointList.CurrentCell.EndEdit();
					e.Handled = true;
					return;
				}
			}
			else if (e.KeyData==System.Windows.Forms.Keys.Escape)
			{
				if (this.BreakpointList.CurrentCell.IsEditing)
				{
					GridCurrentCell CurrCell = this.BreakpointList.CurrentCell;
					this.CancelEdit = true;
					CurrCell.CancelEdit();
					CurrCell.MoveTo( CurrCell.RowIndex, 0);
					this.BreakpointList.Refresh();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Clicking a configured column header sorts by that column. Selected rows are remembered
		/// by their tags so they can be reselected after the rows move, and group filters are
		/// applied again.
		/// </summary>
		private void BreakpointList_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
		{
			if (e.MouseEventArgs.Button == MouseButtons.Left && e.RowIndex == 0
				&& e.ColIndex > this.BreakpointList.Cols.FrozenCount && e.ColIndex < this.BreakpointList.ColCount)
			{
                System.Collections.ArrayList Selected	= new System.Collections.ArrayList();
				GridRangeInfoList rangeList				= this.BreakpointList.Selections.GetSelectedRows(true, false);
				for (int nRange = 0; nRange < rangeList.Count; nRange ++)
				{
					for (int nRow = rangeList[nRange].Top; nRow <= rangeList[nRange].Bottom; nRow ++)
					{
						Selected.Add(this.BreakpointList[nRow, 0].Tag);
					}
				}

				this.BreakpointList.CurrentCell.CancelEdit();
				this.BreakpointList.CurrentCell.MoveTo(this.BreakpointList.CurrentCell.RowIndex, 0);
				this.BreakpointList.BeginUpdate();
				this.BreakpointList.SortColumn(e.ColIndex);
				this.UpdateHiddenRows();
				if (Selected.Count > 0)
					this.ReselectRows(Selected);
				this.BreakpointList.EndUpdate();
				this.BreakpointList.Refresh();
				this.BreakpointList.Rows.FrozenCount = 0;
			}
		}
		/// <summary>
		/// Columns are hidden only by this control's own code, which sets InternalHidding.
		/// </summary>
		private void BreakpointList_ColsHiding(object sender, Syncfusion.Windows.Forms.Grid.GridRowColHidingEventArgs e)
		{
			if (this.InternalHidding == false)
				e.Cancel	= true;
		}
		/// <summary>
		/// Columns 0 to kFrozenColCount and the last column cannot be resized. A double-click fits
		/// the columns to their contents, including headers.
		/// </summary>
		private void BreakpointList_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
		{
			bool HiddenColumn	= false;
			for (int i = 0; i <= kFrozenColCount; i ++)
			{
				if (!HiddenColumn)
					HiddenColumn |= e.Columns.Contains(GridRangeInfo.Col(i));
			}
			if (HiddenColumn || e.Columns.Contains(GridRangeInfo.Col(this.BreakpointList.ColCount)))
			{
				e.Cancel		= true;
				return;
			}
			if (e.Reason == GridResizeCellsReason.MouseDoubleClick)
			{
				this.BreakpointList.ColWidths.ResizeToFit(e.Columns, Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions.IncludeHeaders);
				e.Cancel	= true;
			}
		}

		/// <summary>
		/// Saves the new width of each configured column in the changed range.
		/// </summary>
		private void BreakpointList_ColWidthsChanged(object sender, Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventArgs e)
		{
			for (int nCol = e.From; nCol < this.ColumnConfMap.Count && nCol <= e.To; nCol ++)
			{
				XmlNode column					= (XmlNode) this.ColumnConfMap[nCol];
				if (column != null)
				{
					this.ColumnPref.SetColumnWidth(column, this.BreakpointList.GetColWidth(nCol));
				}
			}
		}
		/// <summary>
		/// Keeps ColumnConfMap in the same order as the grid columns. Preference indexes are the
		/// grid column minus kFrozenColCount + 1; moving column 5 to 7 shifts map entries 6 and 7
		/// down one and calls MoveColumn(1, 3).
		/// </summary>
		private void BreakpointList_ColsMoved(object sender, Syncfusion.Windows.Forms.Grid.GridRangeMovedEventArgs e)
		{
			if (e.From < e.Target)
			{
				XmlNode MovedColumn		= (XmlNode) ColumnConfMap[e.From];
				for (int i = e.From; i < e.Target; i ++)
				{
					ColumnConfMap[i]	= ColumnConfMap[i + 1];
				}
				ColumnConfMap[e.Target]	= MovedColumn;
			}
			else
			{
				XmlNode MovedColumn			= (XmlNode) ColumnConfMap[e.From];
				for (int i = e.From; i > e.Target; i --)
				{
					ColumnConfMap[i]		= ColumnConfMap[i - 1];
				}
				ColumnConfMap[e.Target]		= MovedColumn;
			}
			ColumnPref.MoveColumn(e.From - kFrozenColCount - 1, e.Target - kFrozenColCount - 1);
		}
		/// <summary>
		/// Refreshes the property window and toolbar when the selection moves to another
		/// breakpoint, covers several rows or is made with the mouse; a keyboard selection change
		/// first commits any edit.
		/// </summary>
		private void BreakpointList_SelectionChanged(object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangedEventArgs e)
		{
			this.BreakpointList.BeginUpdate();
			if (e.Range != null)
			{
				if (e.Reason == GridSelectionReason.KeyboardChanged && this.BreakpointList.CurrentCell.IsEditing)
				{
					Internal_SelChange = true;
					this.BreakpointList.CurrentCell.EndEdit();
				}
				
				BreakpointPropertyItem item	= (BreakpointPropertyItem) this.BreakpointList[e.Range.Top, 0].Tag;
				if ((item != null && item.Properties != m_ActiveProperties) || e.Range.Bottom != e.Range.Top)
				{
					this.UpdatePropertyWindow(false, false);
					this.UpdateToolbar();
				}
				else if (e.Reason == GridSelectionReason.MouseChanged && e.Range.Top == e.Range.Bottom)
				{
					this.UpdatePropertyWindow(false, false);
					this.UpdateToolbar();
				}
			}
			this.BreakpointList.EndUpdate();
			this.BreakpointList.Refresh();
		}
		/// <summary>
		/// The header row can never become the current cell, and any open drop-down closes when the
		/// cell moves.
		/// </summary>
		private void BreakpointList_CurrentCellMoving(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellMovingEventArgs e)
		{
			if (e.RowIndex <= 0)
			{
				e.Cancel		= true;
			}
			this.BreakpointList.CurrentCell.CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType.Canceled);
		}
		private void BreakpointList_CurrentCellMoved(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellMovedEventArgs e)
		{
		}
		/// <summary>
		/// Draws a red corner triangle on the type icon of rows with unsubmitted property edits. It
		/// also paints the selection color over the current cell when it is selected.
		/// </summary>
		private void BreakpointList_CellDrawn(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
		{
			// Renderer red triangle if property is modified
			if (e.ColIndex == kBreakpointIconCol)
			{
				BreakpointPropertyItem properties	= (BreakpointPropertyItem) this.BreakpointList[e.RowIndex, 0].Tag;
				if (properties != null && properties.Builder.IsModified == true)
				{
					// The corner sits kFrozenColCount - 2 pixels inside the cell and each leg is 5
					// pixels long; for a cell at (100, 20) the points are (101, 21), (106, 21) and
					// (101, 26).
					using (System.Drawing.SolidBrush RBrush = new SolidBrush(Color.Red))
					e.Graphics.FillPolygon(RBrush, new Point[]{
						new Point(e.Bounds.X + kFrozenColCount - 2, e.Bounds.Y + kFrozenColCount - 2),
						new Point(e.Bounds.X + kFrozenColCount - 2 + 5, e.Bounds.Y + kFrozenColCount - 2),
						new Point(e.Bounds.X + kFrozenColCount - 2, e.Bounds.Y + kFrozenColCount - 2 + 5)
					});
				}
			}

			// Renderer highlight selection before mouse up event is fired
			GridCurrentCell CurrentCell = this.BreakpointList.CurrentCell;
			if (e.ColIndex == CurrentCell.ColIndex && e.RowIndex == CurrentCell.RowIndex)
			{
				GridRangeInfoList rangeList = this.BreakpointList.Selections.GetSelectedRows(true, false);
				
				for (int nRange = 0; nRange < rangeList.Count; nRange ++)
				{
					for (int nRow = rangeList[nRange].Top; nRow <= rangeList[nRange].Bottom; nRow ++)
					{
						if (e.RowIndex == nRow)
						{
							System.Drawing.SolidBrush brush = new SolidBrush(this.BreakpointList.AlphaBlendSelectionColor);
							try
							{
								e.Graphics.FillRectangle(brush, e.Bounds);
							}
							finally
							{
								if ( null != brush )
									brush.Dispose();
							}
							return;
						}
					}
				}
			}
		}
		private void BreakpointList_DrawCell(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
		{
		}
		/// <summary>
		/// The grid's own toggle is always cancelled. The enable checkbox calls the manager, and
		/// the rows update from its callbacks. Other checkbox columns send the negated value, as
		/// "True" or "False", through ModifyBreakpointValue.
		/// </summary>
		private void BreakpointList_CheckBoxClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
		{
			if (!this.TargetConnected)
			{
				e.Cancel = true;
				return;
			}

			e.Cancel		= true;
			bool b			= false;
			object o		= this.BreakpointList[e.RowIndex, e.ColIndex].CellValue;
			if (o.GetType() != typeof(string))
				b			= (bool) o;
			
			if (e.ColIndex == kEnableBreakpointCheckboxCol)
			{
				BreakpointPropertyItem item = (BreakpointPropertyItem) this.BreakpointList[e.RowIndex, 0].Tag;
				try
				{
					if (item != null && item.Breakpoint.System == true)
					{
						e.Cancel	= true;
						return;
					}
					if (!b)
					{
						BreakpointManager.Enable(item.Breakpoint);
						UpdatePropertyWindow(false, true);
					}
					else
					{
						BreakpointManager.Disable(item.Breakpoint);
						UpdatePropertyWindow(false, true);
					}
				}
				catch
				{
					string errorMsg			= BreakpointHelpers.GetEnableBreakpointErrorMsg(item.Breakpoint);
					this.ActiveXParent.OutputMsg(errorMsg, ErrorMessages.kErrorPrompt);
					this.RefreshUI();
				}
			}
			else
				// User define boolean property
			{
				ModifyBreakpointValue(e.RowIndex, e.ColIndex, (!b).ToString());
			}
		}
		/// <summary>
		/// Releasing the mouse outside any cell commits the edit in progress.
		/// </summary>
		private void BreakpointList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int nRow, nCol;
			bool cell			= this.BreakpointList.PointToRowCol(new Point(e.X, e.Y), out nRow, out nCol);
			if (cell == false)
			{
				GridCurrentCell CurrCell = this.BreakpointList.CurrentCell;
				if(CurrCell.IsEditing)
					CurrCell.EndEdit();
			}
		}

		/// <summary>
		/// Navigation keys set Internal_SelChange so that a replace caused by the move keeps the
		/// new current row. Delete is handled through ProcessKeys.
		/// </summary>
		private void BreakpointList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down
				|| e.KeyCode == System.Windows.Forms.Keys.PageUp || e.KeyCode == System.Windows.Forms.Keys.PageDown)
				Internal_SelChange		= true;
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
				e.Handled = true;
		}
		#endregion
		#region REGION_NAME Toolbar Handlers
		/// <summary>
		/// Runs the action of each toolbar button. Any edit is cancelled first, so every action
		/// starts from the committed cell values.
		/// </summary>
		private void Toolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			CancelEditing();
            GridRangeInfoList rangeList	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			int iCount			= 0;
			int iRow			= 0;
			
            GridRangeInfoList ranges	= this.BreakpointList.Selections.GetSelectedRows(true, false);
			for (int j = 0; j < ranges.Count; j ++)
			{
				for (iRow = ranges[j].Top; iRow <= ranges[j].Bottom; iRow ++)
				{
					iCount			+= 1;
				}
			}
			iRow				-= 1;
			if(e.Button == this.TB_New)
			{
				DeactiveCurrentCell();
				// New opens the provider's default template, if it has one; its submit continues
				// in m_NewDialogDataProvider_SubmitEvent.
				int templateIndex = m_NewDialogDataProvider.GetDefaultTemplateIndex();
				if (templateIndex >= 0)
				{
					m_NewDialogDataProvider.TemplateSelected(templateIndex);
				}
				this.RefreshUI();
			}
			else if(e.Button == this.TB_Remove)	
			{
				this.RemoveSelectedBreakpoint();
			}
			else if(e.Button == this.TB_EnableAll)	
			{
				this.EnableAllBreakpoints(true);
			}
			else if(e.Button == this.TB_DisableAll)
			{
				this.EnableAllBreakpoints(false);
			}
			else if(e.Button == this.TB_RemoveAll)	
			{
				this.RemoveAllBreakpoint();
			}
			else if(e.Button == this.TB_Properties)	
			{
				this.OpenPropertyWindow();
			}
			else if(e.Button == this.TB_GotoSource)	
			{
				try
				{
					// Goto tries the source window first, then disassembly if it is available for
					// this row, then the memory window.
					if (!this.OpenSourceWindow())
					{
                        if (this.menuGotoDasmWnd.Enabled)
                        {
                            if (!this.OpenDisassemblyWindow())
                                this.OpenMemoryWindow();
                        }
                        else
                            this.OpenMemoryWindow();
					}
				}
                catch { }
			}
			else if (e.Button == this.TB_Columns)
			{
                // Index 10 is TB_Columns in the order the buttons were added to the toolbar, so
                // the menu opens just under it.
                int iBottom = Toolbar.Buttons[10].Rectangle.Bottom;
                int iLeft = Toolbar.Buttons[10].Rectangle.Left + 4;
				this.ColumnMenu.Show(this.Toolbar, new System.Drawing.Point(iLeft, iBottom));
			}
			else if (e.Button == this.TB_FilterGroup)
			{
				// The group dialog edits every group except Default Group. Names it adds are
				// created, and listed groups it no longer contains are deleted.
				StringCollection groups			= new StringCollection();
				uint nGroups	= this.BreakpointManager.NumGroups;
				for (uint i = 0; i < nGroups; i ++)
				{
					string group = this.BreakpointManager.get_Group(i);
					if (group != "Default Group")
						groups.Add(group);
				}
				GroupDialog dlg			= new GroupDialog(groups);
				dlg.ShowDialog(this);
				
				if (dlg.DialogResult == DialogResult.OK)
				{
					StringCollection NewGroups	= dlg.GroupNames;
					for (int i = 0; i < NewGroups.Count; i ++)
					{
						string groupName			= NewGroups[i].Trim();
						if ( groupName.Length > 0 && !groups.Contains(groupName) == true)
						{
							try
							{
								this.BreakpointManager.CreateGroup(NewGroups[i]);
							}
							catch{}
						}
					}
					for (int i = 0; i < groups.Count; i ++)
					{
						if (!NewGroups.Contains(groups[i]))
						{
							this.BreakpointManager.DeleteGroup(groups[i]);
						}
					}
				}
				dlg.Dispose();
				RefreshUI();
			}
			else if(e.Button == this.TB_LoadConfiguration)	
			{
				try
				{
					OpenFileDialog dialog		= new OpenFileDialog();
					dialog.Title				= "Load breakpoint configuration";
					dialog.AddExtension			= false;
					dialog.FilterIndex			= 2;
					dialog.Filter				= "All files (*.*)|*.*|Breakpoint configuration (*.xml)|*.xml";
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						// The manager returns a non-empty string to report a problem, and it is
						// shown to the user; any exception is reported as a failed restore.
						string result = this.BreakpointManager.RestoreConfiguration(dialog.FileName);
						if (result != null && result.Length > 0)
						{
							this.ActiveXParent.OutputMsg(result, ErrorMessages.kErrorPrompt);
						}
					}
					RefreshUI();
				}
				catch(System.Exception e2)
				{
					if (ActiveXParent != null)
					{
						this.ActiveXParent.OutputMsg("Failed to restore breakpoint configuration. "+ e2.Message, ErrorMessages.kErrorPrompt);
						RefreshUI();
					}
				}
			}
			else if(e.Button == this.TB_SaveConfiguration)
			{
				try
				{
					SaveFileDialog dialog		= new SaveFileDialog();
					dialog.Title				= "Save breakpoint configuration";
					dialog.AddExtension			= true;
					dialog.DefaultExt			= "xml";
					dialog.FilterIndex			= 1;
					dialog.Filter				= "Breakpoint configuration (*.xml)|*.xml";
					if(DialogResult.OK == dialog.ShowDialog())
					{
						// Same convention as loading: a non-empty result is shown to the user.
						string result = this.BreakpointManager.SaveConfiguration(dialog.FileName);
						if (result != null && result.Length > 0)
						{
							this.ActiveXParent.OutputMsg(result, ErrorMessages.kErrorPrompt);
						}
					}
					RefreshUI();
				}
				catch(System.Exception e2)
				{
					if (ActiveXParent != null)
					{
						this.ActiveXParent.OutputMsg("Failed to save breakpoint configuration. "+ e2.Message, ErrorMessages.kErrorPrompt);
						RefreshUI();
					}
				}
			}
		}
		/// <summary>
		/// Opening any drop-down first cancels the current edit.
		/// </summary>
		private void Toolbar_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			this.CancelEditing();
			this.RefreshUI();
		}
		#endregion
	}
}
