/*
 * Hosts the viewer control and ties together the connection manager, grid controller, status panel
 * and one CtrvCoreHdlr per viewable core to run the read-and-display cycle. When the connection
 * manager reports Connected, the properties are built, their change events are subscribed, and a
 * handler is made for each task item that supports tag RAM decoding. RefreshWindow then flushes
 * each core's memory server, and ReadAndDisplayCacheLines has every halted, connected core re-read
 * its lines. Results are shown at once, or later through coreHdlr_OnMemoryAnalysisComplete when
 * analysis is still running. Property changes feed back into the same cycle, and the
 * ICtrvTargetObserver members take keys, scrolling and printing from the host.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using CacheTagRamViewer.Properties;
using CacheTagRamViewer.VirtualGrid;


using CtrvAdaptor;

using CcsMemoryServer;
using CcsMemoryServer.MemoryAttributeHandlers;
using Syncfusion.Windows.Forms.Grid;

using System.Runtime.CompilerServices;



namespace CacheTagRamViewer
{
	/// <summary>
	/// Many of the ICtrvTargetObserver members below have empty bodies and do nothing in this view.
	/// </summary>
	public class FormCacheView : UserControl, ICtrvTargetObserver
	{		
		private string homeDir = Application.StartupPath;
		private string pluginTitle = "Cache Tag RAM Viewer";
		/// <summary>
		/// True while a read pass owns the progress bar. It is reported to updaters on a
		/// GetProperties command.
		/// </summary>
		private bool isProgressBarShared = false;
		private bool initializationComplete = false;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlCacheView;		
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnFileSave;				
		private CtrvStatusPanel pnlStatus;
		private System.Windows.Forms.Button btnShowProperties;		
		private CtrvNoSupportedDevicesConnectedPanel pnlNotConnected;
		

		private CtrvVirtualGrid virtualGrid;	
		/// <summary>
		/// Stays null until SetParentActiveXControl is called; until then SetTitle does nothing.
		/// </summary>
		private CACHETAGRAMVIEWERLib._DCacheTagRAMViewer m_parentControl = null;
		

		private bool connectedToCcs = false;
		private CtrvProperties properties = null;
		private CtrvGridController gridController = null;

		private CtrvPluginAdaptor pluginAdaptor = null;
		private CacheTagRamViewer.Properties.CtrvPropertyMgr propertyMgr = null;
		/// <summary>
		/// False until LoadSymbols has run since the last connection. The read paths load symbols
		/// lazily when ShowSymbols is on and this is false.
		/// </summary>
		private bool symbolsLoaded = false;
		private CtrvCacheControlPanelList listOfCacheControlPanels = null;

		
		private CtrvMemoryWindowMgr memoryWindowMgr = null;

		private CtrvLogMgr logMgr = null;
		/// <summary>
		/// Default name offered by the save dialog.
		/// </summary>
		private string SaveToFileName = "CacheTagRam.xml";

		/// <summary>
		/// Handle to connection manager
		/// </summary>
		internal CtrvConnectionMgr connectionMgr = null;
		/// <summary>
		/// List of CtrvCoreHdlr (one entry per CPU core)
		/// </summary>
		private ArrayList listOfCores = null;

		
		private ToolTip btnToolTip = null;



		public FormCacheView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
			// The plugin adaptor is built over the connection manager, so the manager must exist
			// first. properties and propertyMgr stay null until the first Connected event, so
			// methods that read them either check for null or run only after that event.
			connectionMgr = new CtrvConnectionMgr(this);
			properties = null;
			propertyMgr = null;
			pluginAdaptor = new CtrvPluginAdaptor(connectionMgr);
			connectionMgr.OnConnectionStatusChanged +=new CtrvConnectionMgr.OnConnectionStatusChangedEventHandler(CtrvConnectionMgr_OnConnectionStatusChanged);
			connectionMgr.OnDspTaskItemCacheTagEnabledStatusChanged +=new EventHandler(CtrvConnectionMgr_OnDspTaskItemCacheTagEnabledStatusChanged);
			listOfCores = new ArrayList();
			// The control panels live inside pnlCacheView and line up with the grid's left edge.
			// This and the grid controller need the grid that InitializeComponent created.
			listOfCacheControlPanels = new CtrvCacheControlPanelList(pnlCacheView);
			listOfCacheControlPanels.Left = virtualGrid.Left;
			gridController = new CtrvGridController(virtualGrid);
			
			pnlCacheView.Parent = this;
			// Docked at the bottom, the status panel's Top is the lower limit UpdateLayout uses
			// for the grid's height.
			pnlStatus.Parent = pnlCacheView;
			pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;			

			pnlNotConnected.Parent = pnlCacheView;
			// UpdateLayout shows this notice and moves the grid down by its height when there are
			// no control panels.
			pnlNotConnected.Dock = System.Windows.Forms.DockStyle.Top;
			
			symbolsLoaded = false;
			gridController.UpdateProgressBar +=new EventHandler(UpdateProgressBarCmdHandler);
			gridController.UpdateStatusBar +=new EventHandler(gridController_UpdateStatusBar);
			gridController.OnCacheLineClicked +=new CtrvGridController.OnCacheLineClickedEventHandler(gridController_OnCacheLineClicked);

			
			// Wheel events on this control are passed to the grid's own wheel handler.
			MouseWheel +=new MouseEventHandler(FormCacheView_MouseWheel);


			memoryWindowMgr = new CtrvMemoryWindowMgr();

			// Each button's tooltip text is set in that button's MouseEnter handler, not here.
			btnToolTip = new ToolTip();
			btnToolTip.Active = true;
			btnToolTip.ShowAlways = true;
			btnToolTip.InitialDelay = 500;
			btnToolTip.AutomaticDelay = 500;
			
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCacheView));
			this.toolTip1 = new ToolTip(this.components);
			this.virtualGrid = new CtrvVirtualGrid(this.components);
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnFileSave = new System.Windows.Forms.Button();
			this.btnShowProperties = new System.Windows.Forms.Button();
			this.pnlCacheView = new System.Windows.Forms.Panel();
			this.pnlStatus = new CtrvStatusPanel();
			this.pnlNotConnected = new CtrvNoSupportedDevicesConnectedPanel();
			this.pnlCacheView.SuspendLayout();
			this.SuspendLayout();
			//
			// toolTip1
			//
			this.toolTip1.ShowAlways = true;
			//
			// virtualGrid
			//
			this.virtualGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.virtualGrid.BackColor = System.Drawing.SystemColors.Control;
			this.virtualGrid.Location = new System.Drawing.Point(24, 0);
			this.virtualGrid.Name = "virtualGrid";
			this.virtualGrid.RowCount = 50;
			this.virtualGrid.ScrollBarScaleFactor = 0.9;
			this.virtualGrid.Size = new Size(579, 120);
			this.virtualGrid.TabIndex = 61;
			this.toolTip1.SetToolTip(this.virtualGrid, "Double-click on row to open memory window at that address");
			this.virtualGrid.TopRowIndex = 0;
			this.virtualGrid.OnShowCacheLineInMemoryWindow += new CtrvVirtualGrid.OnShowCacheLineInMemoryWindowHandler(this.virtualGrid_OnShowCacheLineInMemoryWindow);
			this.virtualGrid.OnTopRowIndexChanged += new EventHandler(this.virtualGrid_OnTopRowIndexChanged);
			this.virtualGrid.Resize += new EventHandler(this.gridControl_Resize);
			//
			// btnRefresh
			//
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefresh.ForeColor = System.Drawing.SystemColors.Control;
			this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
			this.btnRefresh.Location = new Point(0, 0);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(24, 26);
			this.btnRefresh.TabIndex = 59;
			this.btnRefresh.TextAlign = ContentAlignment.MiddleRight;
			this.btnRefresh.Click +=new EventHandler(this.btnRefresh_Click);
			this.btnRefresh.MouseEnter +=new EventHandler(this.btnRefresh_MouseEnter);
			//
			// btnFileSave
			//
			this.btnFileSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFileSave.ForeColor = System.Drawing.SystemColors.Control;
			this.btnFileSave.Image = ((System.Drawing.Image)(resources.GetObject("btnFileSave.Image")));
			this.btnFileSave.ImageAlign = ContentAlignment.MiddleRight;
			this.btnFileSave.Location = new Point(0, 48);
			this.btnFileSave.Name = "btnFileSave";
			this.btnFileSave.Size = new Size(24, 26);
			this.btnFileSave.TabIndex = 60;
			this.btnFileSave.TextAlign = ContentAlignment.MiddleRight;
			this.btnFileSave.Click +=new EventHandler(this.btnFileSave_Click);			
			this.btnFileSave.MouseEnter +=new EventHandler(this.btnFileSave_MouseEnter);
			//
			// btnShowProperties
			//
			this.btnShowProperties.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnShowProperties.ForeColor = System.Drawing.SystemColors.Control;
			this.btnShowProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnShowProperties.Image")));
			this.btnShowProperties.Location = new Point(0, 24);
			this.btnShowProperties.Name = "btnShowProperties";
			this.btnShowProperties.Size = new Size(24, 26);
			this.btnShowProperties.TabIndex = 63;
			this.btnShowProperties.TextAlign = ContentAlignment.MiddleRight;
			this.btnShowProperties.Click +=new EventHandler(this.btnShowProperties_Click);
			this.btnShowProperties.MouseEnter +=new EventHandler(this.btnShowProperties_MouseEnter);
			//
			// pnlCacheView
			//
			this.pnlCacheView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pnlCacheView.BackColor = System.Drawing.SystemColors.Control;
			this.pnlCacheView.Controls.Add(this.btnShowProperties);
			this.pnlCacheView.Controls.Add(this.pnlStatus);
			this.pnlCacheView.Controls.Add(this.virtualGrid);
			this.pnlCacheView.Controls.Add(this.btnFileSave);
			this.pnlCacheView.Controls.Add(this.btnRefresh);
			this.pnlCacheView.Location = new Point(0, 0);
			this.pnlCacheView.Name = "pnlCacheView";
			this.pnlCacheView.Size = new Size(599, 147);
			this.pnlCacheView.TabIndex = 53;
			//
			// pnlStatus
			//
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlStatus.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pnlStatus.Location = new Point(0, 123);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new Size(599, 24);
			this.pnlStatus.StrActionStatus = "Not initialized";
			this.pnlStatus.StrCacheLineDetails = "";
			this.pnlStatus.TabIndex = 62;
			this.pnlStatus.OnScrollRight += new EventHandler(this.pnlStatus_OnScrollRight);
			this.pnlStatus.OnScrollLeft += new EventHandler(this.pnlStatus_OnScrollLeft);
			//
			// FormCacheView
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pnlCacheView);
			this.Name = "FormCacheView";
			this.Size = new Size(598, 148);
			this.pnlCacheView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public CtrvVirtualGrid VirtualGrid
		{
			get
			{
				return virtualGrid;
			}
		}

		#region Properties
		
		public string HomeDir
		{
			set
			{
				homeDir = value;
			}
			get
			{
				return homeDir;
			}
		}

		
		public string PluginTitle
		{
			set
			{
				pluginTitle = value;
				// The new title is copied into the properties when they exist and sent to the host
				// control through SetTitle.
				if (properties != null)
				{
					properties.WindowTitle = value;
				}
				SetTitle(pluginTitle);
			}
			get
			{
				return pluginTitle;
			}
		}

		
		public bool IsProgressBarShared
		{
			set
			{
				isProgressBarShared = value;
			}
			get
			{
				return isProgressBarShared;
			}
		}

		
		public bool InitializationComplete
		{
			set
			{
				// The event fires only when true is assigned, and before the field changes, so a
				// handler that reads InitializationComplete still sees the old value.
				if (value == true && OnInitializationComplete != null)
				{
					OnInitializationComplete(this, EventArgs.Empty);
				}
				initializationComplete = value;
			}
			get
			{
				return initializationComplete;
			}
		}


		/// <summary>
		/// Synchronized on the event makes subscribing and unsubscribing lock this instance.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event EventHandler OnInitializationComplete;

		#endregion


		#region ViewHelper methods

		/// <summary>
		/// Re-reads every halted, connected core and combines their counts into one status line. It
		/// returns at once until properties exist, which is before the first Connected event.
		/// </summary>
		private void ReadAndDisplayCacheLines()
		{
			int numActiveCacheLinesRead = 0;
			int numValidCacheLines = 0;
			int numDirtyCacheLines = 0;
			
			if (properties == null)
			{
				return;
			}
			bool isMemoryAnalysisInProgress = false;
			bool isMemoryAnalysisOneCoreInProgress = false;
			string scratchString;			

			
			// The bar stays marked as shared for the whole pass. It is released here only when no
			// core is still analysing; otherwise coreHdlr_OnMemoryAnalysisComplete releases it.
			IsProgressBarShared = true;
			pnlStatus.ProgressBar1.Value = 0;
			if (properties.ShowSymbols && symbolsLoaded == false)
			{
				LoadSymbols();
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{

				foreach (CtrvCoreHdlr coreHdlr in listOfCores)
				{
					// A running core is reported to the output window and skipped, and a
					// disconnected core is skipped silently. In both cases its handler list is not
					// cleared.
					if (coreHdlr.IsRunning)
					{
						pluginAdaptor.SendMessageToOutputWindow("Cannot display cache tag RAM for Core " + coreHdlr.StrCoreId + ":" + coreHdlr.DspTaskItem.TaskName + " while it is running.", Color.Black);
						continue;
					}
					if (coreHdlr.IsDisconnected)
					{
						continue;
					}
					
					// UpdateCoreView clears and re-reads this core. If any core is still
					// analysing, the whole pass counts as in progress.
					UpdateCoreView(coreHdlr, out isMemoryAnalysisOneCoreInProgress);
					if (isMemoryAnalysisOneCoreInProgress == true)
					{
						isMemoryAnalysisInProgress = true;
					}
					
					// Valid lines come from each displayed cache's tag RAM handler, while the read
					// count adds each displayed cache's full line count. Example: two displayed
					// caches of 512 lines with 100 and 40 valid lines give 1024 read and 140
					// valid.
					foreach (CcsMemoryTypeDescriptor md in coreHdlr.ControlPanel.ListOfCachesToDisplay)
					{
						numValidCacheLines += md.CacheTagRamHandler.GetNumValidCacheLines();
					}
					
					numDirtyCacheLines += coreHdlr.ListOfCacheLineHdlrs.NumDirtyCacheLines;
					
					foreach (CcsMemoryTypeDescriptor md in coreHdlr.ControlPanel.ListOfCachesToDisplay)
					{
						numActiveCacheLinesRead += md.NumCacheLines;
					}
				}

				// The summary is written and the bar hidden only once every core has finished. The
				// displayed figure is the grid controller's DisplayList count, which counts
				// symbols rather than lines in RowPerSymbol mode.
				if (isMemoryAnalysisInProgress == false)
				{
					int numDisplayableCacheLines = virtualGrid.RowCount;
					scratchString = "Cache Display complete: " + numActiveCacheLinesRead.ToString() + " cache lines read, ";
					if (properties.DisplayMode == EnumDisplayModes.RowPerSymbol)
					{
						scratchString += gridController.DisplayList.Count.ToString() + " cached symbols displayed";
					}
					else
					{
						scratchString += numValidCacheLines.ToString() + " valid, " + gridController.DisplayList.Count.ToString() + " displayed";
					}
					pnlStatus.StrActionStatus = scratchString;
					pnlStatus.ProgressBar1.Visible = false;
					IsProgressBarShared = false;
				}
				else
				{
					pnlStatus.StrActionStatus = "Cache Line Analysis in progress for " + numActiveCacheLinesRead.ToString() + " cache lines...";
				}
					
			}
			finally
			{
				// Runs even if a core read throws, so the wait cursor never stays on.
				Cursor.Current = Cursors.Default;
			}
		}



		/// <summary>
		/// Load the symbols for each Cache Line
		/// Always get symbols for every cache tag, so that symbol changes can be discovered
		/// </summary>
		private void LoadSymbols()
		{
			int totalNumSymbols = 0;
			
			pnlStatus.StrActionStatus = "Loading symbols...";
			Cursor.Current = Cursors.WaitCursor;			
			CtrvCacheSymbolMgr symbolMgr = null;
			// Symbols are sorted by name only when the grid sorts by symbol name; every other sort
			// option sorts them by address.
			EnumSymbolSortOptions sortBy = EnumSymbolSortOptions.SortByAdrs;
			if (properties.SortBy == EnumSortOptions.SymbolName)
			{
				sortBy = EnumSymbolSortOptions.SortByName;
			}
			foreach (CtrvCoreHdlr coreHdlr in listOfCores)
			{
				pnlStatus.StrActionStatus = "Getting symbols for " + coreHdlr.DspTaskItem.TaskName;
				symbolMgr = coreHdlr.DspTaskItem.CacheSymbolMgr;
				// Each core's symbol list is cleared and read again, then matched to its cache
				// lines twice: false for the current contents and true for the previous ones.
				symbolMgr.ClearSymbols();
				symbolMgr.SortBy = sortBy;
				symbolMgr.GetSymbols();
				coreHdlr.DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines(false, coreHdlr.ListOfCacheLineHdlrs);
				coreHdlr.DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines(true, coreHdlr.ListOfCacheLineHdlrs);
				totalNumSymbols += symbolMgr.ListOfSymbols.Count;
			}
			pnlStatus.StrActionStatus = totalNumSymbols.ToString() + " Symbols loaded.";
			Cursor.Current = Cursors.Default;
			// The flag is set even if no core returned any symbols, so the lazy loads do not
			// repeat until a new connection resets it.
			symbolsLoaded = true;
		}
		

		/// <summary>
		/// Clear all symbols that may have been loaded in previous runs
		/// </summary>
		private void ClearAllSymbols()
		{
			foreach (CtrvCoreHdlr coreHdlr in listOfCores)
			{
				foreach (CtrvCacheLineHdlr cacheLine in coreHdlr.ListOfCacheLineHdlrs)
				{
					// Clears both symbol sets: false for the current contents and true for the
					// previous ones.
					cacheLine.ClearSymbols(false);
					cacheLine.ClearSymbols(true);
				}
			}
		}
		
		/// <summary>
		/// Clean up all core handlers
		/// </summary>
		private void DestroyCoreHdlrs()
		{
			// Empties the panel list before the core list.
			listOfCacheControlPanels.Clear();
			listOfCores.Clear();
		}

		/// <summary>
		/// Create a corehandler for each connected core
		/// </summary>
		private void CreateCoreHdlrs()
		{
			// Because it starts from empty, calling this again rebuilds the handlers instead of
			// adding duplicates.
			DestroyCoreHdlrs();
			if (properties != null)
			{
				listOfCacheControlPanels.Top = 0;
				foreach (CtrvDspTaskItem dspTaskItem in connectionMgr.ListOfDspTaskItems)
				{
					// Task items without tag RAM decoding get no handler here.
					// CtrvConnectionMgr_OnDspTaskItemCacheTagEnabledStatusChanged adds one if
					// support appears later.
					if (dspTaskItem.IsCacheTagRamDecodingSupported)
					{
						CreateCoreHdlr(dspTaskItem);
					}
				}
				
				UpdateLayout();
			}
			// Runs even when properties is null, in which case the grid controller gets the list
			// that was just emptied.
			gridController.Config(listOfCores);
		}

		/// <summary>
		/// Create the core handlers and PerCore properties for this new core
		/// </summary>
		/// <param name="dspTaskItem"></param>
		private CtrvCoreHdlr CreateCoreHdlr(CtrvDspTaskItem dspTaskItem)
		{
			// Sets up one core: its panel joins the dashboard, its events are wired, it is added
			// to the core list and the grid, and its per-core properties are looked up by core ID.
			CtrvCoreHdlr coreHdlr = new CtrvCoreHdlr(dspTaskItem, propertyMgr, gridController, pnlCacheView);
			listOfCacheControlPanels.Add(coreHdlr.ControlPanel);
			coreHdlr.ControlPanel.Visible = true;
			coreHdlr.ControlPanel.BringToFront();
			coreHdlr.OnMemoryAnalysisComplete +=new EventHandler(coreHdlr_OnMemoryAnalysisComplete);
			coreHdlr.OnRefreshRequired +=new CtrvCoreHdlr.OnRefreshRequiredHandler(coreHdlr_OnRefreshRequired);
			listOfCores.Add(coreHdlr);
			gridController.AddCore(coreHdlr);
			coreHdlr.PerCoreProperties = properties.GetPerCoreProperties(coreHdlr.StrCoreId);

			//wire up callbacks if any per-core properties change
			foreach (IUserConfigurableProperty property in coreHdlr.PerCoreProperties.ListOfProperties)
			{
				// A change to any per-core property re-reads all cores. Form1_Closing removes
				// these subscriptions again.
				property.OnPropertyChanged +=new EventHandler(ReReadCacheTagRAMsOnPropertyChanged);
			}
			
			coreHdlr.UpdateProgressBar +=new EventHandler(UpdateProgressBarCmdHandler);
			coreHdlr.DspTaskItem.CacheSymbolMgr.UpdateProgressBar +=new EventHandler(UpdateProgressBarCmdHandler);
			// RefreshWindow(true) flushes and re-reads every listed core, so adding each handler
			// triggers a full pass.
			RefreshWindow(true);
			return coreHdlr;
		}

		private void UpdateLayout()
		{
			// Stacks the controls from the top: the panels first, then the grid, which fills down
			// to the status panel's Top. Example: panels at 0 with height 60 and the status panel
			// at 123 give the grid Top 60 and Height 63.
			virtualGrid.Top = listOfCacheControlPanels.Top + listOfCacheControlPanels.Height;
			if (listOfCacheControlPanels.Count == 0)
			{
				pnlNotConnected.Visible = true;
				// With no panels, the notice takes the space above the grid, so the grid starts
				// lower by the notice's height.
				virtualGrid.Top += pnlNotConnected.Height;
			}
			else
				
			{
				pnlNotConnected.Visible = false;
			}
			virtualGrid.Height = pnlStatus.Top - virtualGrid.Top;
			// The buttons follow the grid's top with 2-pixel gaps. With 26-pixel buttons and the
			// grid at 60, they sit at 60, 88 and 116.
			btnRefresh.Top = virtualGrid.Top;
			btnShowProperties.Top = btnRefresh.Top + btnRefresh.Height + 2;
			btnFileSave.Top = btnShowProperties.Top + btnShowProperties.Height + 2;
			
		}

		/// <summary>
		/// Anyone can update the progress bar through a generic interface
		/// Find out what kind of update it wants to perform and call the method
		/// best suited for that update
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpdateProgressBarCmdHandler(object sender, EventArgs e)
		{
			
			// The sender must implement IProgressBarUpdater. Its command selects one operation,
			// and GetProperties writes the bar's state back into the sender instead of changing
			// the bar.
			IProgressBarUpdater progressBarUpdater = sender as IProgressBarUpdater;
			EnumProgressBarUpdateCmd cmd = progressBarUpdater.ProgressBarCmd;

			switch (cmd)
			{
				case EnumProgressBarUpdateCmd.Hide:
				{
					pnlStatus.ProgressBar1.Visible = false;
					break;
				}
					
				case EnumProgressBarUpdateCmd.Show:
				{
					pnlStatus.ProgressBar1.Visible = true;
					break;
				}
					
				case EnumProgressBarUpdateCmd.Reset:
				{
					pnlStatus.ProgressBar1.Value = 0;
					break;
				}
				
				case EnumProgressBarUpdateCmd.GetProperties:
				{
					progressBarUpdater.ProgressBarCurrentValue = pnlStatus.ProgressBar1.Value;
					progressBarUpdater.ProgressBarMaxValue = pnlStatus.ProgressBar1.Maximum;
					progressBarUpdater.IsProgressBarShared = isProgressBarShared;
					break;
				}
				
				case EnumProgressBarUpdateCmd.SetMaximum:
				{
					pnlStatus.ProgressBar1.Maximum = progressBarUpdater.ProgressBarMaxValue;
					break;
				}
				
				case EnumProgressBarUpdateCmd.SetCurrentValue:
				{
					// Values above Maximum are clamped, because ProgressBar.Value throws outside
					// its range. Example: with Maximum 200, a value of 250 shows as 200.
					if (progressBarUpdater.ProgressBarCurrentValue <= pnlStatus.ProgressBar1.Maximum)
					{
						pnlStatus.ProgressBar1.Value = progressBarUpdater.ProgressBarCurrentValue;
					}
					else
					{
						pnlStatus.ProgressBar1.Value = pnlStatus.ProgressBar1.Maximum;
					}
					break;
				}
					

			}
			pnlStatus.ProgressBar1.Invalidate();
		}

		/// <summary>
		/// Clears this core's list, sizes the progress bar, has the core refill its list, and then
		/// updates the grid and status unless memory analysis is still running. In that case the
		/// grid is updated later by coreHdlr_OnMemoryAnalysisComplete.
		/// </summary>
		public void UpdateCoreView(CtrvCoreHdlr core, out bool isMemoryAnalysisInProgress)
		{
			isMemoryAnalysisInProgress = false;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Clearing first releases the previous handlers, so none of them carry over into
				// the new read.
				core.ListOfCacheLineHdlrs.Clear();
				if (symbolsLoaded == false && properties.ShowSymbols)
				{
					LoadSymbols();
				}
				int numActiveCacheLines = core.GetNumActiveCacheLines();
				int numCachedSymbols = core.DspTaskItem.CacheSymbolMgr.ListOfSymbols.Count;
				if (properties.DisplayMode == EnumDisplayModes.RowPerSymbol)
				{
					pnlStatus.ProgressBar1.Maximum = numCachedSymbols;
					pnlStatus.StrActionStatus = "Core " + core.StrCoreId  +  ":Reading " + numCachedSymbols.ToString() + " symbols, " + numActiveCacheLines + " cache lines...";
				}
				else
				{
					// In RowPerSymbol mode the bar counts symbols; otherwise its maximum is twice
					// the active line count. Example: 1024 active lines give a maximum of 2048.
					pnlStatus.ProgressBar1.Maximum = numActiveCacheLines*2;
					pnlStatus.StrActionStatus = "Core " + core.StrCoreId  + ": Reading " + numActiveCacheLines.ToString() + " cache lines...";
				}
				pnlStatus.ProgressBar1.Visible = true;
				pnlStatus.ProgressBar1.Invalidate();
				// isMemoryAnalysisInProgress comes back from the core and decides which path below
				// runs.
				core.RefreshCacheLineHdlrList(out isMemoryAnalysisInProgress);
				int numValidCacheLines = 0;
				foreach (CcsMemoryTypeDescriptor md in core.ControlPanel.ListOfCachesToDisplay)
				{
					numValidCacheLines += md.CacheTagRamHandler.GetNumValidCacheLines();
				}
				int numDirtyCacheLines = core.ListOfCacheLineHdlrs.NumDirtyCacheLines;
				int numCacheLinesRead = core.ListOfCacheLineHdlrs.Count;
				if (isMemoryAnalysisInProgress == false)
				{
					int numDisplayableCacheLines;
					gridController.UpdateVirtualGrid(out numDisplayableCacheLines);
					// The read figure in the message is the active line count taken before the
					// read.
					string scratchString = "Core " + core.StrCoreId +  ": Cache Display complete: " + numActiveCacheLines.ToString() + " cache lines read, ";
					if (properties.DisplayMode == EnumDisplayModes.RowPerSymbol)
					{
						scratchString += gridController.DisplayList.Count.ToString() + " cached symbols displayed";
					}
					else
					{
						scratchString += numValidCacheLines.ToString() + " valid, " + gridController.DisplayList.Count.ToString() + " displayed";
					}
					pnlStatus.StrActionStatus = scratchString;
					pnlStatus.ProgressBar1.Visible = false;
					IsProgressBarShared = false;
					// Logging needs a halted core with a known PC (-1 means unknown), logging
					// switched on, and a log manager already created by
					// LogToOutputWindowObj_OnPropertyChanged.
					if (!core.IsRunning && (core.DspTaskItem.PC != -1) && properties.LogToOutputWindow == true && logMgr != null)
					{
						logMgr.LogStringToOutputWindow(core.ListOfCacheLineHdlrs, core.StrCoreId, (UInt64)core.DspTaskItem.PC);
					}
				}
				else
				{
					pnlStatus.StrActionStatus = "Core " + core.StrCoreId  +  ": Cache Line Analysis in progress for " + numCacheLinesRead.ToString() + " cache lines...";
				}				
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			
		}


		#endregion


		#region ICtrvTargetObserver implementation

		public void GetTargetAdaptor(out ICtrvTargetAdaptor adaptor)
		{
			if (pluginAdaptor == null)
			{
				adaptor = null;
			}
			else
			{
				adaptor = pluginAdaptor;
			}
		}

		/// <summary>
		/// These observer members have empty bodies.
		/// </summary>
		public void SetScrollingRange(uint max) {}

		public void RefreshMemoryLegend(bool bMemColoringEnabled) { }
		
		public void StartReadSequence(Int64 startAddress, string strExpression, string strTitle, int nPage, int bitSize, int displayFormat, int qValue, bool bTrackExpression, bool bBypassCache, bool bHighlightCacheDiffs) { }

		public void MoveViewOneLine(bool linedown)
		{
			if (linedown == true)
			{
				virtualGrid.ScrollGridDown(1);
			}
			else
			{
				virtualGrid.ScrollGridUp(1);
			}
		}

		public void RefreshDisplay(bool setScrollToMin)
		{
			// Passing true returns to the first row before the grid is redrawn.
			if (setScrollToMin == true)
			{
				virtualGrid.TopRowIndex = 0;
			}
			virtualGrid.RefreshGrid();
		}


		public void AdjustColsAndRefresh()
		{
			virtualGrid.RefreshGrid();		
		}
		public void StartReadSequence(Int64 startAddress, bool resetCurrentCell)
		{
		}

		public void ReadComplete(bool bReplace)
		{
			
		}

		public void InitialzeDisplay(object memTable)
		{
		}

		public void RefreshMemoryRegions()
		{
		}


		public void SetCPUNames(ArrayList tasks, ArrayList pages, int currentTaskInd)
		{
		}

		public void ExpressionEvaluated(Int64 val, string valStr)
		{
		}

		public void ExpressionFailed(string error)
		{
		}

		public void OnEnterKeyDown()
		{

		}
		
		/// <summary>
		/// Returns true only for keys handled here; false hands the key back to the caller. Enter,
		/// Escape, Home, End, Delete, Space and any unlisted key are always handed back.
		/// </summary>
		public bool ProcessKeys(uint key)
		{
			switch(key)
			{
				case (uint)Keys.Enter:
				case (uint)Keys.Escape:
				case (uint)Keys.Home:
				case (uint)Keys.End:
				{
					return false;
				}
					
				case (uint)Keys.Delete:
				{
					return false;
				}
					

				case (uint)Keys.Space:
				{
					return false;
				}
					

				case (uint)Keys.Insert:
				{
					// Editing starts only if the current cell is not already being edited and the
					// grid takes focus; otherwise the key is handed back.
					if (virtualGrid.Grid.CurrentCell.IsEditing == false)
					{
						if (virtualGrid.Focus() == true)
						{
							virtualGrid.Grid.CurrentCell.BeginEdit(true);
							return true;
						}
					}
					return false;
				}
					

				case (uint)Keys.Right:
				{
					if (virtualGrid.Grid.CurrentCell.IsEditing == false)
					{
						// Without Shift the selection is cleared first; with Shift the move
						// extends it.
						if ((ModifierKeys & Keys.Shift) != Keys.Shift)
						{
							virtualGrid.Grid.Selections.Clear();
						}
						virtualGrid.Grid.CurrentCell.MoveRight(1, ((ModifierKeys & Keys.Shift) == Keys.Shift ? true : false));
						return true;
					}
					return false;
				}

					
				case (uint)Keys.Left:
				{
					if (virtualGrid.Grid.CurrentCell.IsEditing == false)
					{
						if ((ModifierKeys & Keys.Shift) != Keys.Shift)
						{
							virtualGrid.Grid.Selections.Clear();
						}
						virtualGrid.Grid.CurrentCell.MoveLeft(1, ((ModifierKeys & Keys.Shift) == Keys.Shift ? true : false));
						return true;
					}
					return false;
				}

				
				case (uint)Keys.Up:
				{
					MoveViewOneLine(false);
					return true;
				}

					
				case (uint)Keys.Down:
				{
					MoveViewOneLine(true);
					return true;
				}
					

				case (uint)Keys.PageUp:
				{
					// A page moves one row fewer than the visible count, so one row stays on
					// screen. Example: 10 visible rows scroll by 9, and 1 visible row scrolls by
					// 1.
					int scrollVal = virtualGrid.GetNumRowsVisible(true);
					if (scrollVal > 1)
						scrollVal--;

					virtualGrid.ScrollGridUp(scrollVal);
					return true;
				}
					

				case (uint)Keys.PageDown:
				{
					int scrollVal = virtualGrid.GetNumRowsVisible(true);
					if (scrollVal > 1)
						scrollVal--;

					virtualGrid.ScrollGridDown(scrollVal);
					return true;
				}

				case (uint)Keys.F2:
				{
					if (virtualGrid.Grid.CurrentCell.IsEditing == false)
					{
						if (virtualGrid.Focus() == true)
						{
							virtualGrid.Grid.CurrentCell.BeginEdit(true);
							return true;
						}
					}
					return false;
				}
				default:
				{
					return false;
				}
			}
				   
		}


		public void ScrollDown(int offset)
		{
		}

		public void ScrollUp(int offset)
		{
		}  
		public void MoveViewToLine(int line)
		{
		}
		#endregion



		#region properties

		//this gets called when the property grid is closed.
		public string GetCtrvProperties()
		{
			// Before the first connection there are no properties, so an empty string is returned.
			string strProperties = "";
			if (properties != null)
			{				
				CtrvPropertyPersistence propertyPersistence = new CtrvPropertyPersistence(properties);
				strProperties = propertyPersistence.SaveContextToXml();
			}
			return strProperties;
		}

		//this gets called when the plugin gets created. The target property values
		//need to be restored at that time
		public void SetCtrvProperties(string xmlProperties)
		{	
			// Before the first Connected event properties is null and the XML is ignored.
			if (properties != null)
			{
				CtrvPropertyPersistence propertyPersistence = new CtrvPropertyPersistence(properties);
				propertyPersistence.RestoreContextFromXml(xmlProperties);
			}
		}
		#endregion



		#region Copy methods

		public void CopySelectionToClipboard() 
		{
			GridRangeInfoList selectedRanges;
			int nRow = 0; 
			int nCol = 0;
			int virtualRowNumber = 0;
			bool IsDirty = false;
			string dataToCopy = "";
			
			//get the selected rows in the grid
			virtualGrid.Grid.Selections.GetSelectedRanges(out selectedRanges,true);			
			// Only the first cell of the active range is used. Row 0 is the header, so nothing is
			// copied from it and the clipboard gets an empty string.
			selectedRanges.ActiveRange.GetFirstCell(out nRow, out nCol);
			//0 is the header row
			if (nRow > 0)
			{
				// Grid rows are mapped to the controller's virtual row before any text is read.
				virtualRowNumber = gridController.GetVirtualRowNumber(nRow);
				if (nCol == 0)
				{
					//this is a header-row copy - copy the whole row					
					for (int col = 1; col <= virtualGrid.Grid.ColCount; col++)
					{
						// Clicking column 0 copies the whole row as the texts of columns
						// 1..ColCount joined by ", ". Example: three columns give "a, b, c".
						dataToCopy += gridController.GetCellText(virtualRowNumber, col, true, out IsDirty);
						if (col < virtualGrid.Grid.ColCount)
						{
							dataToCopy += ", ";
						}
					}
				}
				else
				{
					dataToCopy = gridController.GetCellText(virtualRowNumber, nCol, false, out IsDirty);
				}
			}

			Clipboard.SetDataObject(dataToCopy);
			
		}


		public bool AreCellsSelected() 
		{			
			GridRangeInfoList selectedRanges;
			
			//get the selected rows in the grid
			virtualGrid.Grid.Selections.GetSelectedRanges(out selectedRanges,true); 
			bool val = (selectedRanges.Count > 0);
			return val;
		}
		#endregion
		
		#region UI Stubs

		public void SetParentActiveXControl(object parentControl)
		{
			m_parentControl = (CACHETAGRAMVIEWERLib._DCacheTagRAMViewer)parentControl;
		}

		public void SetTitle(string title)
		{
			if (m_parentControl != null)
			{
				// you need to update the TaskName, which is the IDE text version of the memory window
				m_parentControl.Title = title;
			}
		}

		public void AddToRollDown(string expression,uint exprAdress)
		{
		}

		public void SetDisplayedAddress(string address)
		{
		}


		public void SetFont(string family, int size, int style)
		{
			try
			{
				// A stored family of Courier is mapped to Courier New before the font is built.
				string familyMapped = family;
				// hack to compensate for older font families stores
				if (family.Equals("Courier"))
				{
					familyMapped = "Courier New";
				}
				FontFamily fontFamily = new FontFamily(familyMapped);
				System.Drawing.FontStyle fontStyle = new System.Drawing.FontStyle();
            
				// style is a bit mask. 0x1 adds bold, 0x2 italic, 0x8 strikeout and 0x10
				// underline; for example, 0x11 gives bold underline.
				if ((style & 0x1) != 0)
				{
					fontStyle |= System.Drawing.FontStyle.Bold;
				}
				if ((style & 0x2) != 0)
				{
					fontStyle |= System.Drawing.FontStyle.Italic;
				}
				if ((style & 0x4) != 0)
				{
					fontStyle = fontStyle;
				}
				if ((style & 0x8) != 0)
				{
					fontStyle |= System.Drawing.FontStyle.Strikeout;
				}
				if ((style & 0x10) != 0)
				{
					fontStyle |= System.Drawing.FontStyle.Underline;
				}
				// typically we use Courier as the family
				Font font = new Font(fontFamily, size, fontStyle);
				// The grid's font is assigned last, so any failure above leaves the current font
				// in place.
				virtualGrid.Font = font;
			}
			catch (Exception e)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Unknown font: " + family, "FormCacheView.SetFont", e, "");
				// swallow exceptions cause otherwise we crash if we don't know about this family
				// the UI will have some symbols missing, but at least the exe won't crash
			}
		}




		/// <summary>
		/// With flushMemoryCache, each core's memory server flushes its host caches with the
		/// extended-memory-map reason before the re-read. The modified-text colour is copied from
		/// each server in turn, so the last core's colour is the one kept.
		/// </summary>
		public void RefreshWindow(bool flushMemoryCache)
		{
			if (flushMemoryCache)
			{
				foreach (CtrvCoreHdlr coreHdlr in listOfCores)
				{
					gridController.ColorOfModifiedText = coreHdlr.DspTaskItem.MemoryServer.ColorOfModifiedText;
					coreHdlr.DspTaskItem.MemoryServer.FlushAllHostCachesOfTargetMemory((long)CcsMemoryServerCOMInterface.EnumReasonForRefresh.eExtendedMemoryMapChangedEvent);
				}
			}
			
			ReadAndDisplayCacheLines();
		}

		public bool CanPrint()
		{
			return true;
		}
		
		public void Print_Select()
		{
			// The print title lists each control panel's task name and core ID. The print dialog
			// is modal and is disposed once it closes.
			string strTarget = "Cache Tag RAM View for ";
			foreach (CtrvCacheControlPanel panel in listOfCacheControlPanels)
			{
				strTarget += panel.DspTaskItem.TaskName + " (Core ID = " + panel.CoreId + ") ";
			}
			CacheTagRamViewer.Printing.PrintConfig prntConfig = new CacheTagRamViewer.Printing.PrintConfig();
			prntConfig.MemGrid = virtualGrid.Grid;
		    prntConfig.FormParent = this;
			prntConfig.TargetName = strTarget;
			prntConfig.ShowDialog();
			prntConfig.Dispose();
		}
		public void WndKillFocus(int HndWnd)
		{
		}
		#endregion

		/// <summary>
		/// Removes the subscriptions made in the constructor and the Connected handler. Removing
		/// through a new delegate works because delegates are equal when their target and method
		/// match.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (connectionMgr != null)
			{
				if (connectedToCcs == true)
				{
					connectionMgr.Disconnect();
				}
				connectionMgr.OnConnectionStatusChanged -= new CtrvConnectionMgr.OnConnectionStatusChangedEventHandler(CtrvConnectionMgr_OnConnectionStatusChanged);
				connectionMgr.OnDspTaskItemCacheTagEnabledStatusChanged -= new EventHandler(CtrvConnectionMgr_OnDspTaskItemCacheTagEnabledStatusChanged);
			}
			if (gridController != null)
			{
				gridController.UpdateProgressBar -= new EventHandler(UpdateProgressBarCmdHandler);
			}


			if (properties != null)
			{
				properties.ShowSymbolsObj.OnPropertyChanged -= new EventHandler(this.ShowSymbolsObj_PropertyChanged);
				properties.SortByObj.OnPropertyChanged -= new EventHandler(this.RefreshGridOnSortByChanged);
				properties.ShowOnlyDirtyCacheLinesObj.OnPropertyChanged -= new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);				
				properties.ShowOnlyChangedCacheLinesObj.OnPropertyChanged -= new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);				
				properties.DisplayModeObj.OnPropertyChanged -= new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
				properties.ShowInvalidCacheLinesObj.OnPropertyChanged -= new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);				
				properties.LogToOutputWindowObj.OnPropertyChanged -= new EventHandler(LogToOutputWindowObj_OnPropertyChanged);
				properties.ShowDashboardObj.OnPropertyChanged -= new EventHandler(ShowDashboardObj_OnPropertyChanged);;

				// Also removes the per-core subscriptions made in CreateCoreHdlr.
				foreach (CtrvPerCoreProperties coreProperties in properties.ListOfPerCoreProperties)
				{
					foreach (IUserConfigurableProperty property in coreProperties.ListOfProperties)
					{
						property.OnPropertyChanged -= new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
					}
				}
			}
		}



		/// <summary>
		/// Connection state changed, populate the per core panels,
		/// set up the display and read all cache lines.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CtrvConnectionMgr_OnConnectionStatusChanged(object sender, EventArgs e)
		{
			// e must be ConnectionStateEventArgs.
			ConnectionStateEventArgs args = e as ConnectionStateEventArgs;
			pnlStatus.StrActionStatus = connectionMgr.StrConnectionStatus;
			switch (args.ConnectionState)
			{				
				case EnumConnectionStates.Disconnected:
				{
					// Only the core handlers are dropped; properties and propertyMgr are kept.
					DestroyCoreHdlrs();
					break;
				}
					
				case EnumConnectionStates.Connected:
				{
					// The setup runs on the first connection, or when the host task item differs
					// from the one the property manager was built for. A repeated Connected for
					// the same host leaves everything as it is.
					if (propertyMgr == null || !connectionMgr.HostDspTaskItem.Equals(propertyMgr.HostDspTaskItem))
					{
						// properties is an out result of this constructor, so the subscriptions
						// below have to come after it.
						propertyMgr = new CacheTagRamViewer.Properties.CtrvPropertyMgr(connectionMgr.HostDspTaskItem, connectionMgr.ListOfDspTaskItems, out properties);
						propertyMgr.ColorChangedEvent +=new EventHandler(propertyMgr_ColorChangedEvent);
						properties.WindowTitleObj.OnPropertyChanged +=new EventHandler(WindowTitleObj_OnPropertyChanged);
						if (properties != null)
						{
							properties.ShowSymbolsObj.OnPropertyChanged += new EventHandler(this.ShowSymbolsObj_PropertyChanged);
							properties.SortByObj.OnPropertyChanged += new EventHandler(this.RefreshGridOnSortByChanged);
							properties.ShowOnlyDirtyCacheLinesObj.OnPropertyChanged += new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
							properties.ShowOnlyChangedCacheLinesObj.OnPropertyChanged += new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
							properties.DisplayModeObj.OnPropertyChanged += new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
							properties.ShowDashboardObj.OnPropertyChanged += new EventHandler(ShowDashboardObj_OnPropertyChanged);
							properties.ShowInvalidCacheLinesObj.OnPropertyChanged += new EventHandler(this.ReReadCacheTagRAMsOnPropertyChanged);
							properties.LogToOutputWindowObj.OnPropertyChanged += new EventHandler(LogToOutputWindowObj_OnPropertyChanged);
						}
						pluginAdaptor.PropertyHdlr = propertyMgr;						
						// Calling the handler directly applies the current ShowSymbols setting
						// once: it configures the symbols column, shows or hides DisplayMode, and
						// loads symbols when the setting is on.
						ShowSymbolsObj_PropertyChanged(this, EventArgs.Empty);
						
						pluginAdaptor.PropertyHdlr = propertyMgr;

						// Any symbol load above ran over the old core list, so the flag is reset
						// and symbols load again for the cores created next.
						symbolsLoaded = false;
						CreateCoreHdlrs();
						gridController.ConfigureProperties(propertyMgr.Properties);
						// OnInitializationComplete fires before the final full refresh.
						this.InitializationComplete = true;
						RefreshWindow(true);
					}
					break;
				}
					
			}
		}



		private void CtrvConnectionMgr_OnDspTaskItemCacheTagEnabledStatusChanged(object sender, EventArgs e)
		{
			bool alreadyInList = false;
			// The sender is the task item whose tag RAM support changed. A handler is created only
			// if none exists yet, and a task item that loses support keeps its handler.
			CtrvDspTaskItem dspTaskItem = sender as CtrvDspTaskItem;
			CtrvCoreHdlr newCoreHdlr = null;

			foreach (CtrvCoreHdlr coreHdlr in listOfCores)
			{
				if (coreHdlr.DspTaskItem == dspTaskItem)
				{
					alreadyInList = true;
					break;
				}
			}
			if (alreadyInList == false)
			{
				// The task item's property entries and property bag are prepared before
				// CreateCoreHdlr, which looks up the per-core properties by core ID.
				propertyMgr.SetPropertyManager(dspTaskItem, false);
				properties.CreatePerCorePropertiesItem(dspTaskItem);
				propertyMgr.InitPropertyBag();
				newCoreHdlr = CreateCoreHdlr(dspTaskItem);
				UpdateLayout();
				bool dontCare;
				// CreateCoreHdlr has already refreshed every core; this reads the new core again
				// and writes its own status.
				UpdateCoreView(newCoreHdlr, out dontCare);
			}
		}


		private void gridControl_Resize(object sender, System.EventArgs e)
		{
			// This handler is attached in InitializeComponent, before the constructor creates
			// gridController, so it must allow for null.
			if (gridController != null)
			{
				gridController.ResizeSymbolsColumn(virtualGrid.Grid.Width);
			}

		}

		
		private void ShowSymbolsObj_PropertyChanged(object sender, EventArgs e)
		{
			gridController.ConfigureSymbolsColumn(properties.ShowSymbols);
			if (properties.ShowSymbols)
			{
				// Turning symbols on shows the DisplayMode property and loads symbols straight
				// away.
				propertyMgr.PropertyBag.UnhideProperty(properties.DisplayModeObj.Spec);
				LoadSymbols();
				gridController.ConfigureSymbolsColumn(true);
			}
			else
			{				
				// when a symbol changes, the target's cache line address also changes
				// but the grid doesn't refresh with this info cause it hasn't done a re-read
				// so let's hide and revert back to old display mode
				propertyMgr.PropertyBag.HideProperty(properties.DisplayModeObj.Spec);
				// Without symbols, RowPerCacheLine mode is forced and a SymbolName sort falls back
				// to LineAddress.
				properties.DisplayModeObj.Value = EnumDisplayModes.RowPerCacheLine;				
				if (properties.SortBy == EnumSortOptions.SymbolName)
				{
					properties.SortByObj.Value = EnumSortOptions.LineAddress;
				}
	
				gridController.ConfigureSymbolsColumn(false);
				ClearAllSymbols();

			}
			// The property bags and grid are rebuilt in both branches so the shown properties
			// match the new setting.
			propertyMgr.RebuildPropertyBagsAndRefreshPropertyGrid();
			virtualGrid.RefreshGrid();
		}

		private void btnFileSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "xml";
            dlg.FileName = SaveToFileName;
			dlg.Filter = "xml files (*.xml)|*.xml|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // The file is written in the FileOk handler, so cancelling the dialog writes nothing.
            dlg.FileOk += new System.ComponentModel.CancelEventHandler(this.dlg_FileOk);
            dlg.ShowDialog();
            dlg.Dispose();
		}

        
		private void dlg_FileOk(Object sender, System.ComponentModel.CancelEventArgs e)
		{
            SaveFileDialog dlg = sender as SaveFileDialog;
            CtrvSaveToXmlFile saveObj = new CtrvSaveToXmlFile();
            // Saves the grid controller's current DisplayList, that is, the rows as displayed.
            saveObj.CreateXMLFile(this.gridController.DisplayList, dlg.FileName);
		}





		private void ReReadCacheTagRAMsOnPropertyChanged(object sender, EventArgs e)
		{
			// The column header follows the display mode, and each panel redraws its target state
			// and address range before all cores are re-read.
			gridController.SetSymbolsColumnHeader(properties.DisplayMode);
			foreach (CtrvCoreHdlr coreHdlr in listOfCores)
			{
				coreHdlr.ControlPanel.ShowTargetState(coreHdlr.TargetState, coreHdlr.PerCoreProperties.MinAdrsToDisplay, coreHdlr.PerCoreProperties.MaxAdrsToDisplay);
			}
			ReadAndDisplayCacheLines();
		}

		private void RefreshGridOnSortByChanged(object sender, EventArgs e)
		{
			CtrvCacheSymbolMgr symbolMgr;
			
			foreach (CtrvCoreHdlr coreHdlr in listOfCores)
			{
				coreHdlr.ListOfCacheLineHdlrs.SortBy = properties.SortBy;
				symbolMgr = coreHdlr.DspTaskItem.CacheSymbolMgr;
				// SymbolName sorts the symbols by name; every other option sorts them by address.
				// No cache lines are re-read here.
				if (properties.SortBy == EnumSortOptions.SymbolName)
				{
					symbolMgr.SortBy = EnumSymbolSortOptions.SortByName;
				}
				else
				{
					symbolMgr.SortBy = EnumSymbolSortOptions.SortByAdrs;
				}
			}
			gridController.SortByObj_OnPropertyChanged(sender, e);
		}


		private void propertyMgr_ColorChangedEvent(object sender, EventArgs e)
		{			
			// A colour change needs only a repaint of the panels and the grid.
			foreach (CtrvCacheControlPanel panel in listOfCacheControlPanels)
			{
				panel.UpdateBackColors();
			}
			virtualGrid.RefreshGrid();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshWindow(true);
		}



		/// <summary>
		/// Update cache views when analysis is complete
		/// </summary>
		private void coreHdlr_OnMemoryAnalysisComplete(object sender, EventArgs e)
		{			
			// Finishes a pass that UpdateCoreView left in progress: it rebuilds the grid, writes
			// the summary and releases the shared progress bar.
			int numValidCacheLines = 0;			
			int totalNumActiveCacheLines = 0;			
			CtrvCoreHdlr core = sender as CtrvCoreHdlr;
			foreach (CcsMemoryTypeDescriptor md in core.ControlPanel.ListOfCachesToDisplay)
			{
				numValidCacheLines += md.CacheTagRamHandler.GetNumValidCacheLines();				
			}			
			if (properties.ShowSymbols)
			{	
				// the memory may have changed so symbols need to be updated
				core.DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines(false, core.ListOfCacheLineHdlrs);
				core.DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines(true, core.ListOfCacheLineHdlrs);
			}
			// The read figure shown is the count that UpdateVirtualGrid reports, and the
			// differences figure is the DisplayList size.
			gridController.UpdateVirtualGrid(out totalNumActiveCacheLines);
			pnlStatus.StrActionStatus = "Memory analysis complete: " + totalNumActiveCacheLines.ToString() + " read, " + numValidCacheLines.ToString() + " valid, " 
										+ gridController.DisplayList.Count.ToString() + " cache lines with memory differences found";
			pnlStatus.ProgressBar1.Visible = false;
			IsProgressBarShared = false;
			pnlStatus.Invalidate();
			// Uses the same logging conditions as UpdateCoreView.
			if (!core.IsRunning && (core.DspTaskItem.PC != -1) && properties.LogToOutputWindow == true && logMgr != null)
			{
				logMgr.LogStringToOutputWindow(core.ListOfCacheLineHdlrs, core.StrCoreId, (UInt64)core.DspTaskItem.PC);
			}


		}

		private void coreHdlr_OnRefreshRequired(object sender, bool isTargetAboutToRun, EventArgs e)
		{
			bool dontCare;
			int totalNumActiveCacheLines;
			CtrvCoreHdlr coreHdlr = sender as CtrvCoreHdlr;
			// A running core, or one about to run, only has its grid repainted. A halted core is
			// re-read, and if that finishes at once the row count becomes the sum of displayable
			// lines over all cores. Example: 30 and 12 give 42 rows.
			if (coreHdlr.IsRunning || isTargetAboutToRun)
			{
				virtualGrid.RefreshGrid();				
			}
			else
			{
				UpdateCoreView(coreHdlr, out dontCare);
				if (dontCare == false)
				{
					totalNumActiveCacheLines = 0;
					foreach (CtrvCoreHdlr core in listOfCores)
					{
						totalNumActiveCacheLines += core.ListOfCacheLineHdlrs.NumDisplayableCacheLines;
					}
					virtualGrid.RowCount = totalNumActiveCacheLines;
				}
			}
		}



		private void virtualGrid_OnTopRowIndexChanged(object sender, EventArgs e)
		{
		}


		private void virtualGrid_OnShowCacheLineInMemoryWindow(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
		{
			if (e.RowIndex > 0)
			{
				// e.RowIndex counts visible rows with 0 as the header, so adding TopRowIndex gives
				// the row in the full list. Example: row 3 with TopRowIndex 40 is row 43.
				int gridRowNumber = e.RowIndex + virtualGrid.TopRowIndex;
				CtrvCacheLineHdlr cacheLine = gridController.GetCacheLineForRowNumber(gridRowNumber);
				if (cacheLine != null)
				{
					UInt64 adrs = cacheLine.Adrs;
					// An invalid line opens the memory window at address 0 instead of at its tag
					// address.
					if (!cacheLine.IsValid)
					{
						adrs = 0;
					}
					// The window always opens on the host task item, whichever core the line
					// belongs to.
					memoryWindowMgr.OpenMemoryWindow(adrs, propertyMgr.HostDspTaskItem);
				}
			}
		}		

		private void gridController_OnCacheLineClicked(object sender, CtrvCacheLineHdlr cacheLine)
		{
			// The core requests the line's data with pnlStatus as the client, so the data appears
			// in the status bar through OnCcsMemoryRequestCompleteHandler.
			cacheLine.CoreHdlr.GetCacheLineData(cacheLine, pnlStatus);
		}


		private void LogToOutputWindowObj_OnPropertyChanged(object sender, EventArgs e)
		{
			// The log manager is created the first time logging is switched on and reopened on
			// later switches.
			if (properties.LogToOutputWindow == true)
			{
				if (logMgr == null)
				{
					logMgr = new CtrvLogMgr(propertyMgr.HostDspTaskItem);
				}
				else
				{
					logMgr.Open();
				}
			}
			else
			{
				logMgr.Close();
			}
		}

		private void WindowTitleObj_OnPropertyChanged(object sender, EventArgs e)
		{
			this.PluginTitle = properties.WindowTitle;
		}

		private void ShowDashboardObj_OnPropertyChanged(object sender, EventArgs e)
		{
			// The layout is recomputed after the panels' visibility changes.
			listOfCacheControlPanels.Visible = properties.ShowDashboard;
			this.UpdateLayout();
		}

		public int GetBlockSize()
		{
			return 0;
		}


		private void FormCacheView_MouseWheel(object sender, MouseEventArgs e)
		{
			virtualGrid.CtrvVirtualGrid_MouseWheel(sender, e);
		}

		private void gridController_UpdateStatusBar(object sender, EventArgs e)
		{
			pnlStatus.StrCacheLineDetails = gridController.StatusBarText;
		}

		private void btnShowProperties_Click(object sender, System.EventArgs e)
		{
			pluginAdaptor.ViewProperties(true);
		}

		private void btnFileSave_MouseEnter(object sender, System.EventArgs e)
		{
			btnToolTip.SetToolTip(btnFileSave, "SaveToFile");
		}

		private void btnShowProperties_MouseEnter(object sender, System.EventArgs e)
		{
			btnToolTip.SetToolTip(btnShowProperties, "Show Properties");
		}

		private void btnRefresh_MouseEnter(object sender, System.EventArgs e)
		{
			btnToolTip.SetToolTip(btnRefresh, "Refresh Cache Tag RAM Data");
		}

		private void pnlStatus_OnScrollLeft(object sender, EventArgs e)
		{
			// Moves one column left without going below column 1.
			if (virtualGrid.Grid.LeftColIndex > 1)
			{
				virtualGrid.Grid.LeftColIndex--;
			}
		}

		private void pnlStatus_OnScrollRight(object sender, EventArgs e)
		{
			// Moves one column right without going past ColCount.
			if (virtualGrid.Grid.LeftColIndex < virtualGrid.Grid.ColCount)
			{
				virtualGrid.Grid.LeftColIndex++;
			}
		}
	}
}
