/*
 * Presents the cache lines of the configured cores as rows of a Syncfusion grid that the virtual
 * grid pages through. The constructor sets up the headings and hooks the grid's draw, click and
 * mouse events, plus the virtual grid's row request. Config or AddCore must supply cores before
 * UpdateVirtualGrid, which gathers every displayable line into displayList, sorts it by the key
 * from CtrvProperties and sizes the grid. When rows come into view, virtualGrid_OnDisplayingRows
 * maps them to displayList positions and fills them through GetCellText.
 * SortByObj_OnPropertyChanged re-marks the headings and resorts that same list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CacheTagRamViewer.Properties;
using CcsMemoryServer;
using Syncfusion.Windows.Forms.Grid;

namespace CacheTagRamViewer.VirtualGrid
{
	/// <summary>
	/// Controls the display of the cache lines of all cores in the virtual grid.
	/// </summary>
	public class CtrvGridController : IProgressBarUpdater
	{
		/// <summary>
		/// Raised with the line under a clicked data row; nothing is raised when that row has no
		/// live line.
		/// </summary>
		public delegate void OnCacheLineClickedEventHandler(object sender, CtrvCacheLineHdlr cacheLine);
		public event OnCacheLineClickedEventHandler OnCacheLineClicked;
		public event EventHandler UpdateProgressBar;
		/// <summary>
		/// Raised after StatusBarText changes; handlers read the new text from that property.
		/// </summary>
		public event EventHandler UpdateStatusBar;

		/// <summary>
		/// Column 0 is the row-header column that holds virtual row numbers, so data columns run
		/// from 1 to NumColumns, which equals COL_Symbols.
		/// </summary>
		public const int COL_Core = 1, COL_Cache = 2, COL_Set = 3, COL_Way = 4, COL_Valid = 5, COL_Dirty = 6,
			COL_LruWay = 7, COL_LineAdrs = 8, COL_Symbols = 9, NumColumns = 9;
		/// <summary>
		/// The three tables are indexed by column, 0 to 9, and must stay aligned with the constants
		/// above; entry 0 belongs to the row-header column.
		/// </summary>
		private static readonly string[] headings = { "", "Core", "Cache", "Set", "Way", "Valid", "Dirty", "LRU", "Line Address", "Symbols" };
		private static readonly int[] widths = { 35, 40, 60, 40, 35, 40, 40, 35, 95, 150 };
		private static readonly EnumSortOptions[] sortOptions = { EnumSortOptions.LineAddress, EnumSortOptions.CoreId, EnumSortOptions.CacheName,
			EnumSortOptions.SetNumber, EnumSortOptions.WayNumber, EnumSortOptions.IsValid, EnumSortOptions.IsDirty, EnumSortOptions.LRUway,
			EnumSortOptions.LineAddress, EnumSortOptions.SymbolName };

		private CtrvVirtualGrid virtualGrid = null;
		private GridControl grid = null;
		private ArrayList listOfCores = new ArrayList();
		/// <summary>
		/// Sorted displayable lines, where index i holds virtual row i + 1; UpdateVirtualGrid
		/// rebuilds the list.
		/// </summary>
		private ArrayList displayList = new ArrayList();
		private CtrvProperties properties = null;
		/// <summary>
		/// UpdateVirtualGrid fills rows only in CoreListInitialized, which Config or AddCore sets.
		/// </summary>
		private EnumGridControllerInitStates initState = EnumGridControllerInitStates.NotInitialized;
		private Color colorOfModifiedText = Color.Red;
		private string statusBarText = "";
		/// <summary>
		/// -1 matches no grid row, so the first move over any row counts as entering a new one.
		/// </summary>
		private int hoverRow = -1;
		private Font boldFont;

		public CtrvGridController(CtrvVirtualGrid virtualGrid)
		{
			this.virtualGrid = virtualGrid;
			grid = virtualGrid.Grid;
			boldFont = new Font(grid.Font, FontStyle.Bold);
			grid.DrawCell += new GridDrawCellEventHandler(Grid_DrawCell);
			grid.CellClick += new GridCellClickEventHandler(Grid_CellClick);
			grid.MouseMove += new MouseEventHandler(Grid_MouseMove);
			virtualGrid.OnDisplayingRows += new CtrvVirtualGrid.OnDisplayingRowsEventHandler(virtualGrid_OnDisplayingRows);

			grid.ColCount = NumColumns;
			for (int col = 0; col <= NumColumns; col++)
			{
				// Every heading, including column 0, gets a format info in its Tag; later code
				// reads it back with as and uses it without a null check, so these tags must stay
				// in place.
				grid[0, col].Tag = new CtrvGridColumnFormatInfo(col == COL_Symbols ? StringAlignment.Near : StringAlignment.Center,
					headings[col], boldFont, grid.ForeColor, false, sortOptions[col]);
				// Column 0 gets no tip, and clicking it does not sort.
				if (col > 0) grid[0, col].CellTipText = "Sort by: " + headings[col];
				grid.ColWidths[col] = widths[col];
			}
			initState = EnumGridControllerInitStates.GridInitialized;
		}

		#region Properties
		public ArrayList DisplayList { get { return displayList; } }
		public Color ColorOfModifiedText { get { return colorOfModifiedText; } set { colorOfModifiedText = value; } }
		public string StatusBarText { get { return statusBarText; } }
		#endregion

		#region Configuration
		public void Config(ArrayList listOfCores)
		{
			// Copies the caller's list, so later changes to that list do not reach this
			// controller; AddCore adds to the copy.
			this.listOfCores = new ArrayList(listOfCores);
			initState = EnumGridControllerInitStates.CoreListInitialized;
		}

		public void AddCore(CtrvCoreHdlr coreHdlr)
		{
			// A core that is already in the list is not added twice.
			if (!listOfCores.Contains(coreHdlr)) listOfCores.Add(coreHdlr);
			initState = EnumGridControllerInitStates.CoreListInitialized;
		}

		public void ConfigureProperties(CtrvProperties properties)
		{
			this.properties = properties;
			// Applies the sort key at once, marking its heading and resorting the current list.
			SortByObj_OnPropertyChanged(this, EventArgs.Empty);
		}

		/// <summary>Greys the symbols column heading when symbols are not shown.</summary>
		public void ConfigureSymbolsColumn(bool showSymbols)
		{
			CtrvGridColumnFormatInfo info = grid[0, COL_Symbols].Tag as CtrvGridColumnFormatInfo;
			info.IsEnabled = showSymbols;
			// Invalidate makes the heading repaint through Grid_DrawCell with the new state.
			grid.Invalidate();
		}

		public void SetSymbolsColumnHeader(EnumDisplayModes displayMode)
		{
			CtrvGridColumnFormatInfo info = grid[0, COL_Symbols].Tag as CtrvGridColumnFormatInfo;
			info.ColumnHeadingText = displayMode == EnumDisplayModes.RowPerSymbol ? "Symbol" : "Symbols";
			grid.Invalidate();
		}

		/// <summary>Gives the symbols column the width left over by the other columns.</summary>
		public void ResizeSymbolsColumn(int totalWidth)
		{
			// Default widths of columns 0 to 8 sum to 420. A totalWidth of 700 passes 420 + 150 <
			// 700 and sets symbols to 280; a totalWidth of 500 leaves the width as it is.
			int width = 0;
			for (int col = 0; col < COL_Symbols; col++) width += grid.ColWidths[col];
			if (width + widths[COL_Symbols] < totalWidth) grid.ColWidths[COL_Symbols] = totalWidth - width;
		}
		#endregion

		#region Grid contents
		/// <summary>Collects the displayable cache lines of every core, sorted, and sizes the grid to them.</summary>
		public int UpdateVirtualGrid(out int totalNumCacheLines)
		{
			// This count covers every line of every core, displayable or not, while the return
			// value counts only the displayed lines.
			totalNumCacheLines = 0;
			displayList.Clear();
			// Before any core is configured, the list stays empty and the grid is sized to zero
			// rows.
			if (initState == EnumGridControllerInitStates.CoreListInitialized)
			{
				foreach (CtrvCoreHdlr coreHdlr in listOfCores)
				{
					foreach (CtrvCacheLineHdlr cacheLine in coreHdlr.ListOfCacheLineHdlrs)
					{
						totalNumCacheLines++;
						if (cacheLine.IsDisplayable) displayList.Add(cacheLine);
					}
				}
			}
			SortDisplayList();
			// The row count is set after sorting, so RefreshGrid requests rows in the new order.
			virtualGrid.RowCount = displayList.Count;
			virtualGrid.RefreshGrid();
			return displayList.Count;
		}

		private void SortDisplayList()
		{
			if (properties != null)
			{
				// ArrayList.Sort orders by the elements' own comparison, so every line is given
				// the current key first; without properties, the lines keep whatever key they had.
				foreach (CtrvCacheLineHdlr cacheLine in displayList) cacheLine.SortBy = properties.SortBy;
			}
			displayList.Sort();
			// Row numbers are 1-based to match virtual row numbers.
			for (int i = 0; i < displayList.Count; i++) ((CtrvCacheLineHdlr)displayList[i]).GridRowNumber = i + 1;
		}

		/// <summary>The cache line of a virtual row (1 = first line); none while its core re-reads the lines.</summary>
		public CtrvCacheLineHdlr GetCacheLineForRowNumber(int virtualRowNumber)
		{
			CtrvCacheLineHdlr line = null;
			if (virtualRowNumber >= 1 && virtualRowNumber <= displayList.Count) line = displayList[virtualRowNumber - 1] as CtrvCacheLineHdlr;
			// Row 0 or Count + 1 gives null, as does a line whose Status is Released, so callers
			// must treat null as an empty row.
			return line != null && line.Status != EnumFactoryObjectStates.Released ? line : null;
		}

		public int GetVirtualRowNumber(int gridRowNumber)
		{
			// Adds the virtual grid's top row: grid row 3 with TopRowIndex 10 gives virtual row
			// 13.
			return gridRowNumber + virtualGrid.TopRowIndex;
		}

		/// <summary>Text of a cell; isModified tells whether the value changed since the previous read.</summary>
		public string GetCellText(int virtualRowNumber, int colIndex, bool prependWithColumnTitle, out bool isModified)
		{
			string text = "";
			isModified = false;
			CtrvCacheLineHdlr line = GetCacheLineForRowNumber(virtualRowNumber);
			// With no live line, the result is an empty string with no column-title prefix, and
			// isModified stays false.
			if (line == null) return text;
			EnumCacheLineDescriptorChanges changes = line.CacheLineChanges;
			switch (colIndex)
			{
				case COL_Core: text = line.GetDisplayText_CoreId(); break;
				case COL_Cache: text = line.GetDisplayText_CacheName(); break;
				case COL_Set: text = line.GetDisplayText_SetId(); break;
				case COL_Way: text = line.GetDisplayText_WayNum(); break;
				// Only Valid, Dirty, LRU and Line Address report changes, each from its own flag
				// in CacheLineChanges; the other columns never do.
				case COL_Valid: text = line.GetDisplayText_IsValid(); isModified = (changes & EnumCacheLineDescriptorChanges.ValidBit) != 0; break;
				case COL_Dirty: text = line.GetDisplayText_IsDirty(); isModified = (changes & EnumCacheLineDescriptorChanges.DirtyBit) != 0; break;
				case COL_LruWay: text = line.GetDisplayText_LruWay(); isModified = (changes & EnumCacheLineDescriptorChanges.LruWay) != 0; break;
				case COL_LineAdrs: text = line.GetDisplayText_LineAdrs(); isModified = (changes & EnumCacheLineDescriptorChanges.LineAdrs) != 0; break;
				case COL_Symbols: text = line.GetDisplayText_Symbols(); break;
			}
			// For column 5, this gives Valid = followed by the value text.
			if (prependWithColumnTitle) text = headings[colIndex] + " = " + text;
			return text;
		}
		#endregion

		#region Sorting
		public void SortByObj_OnPropertyChanged(object sender, EventArgs e)
		{
			if (properties == null) return;
			// The loop starts at column 1, so for LineAddress only the Line Address column is
			// marked, not column 0, which shares that option.
			for (int col = 1; col <= NumColumns; col++)
			{
				CtrvGridColumnFormatInfo info = grid[0, col].Tag as CtrvGridColumnFormatInfo;
				info.IsSortedByThisColumn = info.SortOptionForThisColumn == properties.SortBy;
			}
			// Resorts in place without recounting rows; a change in the number of rows needs
			// UpdateVirtualGrid.
			SortDisplayList();
			virtualGrid.RefreshGrid();
		}
		#endregion

		#region Grid events
		private void Grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			// Heading clicks only set the property value, and column 0 is excluded; this handler
			// does not sort, SortByObj_OnPropertyChanged is the method that resorts and re-marks
			// headings.
			if (e.RowIndex == 0 && e.ColIndex > 0 && properties != null)
			{
				properties.SortByObj.Value = sortOptions[e.ColIndex];
			}
			else if (e.RowIndex > 0)
			{
				// The grid row is converted to a virtual row before the lookup.
				CtrvCacheLineHdlr line = GetCacheLineForRowNumber(GetVirtualRowNumber(e.RowIndex));
				if (line != null && OnCacheLineClicked != null) OnCacheLineClicked(this, line);
			}
		}

		private void Grid_MouseMove(object sender, MouseEventArgs e)
		{
			int row, col;
			// Work happens only when the pointer enters a different row, so moving within a row
			// does not rebuild the status text.
			if (grid.PointToRowCol(new Point(e.X, e.Y), out row, out col) && row != hoverRow)
			{
				hoverRow = row;
				CtrvCacheLineHdlr line = row > 0 ? GetCacheLineForRowNumber(GetVirtualRowNumber(row)) : null;
				// Over the header or an empty row, hoverRow still updates but the status text
				// stays as it was.
				if (line != null)
				{
					statusBarText = line.GetChangeLogString();
					if (UpdateStatusBar != null) UpdateStatusBar(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>Draws the column headings with the sort mark.</summary>
		private void Grid_DrawCell(object sender, GridDrawCellEventArgs e)
		{
			// The tag is read for every cell, but only heading cells are redrawn here.
			CtrvGridColumnFormatInfo info = grid[0, e.ColIndex].Tag as CtrvGridColumnFormatInfo;
			if (e.RowIndex == 0 && info != null)
			{
				// The renderer paints the cell first, the format info then draws the heading text,
				// and Cancel stops the grid from painting its default text over it.
				e.Renderer.Draw(e.Graphics, e.Bounds, e.RowIndex, e.ColIndex, e.Style);
				info.DrawHeaderText(e.Bounds, e.Graphics);
				e.Cancel = true;
			}
		}

		/// <summary>Fills the grid rows now shown with the cache lines of their virtual rows.</summary>
		private void virtualGrid_OnDisplayingRows(object sender, CtrvVirtualGridEventArgs args)
		{
			// Stops at whichever comes first: the requested number of rows or the last grid row.
			for (int row = args.RealRowNumber; row < args.RealRowNumber + args.NumRows && row <= grid.RowCount; row++)
			{
				// With RealRowNumber 1 and VirtualRowNumber 41, grid row 3 shows virtual row 43.
				int virtualRowNumber = args.VirtualRowNumber + row - args.RealRowNumber;
				CtrvCacheLineHdlr line = GetCacheLineForRowNumber(virtualRowNumber);
				grid[row, 0].Text = line != null ? virtualRowNumber.ToString() : "";
				for (int col = 1; col <= NumColumns; col++)
				{
					bool isModified;
					// Every style property is rewritten on each pass, so a grid row reused for
					// another line keeps no earlier formatting.
					GridStyleInfo style = grid[row, col];
					style.Text = GetCellText(virtualRowNumber, col, false, out isModified);
					style.HorizontalAlignment = col == COL_Symbols ? GridHorizontalAlignment.Left : GridHorizontalAlignment.Center;
					// Lines of a running core are italic, and lines of a disconnected core get a
					// silver background.
					style.Font.Italic = line != null && line.CoreHdlr.IsRunning;
					style.BackColor = line != null && line.CoreHdlr.IsDisconnected ? Color.Silver : SystemColors.Window;
					// Colour priority: grey text for a running core, then colorOfModifiedText for
					// changed values, then the core's symbol colour in the Symbols column, and
					// otherwise the grid's fore colour.
					style.TextColor = style.Font.Italic ? SystemColors.GrayText : isModified ? colorOfModifiedText :
						col == COL_Symbols && line != null ? line.CoreHdlr.PerCoreProperties.SymbolColor : grid.ForeColor;
				}
			}
		}
		#endregion

		#region IProgressBarUpdater
		/// <summary>
		/// The progress-bar members are plain auto-properties or fixed values: no description and
		/// command None.
		/// </summary>
		public bool IsProgressBarShared { get; set; }
		public int ProgressBarMaxValue { get; set; }
		public int ProgressBarCurrentValue { get; set; }
		public string ProgressDescription { get { return ""; } }
		public EnumProgressBarUpdateCmd ProgressBarCmd { get { return EnumProgressBarUpdateCmd.None; } }
		#endregion
	}
}
