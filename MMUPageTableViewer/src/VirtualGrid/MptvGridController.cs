using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using MMUPageTableViewer.MMUHandlers;
using MMUPageTableViewer.Properties;
using Syncfusion.Windows.Forms.Grid;

namespace MMUPageTableViewer.VirtualGrid
{
	/// <summary>
	/// Controls the display of page table entries in the virtual grid.
	/// </summary>
	public class MptvGridController: IDisposable, IProgressBarUpdater
    {
        /// <summary>
        /// Event handler implementation for the MMU Page Table Viewer core.
        /// </summary>
        /// <param name="sender">Objet.</param>
        /// <param name="pteDisplayHdlr">Page table entry display handler object.</param>
        public delegate void OnPageTableEntryClickedEventHandler(object sender, MptvPteDisplayHdlr pteDisplayHdlr);
        
        #region MptvGridController IProgressBarUpdater Interface Implementation
        private event System.EventHandler onProgressBarEvent = null;
        /// <summary>
        /// Invokes a call to an instance of this object's parent hosting this MptvGridController
        /// object.  The object typically exists within the MmuPageTableViewerForm (form) 
        /// object.
        /// </summary>
        public event System.EventHandler UpdateProgressBar 
		{
			add	{ onProgressBarEvent += value; }
			remove	{ onProgressBarEvent -= value; }
		}
        #endregion


        #region Private members
		private MptvVirtualGrid virtualGrid = null;
        private GridControl grid = null;
		private MptvListOfPteDisplayHdlrs listOfPteDisplayHdlrs  = null;
		private EnumGridControllerInitStates initState = EnumGridControllerInitStates.NotInitialized;
		private MptvProperties properties = null;
		private MptvCoreHdlr coreHdlr = null;
        private int selectedRowNumber = -1;
        private event OnPageTableEntryClickedEventHandler onPageTableEntryClicked = null;
        #endregion


        #region Public members
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_RowNumber = 0;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_ProcessID = 1;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_LogicalAdrs = 2;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_PhysicalAdrs = 3;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_Size = 4;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_Domain = 5;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>        
        public short COL_AccessPermission = 6;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_User = 7;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_System = 8;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_Attributes = 9;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_TableType = 10;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_EntryType = 11;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_L1TableAdrs = 12;
        /// <summary>
        /// Page table entry header columns indices.
        /// </summary>
        public short COL_L2TableAdrs = 13;

        /// <summary>
        /// Number of columns to display in the grid.
        /// </summary>
		public short NumColumns = 13;

        /// <summary>
        /// Default row number column width.
        /// </summary>
		public short COLWIDTH_RowNumber = 50;
        /// <summary>
        /// Default process ID column width.
        /// </summary>
		public short COLWIDTH_ProcessID = 56;
        /// <summary>
        /// Default logical address column width.
        /// </summary>
		public short COLWIDTH_LogicalAdrs = 105;
        /// <summary>
        /// Default physical address column width.
        /// </summary>
		public short COLWIDTH_PhysicalAdrs = 105;
        /// <summary>
        /// Default size column width.
        /// </summary>
		public short COLWIDTH_Size = 60;
        /// <summary>
        /// Default domain column width.
        /// </summary>
		public short COLWIDTH_Domain = 70;
        /// <summary>
        /// Default access permission column width.
        /// </summary>		
        public short COLWIDTH_AccessPermission = 80;
        /// <summary>
        /// Default user column width.
        /// </summary>
		public short COLWIDTH_User = 60;
        /// <summary>
        /// Default system column width.
        /// </summary>
		public short COLWIDTH_System = 60;
        /// <summary>
        /// Default attributes column width.
        /// </summary>
		public short COLWIDTH_Attributes = 70;
        /// <summary>
        /// Default table type column width.
        /// </summary>
		public short COLWIDTH_TableType = 80;
        /// <summary>
        /// Default entry type column width.
        /// </summary>
		public short COLWIDTH_EntryType = 80;
        /// <summary>
        /// Default L1 table address column width.
        /// </summary>
		public short COLWIDTH_L1TableAdrs = 95;
        /// <summary>
        /// Default L2 table address column width.
        /// </summary>
		public short COLWIDTH_L2TableAdrs = 95;

        /// <summary>
        /// Italic font.
        /// </summary>
		public Font ItalicFont = null;
        /// <summary>
        /// Regular font.
        /// </summary>
		public Font RegularFont = null;
        /// <summary>
        /// Bold font.
        /// </summary>
		public Font BoldFont = null;
        #endregion


        #region Private members
		private int gridHoverCol = 0;
		private int gridHoverRow = 0;
		private ArrayList displayList = null;
		private int lastUsedRowInGrid = 0;

		private bool  isProgressBarShared       = false;
		private int   maxProgress               = 0;
		private int   currentProgress           = 0;
		private string  progressDescription       = "";
		private bool  isCancelButtonVisible     = false;
		private EnumStatusIcon statusBarIcon = EnumStatusIcon.None;
		private EnumProgressBarUpdateCmd progressBarCmd = EnumProgressBarUpdateCmd.None;
        #endregion


        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="virtualGrid">Grid alias.</param>
		public MptvGridController(MptvVirtualGrid virtualGrid)
		{
			this.virtualGrid = virtualGrid;
			grid = virtualGrid.Grid;

			grid.DrawCell += new GridDrawCellEventHandler(Grid_DrawCell);
            grid.CellClick += new GridCellClickEventHandler(Grid_CellClick);
            virtualGrid.OnTopRowIndexChanged += new System.EventHandler(virtualGrid_OnTopRowIndexChanged);

            grid.CellMouseHoverEnter += new GridCellMouseEventHandler(Grid_CellMouseHoverEnter);
            grid.CellMouseHoverLeave += new GridCellMouseEventHandler(Grid_CellMouseHoverLeave);
            grid.MouseMove += new MouseEventHandler(Grid_MouseMove);
            grid.MouseUp += new MouseEventHandler(Grid_MouseUp);

            // Font initialization.
            RegularFont = new Font(grid.Font.Name, grid.Font.Size, System.Drawing.FontStyle.Regular);
			ItalicFont =  new Font(grid.Font.Name, grid.Font.Size, System.Drawing.FontStyle.Italic);
			BoldFont =    new Font(grid.Font.Name, grid.Font.Size, System.Drawing.FontStyle.Bold);

            InitPageTableEntryHeaders();
			displayList = new ArrayList();
			listOfPteDisplayHdlrs = null;
		} // End constructor.


        /// <summary>
        /// Event handler for when a page table entry is clicked on.
        /// </summary>
        public event OnPageTableEntryClickedEventHandler OnPageTableEntryClicked 
		{
			add	{ onPageTableEntryClicked += value; }
			remove	{ onPageTableEntryClicked -= value; }
		}

		#region Public properties
        /// <summary>
        /// Gets/sets the grid hover column.
        /// </summary>
        public int GridHoverCol 
		{
			get	{ return gridHoverCol; }
			set { gridHoverCol = value; }
		}

        /// <summary>
        /// Gets/sets the grid hover row.
        /// </summary>
        public int GridHoverRow 
		{
			get	{ return gridHoverRow; }
			set { gridHoverRow = value; }
		}

        /// <summary>
        /// Gets the display list.
        /// </summary>
        public ArrayList DisplayList 
		{
			get	{ return displayList; }
		}

        /// <summary>
        /// Gets/sets the last used grid row.
        /// </summary>
        public int LastUsedRowInGrid 
		{
			get	{ return lastUsedRowInGrid; }
			set { lastUsedRowInGrid = value; }
		}
        #endregion


        #region Public methods
        /// <summary>
        /// Gets the Page Table Entry (Display Handler) object for the specified virtual 
        /// (or table entry number) grid row number.
        /// </summary>
        /// <param name="virtualGridRowNumber">Virtual (actual page table entry) grid 
        /// row number to get object for.</param>
        /// <returns>MptvPteDisplayHdlr object.</returns>
        public MptvPteDisplayHdlr GetPteDisplayHdlrForRowNumber(int virtualGridRowNumber)
		{
			MptvPteDisplayHdlr pteDisplayHdlr = null;
			if (displayList.Count > virtualGridRowNumber && virtualGridRowNumber >= 0) 
			{
				pteDisplayHdlr = displayList[virtualGridRowNumber] as MptvPteDisplayHdlr;
			}
			return pteDisplayHdlr;
		} // End C method.


        /// <summary>
        /// Configures properties.
        /// </summary>
        /// <param name="properties">Properties object.</param>
        public void ConfigureProperties(MptvProperties properties)
		{
            // Call this C method only one time.
			if (this.properties == null)
			{
				this.properties = properties;
			}
		} // End configure properties C method.


        /// <summary>
        /// Gets the row number in the grid converted to the virtual grid row number (from 1 to 
        /// max.number of rows in the grid.
        /// </summary>
        /// <param name="gridRowNumber">Row number to convert.</param>
        /// <returns>virtual grid row number.</returns>
        public int GetVirtualRowNumber(int gridRowNumber)
		{
			int virtualRowNumber = gridRowNumber + virtualGrid.TopRowIndex;
			return virtualRowNumber;
		}


        /// <summary>
        /// Gets the cell text for the specified row and column numbers.
        /// </summary>
        /// <param name="virtualRowNumber">Row number.</param>
        /// <param name="colIndex">Column number</param>
        /// <param name="prependWithColumnTitle">True = add the column title to the front of the 
        /// cell's text, false = just add cell text.</param>
        /// <returns>Cell text.</returns>
        public string GetCellText(int virtualRowNumber, int colIndex, bool prependWithColumnTitle)
		{
			// Default value.
			string cellText = "";

			MptvPteDisplayHdlr pteDisplayHdlr = GetPteDisplayHdlrForRowNumber(virtualRowNumber);
			if (pteDisplayHdlr != null)
			{
				if (prependWithColumnTitle == true)
				{
					cellText = ((MptvGridColumnFormatInfo)grid[0, colIndex].Tag).ColumnHeadingText + " = ";
				}

				if (colIndex == COL_ProcessID) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_ProcessId();
				}
				else if (colIndex == COL_LogicalAdrs) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_LogicalAdrs();
				}
				else if (colIndex == COL_PhysicalAdrs) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_PhysicalAdrs();
				}
				else if (colIndex == COL_Domain) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_DomainId();
				}
				else if (colIndex == COL_Size) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_Size();
				}
				else if (colIndex == COL_AccessPermission) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_AccessPermission();
				}
				else if (colIndex == COL_User) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_UserAccessPermissions();
				}
				else if (colIndex == COL_System) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_SystemAccessPermissions();
				}
				else if (colIndex == COL_Attributes) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_Attributes();
				}
				else if (colIndex == COL_TableType) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_TableType();
				}
				else if (colIndex == COL_EntryType) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_EntryType();
				}
				else if (colIndex == COL_L1TableAdrs) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_L1TableAdrs();
				}
				else if (colIndex == COL_L2TableAdrs) 
				{
					cellText += pteDisplayHdlr.GetDisplayText_L2TableAdrs();
				}
			}
			return cellText;
		} // End C method.


        /// <summary>
        /// Configures the grid controller with the core handler that implements assessing 
        /// C635x MMU data.
        /// </summary>
        /// <param name="coreHdlr">Core handler object.</param>
        public void Config(MptvCoreHdlr coreHdlr)
		{
			this.coreHdlr = coreHdlr;
			this.listOfPteDisplayHdlrs = coreHdlr.MmuHdlr.ListOfPteDisplayHdlrs;
			initState = EnumGridControllerInitStates.CoreListInitialized; 
		} // End config. C method.


        /// <summary>
        /// Initializes the page table entry headers.
        /// </summary>
        public void InitPageTableEntryHeaders()
		{
			// Add columns headers.
			grid.ColCount = NumColumns;

			grid[0, COL_RowNumber].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center,
					"L1 : L2",
					BoldFont,
					grid.ForeColor,
					false,
                    EnumSortOptions.LogicalAdrs);
			grid[0, COL_RowNumber].CellTipText = "Level 1 (Master) page table index : Level 2 " + 
                "page table index (if L1 points to an L2 page table)";

			grid[0, COL_ProcessID].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Process ID", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.ProcessId);
			grid[0, COL_ProcessID].CellTipText = "Sort by: Process ID. (Process ID identifies " + 
                "the process that is associated with each page table entry.)";
			
			grid[0, COL_LogicalAdrs].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Logical", 
					BoldFont, 
					grid.ForeColor, 
					true,
                    EnumSortOptions.LogicalAdrs);
			grid[0, COL_LogicalAdrs].CellTipText = "Sort by: Logical Address. (Logical Address " + 
                "identifies the CPU-view adrs for a page table entry.)";

			grid[0, COL_PhysicalAdrs].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Physical", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.PhysicalAdrs);
			grid[0, COL_PhysicalAdrs].CellTipText = "Sort by: Physical Address. (Physical " + 
                "Address identifies the memory space adrs for a page table entry.)";

			grid[0, COL_Size].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Size", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.PageSize);
			grid[0, COL_Size].CellTipText = "Sort by: Size. (Size identifies the sub-page " + 
                "frame size for the adrs region represented by the row in the table.)";

			grid[0, COL_Domain].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Domain", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.DomainId);
			grid[0, COL_Domain].CellTipText = "Sort by: Domain. (The Domain ID identifies " + 
                "which domain the page table entry has been assigned to.)";

			grid[0, COL_AccessPermission].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center,
					"AP",
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.AccessPermission);
			grid[0, COL_AccessPermission].CellTipText = "Sort by: Access Permissions (AP identifies " + 
                "the access permissions for the sub page represented by the row in the table.)";

			grid[0, COL_User].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"User", 
					BoldFont, 
					grid.ForeColor,
					false,
                    EnumSortOptions.UserPermission);
			grid[0, COL_User].CellTipText = "Sort by: User Access Permission (Client Mode " + 
                "access permissions: R=Read, W=Write, --=PageFault)";

			grid[0, COL_System].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"System", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.SystemPermission);
			grid[0, COL_System].CellTipText = "Sort by: System Access Permission " + 
                "(Privileged Mode access permissions: R=Read, W=Write, --=PageFault)";

            grid[0, COL_Attributes].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center, 
					"Attributes", 
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.Attributes);
            grid[0, COL_Attributes].CellTipText = "Sort by: Attributes";
            if(coreHdlr != null)
            {
                if (coreHdlr.MmuHdlr != null)
                {
                    grid[0, COL_Attributes].CellTipText += "(" + 
                        coreHdlr.MmuHdlr.StrAttributesToolTip + ")";
                } // End if coreHdlr.MmuHdlr != null C statement.
            } // End if coreHdlr != null C statement.
            
			grid[0, COL_TableType].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center,
					"Table Type",
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.TableType);
			grid[0, COL_TableType].CellTipText = "Sort by: Page Table Type. (type of page table " + 
                "that the entry is in.)";

			grid[0, COL_EntryType].Tag = new MptvGridColumnFormatInfo(StringAlignment.Center,
					"Entry Type",
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.EntryType);
			grid[0, COL_EntryType].CellTipText = "Sort by: Page Table Entry Type. (type of " + 
                "page table entry)";

			grid[0, COL_L1TableAdrs].Tag = new MptvGridColumnFormatInfo(StringAlignment.Near,
					"L1 Table Adrs",
					BoldFont, 
					grid.ForeColor, 
					false,
                    EnumSortOptions.L1TableAdrs);
			grid[0, COL_L1TableAdrs].CellTipText = "Sort by: L1 Table Address";

			grid[0, COL_L2TableAdrs].Tag = new MptvGridColumnFormatInfo(StringAlignment.Near,
					"L2 Table Adrs",
					BoldFont, 
					grid.ForeColor,
					false,
                    EnumSortOptions.L2TableAdrs);
			grid[0, COL_L2TableAdrs].CellTipText = "Sort by: Page Table Entry Address";

			// Set initial column widths
			grid.ColWidths[COL_RowNumber] = COLWIDTH_RowNumber;
			grid.ColWidths[COL_ProcessID] = COLWIDTH_ProcessID;
			grid.ColWidths[COL_LogicalAdrs] = COLWIDTH_LogicalAdrs;
			grid.ColWidths[COL_PhysicalAdrs] = COLWIDTH_PhysicalAdrs;
			grid.ColWidths[COL_Size] = COLWIDTH_Size;
			grid.ColWidths[COL_Domain] = COLWIDTH_Domain;
			grid.ColWidths[COL_AccessPermission] = COLWIDTH_AccessPermission;
			grid.ColWidths[COL_User] = COLWIDTH_User;
			grid.ColWidths[COL_System] = COLWIDTH_System;
			grid.ColWidths[COL_Attributes] = COLWIDTH_Attributes;
			grid.ColWidths[COL_TableType] = COLWIDTH_TableType;
			grid.ColWidths[COL_EntryType] = COLWIDTH_EntryType;
			grid.ColWidths[COL_L1TableAdrs] = COLWIDTH_L1TableAdrs;
			grid.ColWidths[COL_L2TableAdrs] = COLWIDTH_L2TableAdrs;

			for (int colNum = 0; colNum < COL_L2TableAdrs; colNum++) 
			{
				grid.ColStyles[colNum].TextAlign = GridTextAlign.Default;
			}
			grid.ColStyles[COL_L1TableAdrs].TextAlign = GridTextAlign.Left;
			grid[0, COL_L1TableAdrs].TextAlign = GridTextAlign.Left;

			grid.ColStyles[COL_L2TableAdrs].TextAlign = GridTextAlign.Left;
			grid[0, COL_L2TableAdrs].TextAlign = GridTextAlign.Left;

			initState = EnumGridControllerInitStates.GridInitialized;
		} // End InitPageTableEntryHeaders method.


        /// <summary>
        /// Resize grid's column boundaries to fit into the control's total viewable
        /// width.
        /// </summary>
        /// <param name="totalWidth">Total viewable width.</param>
		public void ResizeLastColumn(int totalWidth)
		{
			int currentTotalWidth = 0;

			// Get the widths of the columns before the last one to compute what width is left for it.
			for (int colNum = 0; colNum < NumColumns; colNum++)
			{
				currentTotalWidth += grid.ColWidths[colNum];
			}

			// Since fonts can be re-sized, only resize the column for virtual grid adrs 
            // boundaries if there's enough room to resize it.
			if (currentTotalWidth + COLWIDTH_L2TableAdrs < totalWidth)
			{
				// Resize it!
				grid.ColWidths[COL_L2TableAdrs] = totalWidth - currentTotalWidth;
			}
		} // End ResizeLastColumn method


        /// <summary>
        /// Clears rows in the grid.
        /// </summary>
        /// <param name="rowNumber">Row to start at.</param>
        /// <param name="numRowsToClear">Number of rows to clear.</param>
		public void ClearRowsInGrid(int rowNumber, int numRowsToClear)
		{
			if (initState == EnumGridControllerInitStates.CoreListInitialized) 
			{
				for (int rowNum = rowNumber; rowNum < rowNumber + numRowsToClear; rowNum++) 
				{
					for (int colNum = 0; colNum <= grid.ColCount; colNum++) {
						grid[rowNum, colNum].Text = " ";
					}
					grid[rowNum, COL_LogicalAdrs].BackColor = SystemColors.Window;
				}
			}
			this.selectedRowNumber = -1;
		} // End ClearRowsInGrid method.


        /// <summary>
        /// Clears the grid.
        /// </summary>
		public void ClearGridDisplay()
		{
			if (initState == EnumGridControllerInitStates.CoreListInitialized) 
			{
				virtualGrid.RowCount = 0;
				grid.Clear(true);
				LastUsedRowInGrid = 0;
				selectedRowNumber = -1;
			}
		} // End ClearGridDisplay method.


        /// <summary>
        /// Refreshes the grid.
        /// </summary>
        public void RefreshGridDisplay()
		{
			virtualGrid.RefreshGrid();
		} // End method.


        /// <summary>
        /// Returns the number of rows visible.
        /// Make the max number of rows visible 1 less than actual displayable rows 
        /// for the scroll bar versus headers convention.
        /// </summary>
        /// <returns>Number of visible non-header rows.</returns>
		public int NumNonHeaderRowsVisible()
		{
			int nRows = virtualGrid.GetNumRowsVisible(true) - 1;
			return nRows;
		} // End method.


        /// <summary>
        /// Updates the virtual grid.
        /// </summary>
        /// <param name="numPageTablesRead">Number of page tables in the display list.
        /// This value can be zero even if there are displayable rows.</param>
        /// <param name="totalNumPageTableEntries">Total number of page table entries that
        /// could be displayed.</param>
        /// <returns>Displayable page entry count.</returns>
		public int UpdateVirtualGrid(out int numPageTablesRead, out int totalNumPageTableEntries)
		{
			int displayableRowCount = 0;
			totalNumPageTableEntries = 0;
			int numPteInvalidEntriesFound = 0;
			numPageTablesRead = 0;

            // Refresh Attributes tool tip.
            grid[0, COL_Attributes].CellTipText = "Sort by: Attributes";
            if(coreHdlr != null)
            {
                if (coreHdlr.MmuHdlr != null)
                {
                    grid[0, COL_Attributes].CellTipText += "(" + 
                        coreHdlr.MmuHdlr.StrAttributesToolTip + ")";
                } // End if coreHdlr.MmuHdlr != null C statement.
            } // End if coreHdlr != null C statement.


            if (initState == EnumGridControllerInitStates.CoreListInitialized)
			{
                displayList.Clear();
				foreach (MptvPteDisplayHdlr pteDisplayHdlr in listOfPteDisplayHdlrs)
                {
                    if (pteDisplayHdlr.IsDisplayable)
                    {
                        displayList.Add(pteDisplayHdlr);
                    }
                    else
                    {
                        numPteInvalidEntriesFound++;
                    }
                }

				if (virtualGrid.RowCount != displayList.Count)
				{
					virtualGrid.RowCount = displayList.Count;
				}

				displayableRowCount = displayList.Count;
				lastUsedRowInGrid = 0;
				numPageTablesRead = listOfPteDisplayHdlrs.NumPageTables;
				totalNumPageTableEntries = listOfPteDisplayHdlrs.Count;

                if (totalNumPageTableEntries > 0)
                {
					virtualGrid.TopRowIndex = coreHdlr.MmuHdlr.TopGridRowNumberToDisplay;
                } // End if totalNumPageTableEntries > 0 C statement.
            }
			return displayableRowCount;
		} // End virtual grid update method.


        /// <summary>
        /// Format a row in the grid to be displayed in a special way.
        /// </summary>
        /// <param name="rowNumber">Row number to be formated.</param>
        /// <param name="isGrayItalic">True = format as gray and italic font</param>
        /// <param name="isBold">True = format as bold font.</param>
		public void FormatRow(int rowNumber, bool isGrayItalic, bool isBold)
		{
			if (rowNumber <= grid.RowCount) 
			{
				for (int i = 1; i <= grid.ColCount; i++) 
				{
					if (isGrayItalic == true) 
					{
						grid[rowNumber, i].Font.Italic = true;
						grid[rowNumber, i].TextColor = SystemColors.GrayText;
					}
					else 
					{
						grid[rowNumber, i].Font.Italic = false;
						grid[rowNumber, i].TextColor = grid.ForeColor;
					}
					grid[rowNumber, i].Font.Bold = isBold;
				}
			}
		} // End format row method.


        /// <summary>
        /// Gets/sets whether the progress bar is currently being shared by another 
        /// component.  This method in the virutal grid controller returns a default 
        /// value of false.
        /// </summary>
        public bool IsProgressBarShared 
		{
			get	{ return this.isProgressBarShared; }
			set { this.isProgressBarShared = value;}
		}
        /// <summary>
        /// Gets/sets the progress bar's maximum value.
        /// </summary>
        public int ProgressBarMaxValue 
		{
			get	{ return maxProgress; }
			set { 
				if (maxProgress != value) 
				{
					maxProgress = value;
					ProgressBarCmd = EnumProgressBarUpdateCmd.SetMaximum;
				}
			}
		}
        /// <summary>
        /// Gets/sets the progress bar's current value.
        /// </summary>
        public int ProgressBarCurrentValue 
		{
			get	{ return currentProgress; }
			set { 
				if (currentProgress != value) 
				{
					currentProgress = value;
					ProgressBarCmd = EnumProgressBarUpdateCmd.SetCurrentValue;
				}
			}
		}
        /// <summary>
        /// Gets/sets progress bar's descriptive text.
        /// </summary>
        public string ProgressDescription 
		{
			get	{ return progressDescription; }
			set { progressDescription = value; }
		}
        /// <summary>
        /// Gets/sets progress bar cancel button visibility.
        /// </summary>
        public bool IsCancelButtonVisible 
		{
			get	{ return isCancelButtonVisible; }
			set { isCancelButtonVisible = value; }
		}
        /// <summary>
        /// Gets/sets progress bar status bar icon.
        /// </summary>
        public EnumStatusIcon StatusBarIcon 
		{
			get	{ return statusBarIcon; }
			set { statusBarIcon = value; }
		}
        /// <summary>
        /// Gets/sets progress bar update command.
        /// </summary>
        public EnumProgressBarUpdateCmd ProgressBarCmd 
		{
			get	{ return progressBarCmd; }
			set { 
				progressBarCmd = value;
				if (onProgressBarEvent != null)
				{
					onProgressBarEvent(this, System.EventArgs.Empty);
				}
			}
		}
		#region Private properties
		private bool IsProgressBarVisible 
		{
			set {
				if (value == true)
				{
					ProgressBarCmd = EnumProgressBarUpdateCmd.Show;
				}
				else
				{
					ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
				}
			}
		}
		#endregion
        #endregion


        #region Private methods
        private void Grid_DrawCell(object sender, GridDrawCellEventArgs e)
		{
			try 
			{
                MptvGridColumnFormatInfo gridColFormatInfo = null;
                if (grid[0, e.ColIndex].Tag != null)
                {
                    gridColFormatInfo = grid[0, e.ColIndex].Tag as MptvGridColumnFormatInfo;
                }

                // Check for header index.
                if (e.RowIndex == 0) 
				{
					// Bold header row indices.
					e.Renderer.Draw(e.Graphics, e.Bounds, e.RowIndex, e.ColIndex, e.Style);

                    if (gridColFormatInfo != null)
                    {
                        gridColFormatInfo.DrawHeaderText(e.Bounds, e.Graphics);
                    }

                    e.Cancel = true;
				}
				else if (displayList.Count > 0) 
				{
                    int tableEntryNumber = GetVirtualRowNumber(e.RowIndex);

                    // Set text alignment.
                    StringFormat strFormat = null;
                    if (gridColFormatInfo != null)
                    {
                        strFormat = gridColFormatInfo.ColumnStringFormat;
                    }
                    else
                    {
                        strFormat = new StringFormat();
                        strFormat.Alignment = StringAlignment.Center;
                    }

                    // Check for row number indices.
                    if (e.ColIndex == 0) 
					{
                        string gridCellText = grid[e.RowIndex, e.ColIndex].Text;
                        string tableEntryCellText = "";
						if (tableEntryNumber > virtualGrid.RowCount) 
						{
							tableEntryCellText = " ";
						} 
						else 
						{
							tableEntryCellText = tableEntryNumber.ToString();
						}
						if (tableEntryNumber <= displayList.Count) 
						{
							MptvPteDisplayHdlr pteDisplayHdlr = displayList[tableEntryNumber - 1] as MptvPteDisplayHdlr; 

							// Jam in the text for the cell - don't want it to be anything else ever!
							tableEntryCellText = pteDisplayHdlr.GridRowHeader;
						}

                        if (!gridCellText.Equals(tableEntryCellText))
                        {
                            grid[e.RowIndex, e.ColIndex].Text = tableEntryCellText;
                        }

                        // Default drawing engine option.
                        e.Cancel = false;
					}
					else if (tableEntryNumber <= displayList.Count) 
					{
						MptvPteDisplayHdlr pteDisplayHdlr = displayList[tableEntryNumber - 1] as MptvPteDisplayHdlr; 

						if(coreHdlr.IsDisconnected)
						{
							using (SolidBrush b = new SolidBrush(Color.Silver)) 
							{
								// Draw the cell's background.
								e.Graphics.FillRectangle(b, e.Bounds);
							}
						}
						else 
						{
							// Draw the cell's background.
							using (SolidBrush b = new SolidBrush(SystemColors.Window)) 
							{
								e.Graphics.FillRectangle(b, e.Bounds);
							}
						}

                        // Get the text to display.
						string cellText = GetCellText(tableEntryNumber - 1, e.ColIndex, false);

                        // Text fonting.
                        if (coreHdlr.IsRunning)
						{
							using (System.Drawing.SolidBrush b = 
								new System.Drawing.SolidBrush(SystemColors.GrayText)) 
							{
								// Drawn the text (italic and gray if core is still running).
								e.Graphics.DrawString(cellText, ItalicFont, b, e.Bounds, 
                                    strFormat);
							} // End of dispose for solid brush b object.
                        } // End core is running C statement.
                        else 
						{
							using (System.Drawing.SolidBrush b = 
								new System.Drawing.SolidBrush(pteDisplayHdlr.ForeColor)) 
							{
								if (pteDisplayHdlr.IsBoldText == true)
								{
									// Drawn the text (bold).
                                    e.Graphics.DrawString(cellText, BoldFont, b, e.Bounds, strFormat);
                                }
                                else
                                {
									// Regular text.
                                    e.Graphics.DrawString(cellText, RegularFont, b, e.Bounds, 
                                        strFormat);
                                } // End bold text C statement.
							} // End of dispose for solid brush b object.
                        } // End else core is running C statement.

                        // Override Syncfusion's draw engine.
                        e.Cancel = true;
					} // End check row index is equal to displayed row count C statement.
                } // End is there more than one row C statement.
            }
			catch (System.Exception e1) 
			{
				string msg = e1.Message;
                CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
                    "Row = " + e.RowIndex.ToString() + ", Col = " + e.ColIndex.ToString(),
                    "MmuPageTableViewer.MptvGridController.Grid_DrawCell", e1, "");
			}
		} // End cell drawing callback method.


        private void Grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e.RowIndex == 0 && e.ColIndex > 0 && 
                grid[e.RowIndex, e.ColIndex].Tag != null)
			{
                MptvGridColumnFormatInfo gridColFormatInfo = 
                    grid[e.RowIndex, e.ColIndex].Tag as MptvGridColumnFormatInfo;
                if (gridColFormatInfo.SortOptionForThisColumn != EnumSortOptions.NoSort)
                {
                    // Fire property changed event which calls applySortBy method (on project 
                    // property) to update sorted display based on what column header user has 
                    // clicked on.
                    properties.SortByObj.Value = gridColFormatInfo.SortOptionForThisColumn;
                    grid[0, e.ColIndex].CellAppearance 
                        = GridCellAppearance.Raised;
                }
			}

            // Deal with when spreadsheet cell is clicked on.
			if (e.RowIndex > 0) 
			{
				selectedRowNumber = (e.RowIndex - 1) + virtualGrid.TopRowIndex;
                MptvPteDisplayHdlr pteDisplayHdlr = 
                    GetPteDisplayHdlrForRowNumber(selectedRowNumber);
                if (onPageTableEntryClicked != null && pteDisplayHdlr != null)
                {
                    onPageTableEntryClicked(this, pteDisplayHdlr);
                }
			}
		} // End grid cell click event.


		// Method gets called when property (actually applySortBy method of property handler 
        // parent of properties object [...]'s ok button is called last) is done changing.
        public void  SortByObj_OnPropertyChanged(object sender, System.EventArgs e)
		{
            // Get the column format information.
            MptvGridColumnFormatInfo gridColFormatInfo = null;
            int i;
            for (i = 1; i <= grid.ColCount; i++)
            {
                if (grid[0, i].Tag != null)
                {
                    // Get format info from column header's object.
                    gridColFormatInfo = grid[0, i].Tag as MptvGridColumnFormatInfo;

                    // Set the state for display of sort by symbols above column headers.
                    if (gridColFormatInfo.SortOptionForThisColumn == properties.SortBy)
                    {
                        gridColFormatInfo.IsSortedByThisColumn = true;
                    }
                    else
                    {
                        gridColFormatInfo.IsSortedByThisColumn = false;
                    }
                }
            }

            MptvPteDisplayHdlr selectedPteDisplayHdlr = null;
            int selGridRowNum = selectedRowNumber - virtualGrid.TopRowIndex + 1;
            if(selectedRowNumber >= 0)
            {
                // Get a handle to the selected page table entry.
                selectedPteDisplayHdlr = GetPteDisplayHdlrForRowNumber(selectedRowNumber);
            }

			MptvPteDisplayHdlr pteDisplayHdlr;
			foreach (MptvPteDisplayHdlr pteDisplayHdlrFromDisplayList in displayList) 
			{
                pteDisplayHdlr = pteDisplayHdlrFromDisplayList;
				pteDisplayHdlr.SortBy = properties.SortBy;
			}
			displayList.Sort();
			virtualGrid.RefreshGrid();
            if (selectedPteDisplayHdlr != null)
            {
                if (selectedPteDisplayHdlr.GridRowNumber >= selGridRowNum)
                {
                    virtualGrid.TopRowIndex = selectedPteDisplayHdlr.GridRowNumber - 
                        (selGridRowNum - 1);
                }
                virtualGrid.SelectRow(selectedPteDisplayHdlr.GridRowNumber);
            } // End if selectedPteDisplayHdlr != null C statement.
        }


        /// <summary>
        /// Unhooks the grid's event handlers and releases the fonts.
        /// </summary>
		public void Dispose()
        {
            grid.DrawCell -= new GridDrawCellEventHandler(Grid_DrawCell);
            grid.CellClick -= new GridCellClickEventHandler(Grid_CellClick);
            virtualGrid.OnTopRowIndexChanged -= new System.EventHandler(virtualGrid_OnTopRowIndexChanged);
            grid.CellMouseHoverEnter -= new GridCellMouseEventHandler(Grid_CellMouseHoverEnter);
            grid.CellMouseHoverLeave -= new GridCellMouseEventHandler(Grid_CellMouseHoverLeave);
            grid.MouseMove -= new MouseEventHandler(Grid_MouseMove);
            grid.MouseUp -= new MouseEventHandler(Grid_MouseUp);
            if (RegularFont != null) RegularFont.Dispose();
            if (ItalicFont != null) ItalicFont.Dispose();
            if (BoldFont != null) BoldFont.Dispose();
        }


        private void virtualGrid_OnTopRowIndexChanged(object sender, System.EventArgs e)
        {
            if (virtualGrid.TopRowIndex >= 0)
            {
                MptvPteDisplayHdlr pteDisplayHdlr = 
                    GetPteDisplayHdlrForRowNumber(virtualGrid.TopRowIndex);

                if (pteDisplayHdlr != null)
                {
                    coreHdlr.MmuHdlr.DisplayLogicalStartAdrs = (long)pteDisplayHdlr.LogicalStartAdrs;
                }
            } // End if topRowIndex >= 0 C statement.
        }


        private void Grid_CellMouseHoverEnter(object sender,  GridCellMouseEventArgs e)
        {

        } // End Grid_CellMouseHoverEnter C method

        private void Grid_CellMouseHoverLeave(object sender,  GridCellMouseEventArgs e)
        {

        } // End Grid_CellMouseHoverLeave C method


        /// <summary>
        /// Displays a tool tip for the grid cell the user hovers the mouse over.
        /// </summary>
        /// <param name="sender">Object that sent this event method.</param>
        /// <param name="e">MouseEventArgs passed.</param>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            int activeRow = 0;
            int activeCol = 0;

            // Get the row and column number from the mouse position.
            if (grid.PointToRowCol(new Point(e.X, e.Y), out activeRow, out activeCol))
            {
                if (activeCol != GridHoverCol || activeRow != GridHoverRow)
                {
                    GridHoverCol = activeCol;
                    GridHoverRow = activeRow;

                    // Check for a valid tool tip to display.
                    ToolTip gridToolTip = virtualGrid.GridToolTip;

                    try
                    {
                        if (gridToolTip != null)
                        {
                            MptvPteDisplayHdlr pteDisplayHdlr = null;
                            if (gridToolTip != null && gridToolTip.Active == true)
                            {
                                gridToolTip.Active = false;
                            }

                            // Don't process tool tips for column headers.
                            if (GridHoverRow > 0)
                            {
                                int tableEntryRowNum = GetVirtualRowNumber(GridHoverRow);

                                // Convert row number to 0's based for grid.
                                pteDisplayHdlr = GetPteDisplayHdlrForRowNumber(tableEntryRowNum - 1);

                                if (pteDisplayHdlr != null)
                                {
                                    if (GridHoverCol == COL_RowNumber)
                                    {
                                        string text = "Level 1 Table Index = " +
                                            pteDisplayHdlr.GetDisplayText_L1TableIndex();
                                        string strLvl2TblIdx = 
                                            pteDisplayHdlr.GetDisplayText_L2TableIndex();
                                        if (strLvl2TblIdx.Length > 0)
                                        {
                                            strLvl2TblIdx = ", Level 2 Table Index = " + 
                                                strLvl2TblIdx;
                                        } // End if L2 table index is valid C statement.

                                        gridToolTip.SetToolTip(virtualGrid.Grid, text + 
                                            strLvl2TblIdx);
                                        gridToolTip.Active = true;                                    
                                    }
                                    else if (GridHoverCol == COL_L1TableAdrs)
                                    {
                                        if (pteDisplayHdlr.IsL1PageTableEntry)
                                        {
                                            gridToolTip.SetToolTip(virtualGrid.Grid, 
                                                "L1 Table Entry Data = " + 
                                                pteDisplayHdlr.GetDisplayText_PteData()
                                                );
                                        } // End if L1 table entry C statement.
                                        else
                                        {
                                            MptvPageTableHdlr ptHdlr = 
                                                pteDisplayHdlr.PageTableHdlr;
                                            if(ptHdlr.ParentPteHdlr != null)
                                            {
                                                gridToolTip.SetToolTip(virtualGrid.Grid,
                                                    "L1 Table Entry Data = " + 
                                                    pteDisplayHdlr.PageTableHdlr.
                                                    ParentPteHdlr.PteDisplayHdlr.
                                                    GetDisplayText_PteData());
                                            } // End if parent PTE handler is valid handler C stmt.
                                            else
                                            {
                                                gridToolTip.SetToolTip(virtualGrid.Grid, 
                                                    "L1 Table Entry Data = not available");
                                            } // skip using parent table entry data C statement.
                                        } // End if L1 table entry C statement.
                                        gridToolTip.Active = true;                                    
                                    }
                                    else if (GridHoverCol == COL_L2TableAdrs)
                                    {
                                        if (!pteDisplayHdlr.IsL1PageTableEntry)
                                        {
                                            gridToolTip.SetToolTip(virtualGrid.Grid, 
                                                "L2 Table Entry Data = " + 
                                                pteDisplayHdlr.GetDisplayText_PteData());
                                            gridToolTip.Active = true;                                    
                                        } // End if L2 table entry C statement.
                                    }
                                    else
                                    {
                                        string strToolTip = "";
                                        string strAdrs = "";
                                        if (pteDisplayHdlr.IsL1PageTableEntry)
                                        {
                                            strAdrs = "L1 Page Table Entry Adrs ( " + 
                                                pteDisplayHdlr.GetDisplayText_L1TableAdrs() + 
                                                " )";
                                        } // End if L1 table entry C statement.
                                        else
                                        {
                                            strAdrs = "L2 Page Table Entry Adrs ( " + 
                                                pteDisplayHdlr.GetDisplayText_L2TableAdrs() + 
                                                " )";
                                        } // End if L2 table entry C statement.

                                        if (pteDisplayHdlr.IsBoldText)
                                        {
                                            strToolTip = 
                                                "Badly configured page table entry (invalid data).  ";
                                        } // End if bold text C statement.
                                        gridToolTip.SetToolTip(virtualGrid.Grid,
                                            strToolTip + "Double click to open memory window at " + 
                                            strAdrs);
                                        gridToolTip.Active = true;
                                    } // End L1/L2 adrs row cell check C statement.
                                } // End if pteDisplayHdlr != null C statement.
                            } // End if GridHoverRow > 0 C statement.
                        } // End if gridToolTip != null C statement.
                    } // End Try C block.
                    catch (System.Exception ex)
                    {
                        CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
                            "Row = " + activeRow.ToString() + ", Col = " + activeCol.ToString(),
                            "MmuPageTableViewer.MptvGridController.Grid_MouseMove", ex, "");
                    } // End of Catch C block.
                } // End if activeCol != GridHoverCol || activeRow != GridHoverRow C statement.
            } // End if valid MouseMove event C statement.
        } // End mouse moved method


        // Resets the grid's top row index when the mouse button is released.
		private void Grid_MouseUp(object sender, MouseEventArgs e)
		{
			grid.TopRowIndex = 0;
		} // End mouse up method
        #endregion
    }
}
