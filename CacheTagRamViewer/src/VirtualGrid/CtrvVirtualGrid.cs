using Syncfusion.Windows.Forms.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CacheTagRamViewer.VirtualGrid
{
	/// <summary>
	/// Description: This is an implementation of a virtualized Syncfusion grid.
	///              The grid can display a virtual number of rows greater than the grid row count.  
	///              For example if the grid row count is 25 and a vertical scrollbar is added and set
	///              to (0-100) then the grid can display 100 rows of data.  The way it works is an outside
	///              object instances this grid and subscribes to the OnDisplayingRows event.  Any time the 
	///              grid needs to display new data (when resized, a scroll bar is scrolled, the TopRowIndex is set, etc)
	///              in the grid, the OnDisplayingRows event is fired and a CtrvVirtualGridEventArgs object is passed 
	///              to the subscriber.  The CtrvVirtualGridEventArgs object contains pertinent information
	///              for what, what part, and what part virtually of the grid needs to be updated.  The subscriber just 
	///              looks and acts like it was displaying the entire grid and the virtualness is transparent to the subscriber.
	/// </summary>
	public class CtrvVirtualGrid : System.Windows.Forms.UserControl
	{

		public delegate void OnDisplayingRowsEventHandler(object sender, CtrvVirtualGridEventArgs args);
		public delegate void OnShowCacheLineInMemoryWindowHandler(object sender,GridCellClickEventArgs e);
		public event OnDisplayingRowsEventHandler OnDisplayingRows;
		public event System.EventHandler OnTopRowIndexChanged;
		public event OnShowCacheLineInMemoryWindowHandler OnShowCacheLineInMemoryWindow;

		#region Control Globals

		private System.ComponentModel.IContainer components;  // Required by Windows Forms Designer
		private CtrvVirtualGridEventArgs args = null;   // object instanced when any OnDisplayRows event is fired
		private System.Windows.Forms.ToolTip gridToolTip;
		private int rowCount = 50;       // total number of virtual rows available to the grid
		private int topRowIndex = 0;   //virtual row index of the top row of the grid

		private Syncfusion.Windows.Forms.Grid.GridControl grid;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		public string StrTopRowIndex = "1";
		double scrollBarScaleFactor = 1.0;
		private bool settingScrollBarValue = false;   // true while TopRowIndex moves the scroll bar
		#endregion Control Globals



		#region Public Methods
		/// ****************************************************************************
		/// CtrvVirtualGrid(void)
		/// 
		/// <returns>void</returns>
		/// ****************************************************************************
		public CtrvVirtualGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Init();
		}

		/// ****************************************************************************
		/// CtrvVirtualGrid(IContainer container)
		/// 
		/// <param name="container"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public CtrvVirtualGrid(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			Init();
		}

		/// ****************************************************************************
		/// Init(void)
		/// 
		/// <summary>
		/// Initialize global variables
		/// </summary>
		/// <param name="void"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void Init()
		{
			// required for max & min calcs in vScrollBar1_ValueChanged
			vScrollBar1.Minimum = 0;

			// this is 11-03-2004 is a bug in the vscrollbar class incorrectly calculating the max when LargeChange > 1
			SetVScrollBarMax();

			// Initialize the event args global object.
			args = new CtrvVirtualGridEventArgs(this, 1, 1, 1);
		}

		/// ****************************************************************************
		/// Dispose(bool disposing)
		/// 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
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

		/// ****************************************************************************
		/// InitializeComponent(void)
		/// 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// <param name="void"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid = new Syncfusion.Windows.Forms.Grid.GridControl();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.gridToolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// Grid
			// 
			this.grid.AllowDragSelectedCols = true;
			this.grid.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Keyboard 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend;
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									 new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
			this.grid.EnableIntelliMouse = true;
			this.grid.HScrollBehavior = GridScrollbarMode.Disabled;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.NumberedColHeaders = false;
			gridRangeStyle.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(0, 1);
			this.grid.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																								  gridRangeStyle});
			this.grid.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.None;
			this.grid.ScrollFrozen = false;
			this.grid.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
			this.grid.Size = new System.Drawing.Size(681, 153);
			this.grid.SmartSizeBox = false;
			this.grid.TabIndex = 61;
			this.grid.Text = "Cache Tag RAM Viewer";
			this.grid.ThemesEnabled = true;
			this.grid.VScrollBehavior = GridScrollbarMode.Disabled;
			this.grid.Resize += new System.EventHandler(this.gridControl_Resize);
			this.grid.VisibleChanged += new System.EventHandler(this.grid_VisibleChanged);
			this.grid.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.gridControl_CellDoubleClick);
			this.grid.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.grid_MouseWheel);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBar1.Location = new System.Drawing.Point(682, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(16, 153);
			this.vScrollBar1.TabIndex = 53;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// CtrvVirtualGrid
			// 
			this.Controls.Add(this.grid);
			this.Controls.Add(this.vScrollBar1);
			this.Name = "CtrvVirtualGrid";
			this.Size = new System.Drawing.Size(706, 153);
			this.VisibleChanged += new System.EventHandler(this.CtrvVirtualGrid_VisibleChanged);
			this.Resize += new System.EventHandler(this.CtrvVirtualGrid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Control Generated Code

		#region Properties
		/// ****************************************************************************
		/// Grid
		/// 
		/// <summary>
		/// Get accessor for the virtual grid
		/// </summary>
		/// <param name="Get"></param>
		/// <returns>GridControl</returns>
		/// ****************************************************************************
		public Syncfusion.Windows.Forms.Grid.GridControl Grid
		{
			get
			{
				return grid;
			}
		}

		/// ****************************************************************************
		/// VScrollBar
		/// 
		/// <summary>
		/// Get accessor for the virtual grid's VScrollBar
		/// </summary>
		/// <param name="Get"></param>
		/// <returns>VScrollBar</returns>
		/// ****************************************************************************
		public System.Windows.Forms.VScrollBar VScrollBar1
		{
			get
			{
				return this.vScrollBar1;
			}
		}

		/// ****************************************************************************
		/// GridToolTip
		/// 
		/// <summary>
		/// Get accessor for the Grid's tool tip
		/// </summary>
		/// <param name="Get"></param>
		/// <returns>ToolTip</returns>
		/// ****************************************************************************
		public System.Windows.Forms.ToolTip GridToolTip
		{
			get
			{
				return this.gridToolTip;
			}
		}

		/// ****************************************************************************
		/// RowCount
		/// 
		/// <summary>
		/// Get/Set accessor for the virtual number of rows available to the grid
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int RowCount
		{
			get
			{
				return this.rowCount;
			}
			set
			{
				this.rowCount = value;
				this.gridControl_Resize(this, EventArgs.Empty);  //throws out any row heights that were set via mouse movements
				SetVScrollBarMax();
				RefreshGrid();
			}
		}

		/// ****************************************************************************
		/// TopRowIndex
		/// 
		/// <summary>
		/// Get/Set accessor for the virtual grid's top row index available to the grid
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int TopRowIndex
		{
			get
			{
				return this.topRowIndex;
			}
			set
			{
				// value < 0 or (value + visible rows) > rowCount will cause a display problem
				if (value != topRowIndex)
				{
					int oldTopRowIndex = this.topRowIndex;
					int numVisibleRows = GetNumRowsVisible(false) - 1;

					if (value <= 0)
					{
						this.topRowIndex = 0;
					}
					else if (value >= RowCount - numVisibleRows)
					{
						topRowIndex = RowCount - numVisibleRows;
					}
					else
					{
						topRowIndex = value;	// valid value was entered
					}

					RefreshGrid();

					if (topRowIndex != oldTopRowIndex)
					{
						// special case for when the virtual grid rowCount is int and very large
						settingScrollBarValue = true;
						if (topRowIndex < oldTopRowIndex)
						{
							int vScrollBarVal = (int)(-0.5 + topRowIndex / ScrollBarScaleFactor);
							if (vScrollBarVal < this.vScrollBar1.Minimum)
							{
								vScrollBar1.Value = vScrollBar1.Minimum;
							}
							else
							{
								vScrollBar1.Value = vScrollBarVal;
							}
						}
						else
						{
							int vScrollBarVal = (int)(0.5 + topRowIndex / ScrollBarScaleFactor);
							if (vScrollBarVal > vScrollBar1.Maximum)
							{
								vScrollBar1.Value = vScrollBar1.Maximum;
							}
							else
							{
								vScrollBar1.Value = vScrollBarVal;
							}
						}
						settingScrollBarValue = false;

						if (OnTopRowIndexChanged != null)
						{
							this.OnTopRowIndexChanged(this, EventArgs.Empty);
						}
					}
				}
			}
		}

		/// ****************************************************************************
		/// ScrollBarScaleFactor
		/// 
		/// <summary>
		/// Get/Set accessor for the virtual grid's vertical scroll bar to virtual row index scale factor
		/// 
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>double</returns>
		/// ****************************************************************************
		public double ScrollBarScaleFactor 
		{
			get { return scrollBarScaleFactor; }
			set { scrollBarScaleFactor = value; }
		}
		#endregion Properties


		#region Methods
		/// ****************************************************************************
		/// RefreshGrid(void)
		/// 
		/// <summary>
		/// Updates the entire grid from the virtual rows
		/// </summary>
		/// <param name="void"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public void RefreshGrid()
		{
			RefreshGrid(1, Grid.RowCount);
		}

		/// ****************************************************************************
		/// RefreshGrid(int startRow, int endRow)
		/// 
		/// <summary>
		/// Update the grid from a start to end row by firing the OnDisplayingRowsEventHandler 
		/// and passing the neccessary refresh parameters through the CtrvVirtualGridEventArgs args object.
		/// </summary>
		/// <param name="int startRow, int endRow"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public void RefreshGrid(int startRow, int endRow)
		{
			//sets the row values need to refresh the grid partially or fully
			args.RealRowNumber = startRow;
			args.VirtualRowNumber = topRowIndex + startRow;
			args.NumRows = endRow - startRow + 1;

			//update the grid with the new values
			if (OnDisplayingRows != null)
			{
				OnDisplayingRows(this, args);
			}

			//refresh the grid with the requested rows just gotten from the above event OnDisplayingRows
			Grid.Invalidate();
		}

		/// ****************************************************************************
		/// ScrollGridDown(int numRows)
		/// 
		/// <summary>
		/// Scroll down one step.  
		/// </summary>
		/// <param name="int numRows: Number of rows to scroll down"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public void ScrollGridDown(int numRows)
		{
			int topRowIndex = TopRowIndex + numRows;
			int numVisibleRows = GetNumRowsVisible(false) - 1;

			// don't scroll past bottom row limit
			if (topRowIndex > (RowCount - numVisibleRows))
			{
				// scroll to the bottum most row
				topRowIndex = (RowCount - numVisibleRows);
			}

			// set the top row and fire OnTopRowIndexChanged event
			TopRowIndex = topRowIndex;
		}

		/// ****************************************************************************
		/// ScrollGridUp(int numRows)
		/// 
		/// <summary>
		/// Scroll up one step.  
		/// </summary>
		/// <param name="int numRows: Number of rows to scroll up"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public void ScrollGridUp(int numRows)
		{
			int topRowIndex = TopRowIndex - numRows;
		
			// ensure not scrolling past virtual grid 0th index
			if (topRowIndex < 0)
			{
				topRowIndex = 0;
			}

			// set the top row and fire OnTopRowIndexChanged event
			TopRowIndex = topRowIndex;
		}

		/// ****************************************************************************
		/// GetNumRowsVisible(bool roundUp)
		/// 
		/// <summary>
		/// Calculates the total number of grid rows that are visible (fully or partially)
		///	and if roundUp = true calculates the number of rows if the grid's height were bigger.
		///         ie. if your grid had 5 rows 50% cut off at the botton, and roundUp=true
		///         this function would return 6  if roundUp=false this function would return 5
		/// </summary>
		/// <param name="bool roundUp: If true round up to nearest int"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int GetNumRowsVisible(bool roundUp)
		{		
			int numVisibleRows = 0;

			//get the 0th (header) row height in pixels
			int headerHeightInPixels = 21;

			//must have at least 2 rows or the line below will throw an exception
			int normalRowHeightInPixels = 17;

			if (Grid.RowCount > 1)
			{
				//get normal row height in pixels
				headerHeightInPixels = Grid.RowHeights[0];
				normalRowHeightInPixels = Grid.RowHeights[1];
			}

			//calculate how many rows can fit into the grid from the controls height
			double numVisibleRowsTemp = 1 + (double)(Grid.Height - headerHeightInPixels)/normalRowHeightInPixels;
			numVisibleRows = (int)numVisibleRowsTemp;

			//check if one or more rows are chopped off
			double fractionalRowsNotVisible = numVisibleRowsTemp - numVisibleRows; 

			if (roundUp)
			{
				if (fractionalRowsNotVisible > 0)
				{
					numVisibleRows++;
				}
			}
			return numVisibleRows;
		}

		/// ****************************************************************************
		/// SelectRow
		/// 
		/// <summary>
		/// Set grid selection to select row if the virtual row index is within the
		///         viewable area of the grid.  If not do nothing.
		/// </summary>
		/// <param name="int virtualRowNumber"></param>
		/// <returns>bool: true if the row is visible, false if the row is not visible</returns>
		/// ****************************************************************************
		public bool SelectRow(int virtualRowNumber)
		{
			bool result = false;
			if ((virtualRowNumber >= topRowIndex) && (virtualRowNumber < topRowIndex + grid.RowCount))
			{
				result = true;
				int realRowNum = virtualRowNumber - topRowIndex;
				Syncfusion.Windows.Forms.Grid.GridRangeInfo info = grid.Selections.Ranges.ActiveRange;
				info = info.ExpandRange(1,1,2,grid.ColCount);
				info = info.OffsetRange(realRowNum, 0);
				grid.Selections.SelectRange(info, true);
			}

			return result;
		}
		#endregion Button Event Handlers

		#region Event Handlers
		/// ****************************************************************************
		/// CtrvVirtualGrid_Resize
		/// 
		/// <summary>
		/// This is a unique to the cache tag ram virtual grid resize event.
		/// 
		/// Get the maximum number of visible rows from the height of the grid.  If 
		/// the number of visible rows is more than the RowCount then spit out unused 
		/// rows by setting the grid->RowCount.  If the grid->RowCount is less than
		/// the maximum visible rows then display grid->RowCount rows and reset the 
		/// vertical scroll bar size.
		/// 
		/// This resize event overrides the base userControl::Resize.
		/// </summary>
		/// <param name="sender, EventArgs e"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void CtrvVirtualGrid_Resize(object sender, System.EventArgs e)
		{
			// get the total number rows that can fit in the grids height
			int numVisibleRows = GetNumRowsVisible(false);

			//assure taht if grid can display more rows than are available that only display the total available rows
			if (numVisibleRows > rowCount)
			{
				Grid.RowCount = rowCount;
				TopRowIndex = 0;
			}
			else
			{
				Grid.RowCount = numVisibleRows;
				if ((TopRowIndex + Grid.RowCount) > rowCount)
				{
					TopRowIndex = rowCount - Grid.RowCount;
				}
			}

			SetVScrollBarMax();

			RefreshGrid();
		}

		/// ****************************************************************************
		/// SetVScrollBarMax
		/// 
		/// <summary>
		/// Calculates the vScrollBar maximum value and ScrollBarScaleFactor
		/// based on the grids visible row count and the virtual row count
		/// </summary>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void SetVScrollBarMax()
		{
			int numVisibleRows = GetNumRowsVisible(false) - 1;

			vScrollBar1.Maximum = rowCount + (vScrollBar1.LargeChange - 1);

			// Calculate the vScrollBar1.Value scale factor if any to display the correct virtual row since
			// vScrollBar1.Value cannot represent anything larger than 0xFFFF0000 which is 4294901760.
			if (rowCount > 0)
			{
				scrollBarScaleFactor = ((double)(rowCount - numVisibleRows)) / ((double)rowCount);
			}
			else
			{
				scrollBarScaleFactor = 1;
			}
		}

		/// ****************************************************************************
		/// CtrvVirtualGrid_VisibleChanged
		/// 
		/// <summary>
		/// Force the grid and vscrollbar to refresh if the user made it 
		/// visible after maximizing and hiding.  
		/// </summary>
		/// <param name="sender, EventArgs e"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void CtrvVirtualGrid_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				CtrvVirtualGrid_Resize(sender, e);
			}
		}

		/// ****************************************************************************
		/// gridControl_Resize
		/// 
		/// <summary>
		/// This resize event overrides the Syncfusion grid::Resize
		/// This can be removed if we were only resizing the GridControlBase but that
		/// is not possible within our class.
		/// </summary>
		/// <param name="sender, EventArgs e"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void gridControl_Resize(object sender, System.EventArgs e)
		{
			// get the total number rows that can fit in the grids height
			int numVisibleRows = GetNumRowsVisible(false);

			if (numVisibleRows < rowCount)
			{
				Grid.RowCount = numVisibleRows;
			}
			else
			{
				Grid.RowCount = rowCount;
			}
		}

		/// ****************************************************************************
		/// vScrollBar1_ValueChanged
		/// 
		/// <summary>
		/// Redisplay grid if vscrollbar moves (and by doing so change the topRowIndex)
		/// NOTE: scroll bar handles are not linearly proportional to logical min and max (0 to 254 vs 0 to 65535)
		/// </summary>
		/// <param name="sender, EventArgs e"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			if (settingScrollBarValue)
			{
				return;
			}

			int oldTopRowIndex = topRowIndex;
			double scaledTopRowIndex = vScrollBar1.Value*scrollBarScaleFactor;

			// get the total number rows that can fit in the grids height
			int numRows = GetNumRowsVisible(false) - 1;

			// NOTE: GridControl row 0 is the header row, thus start at row 1 and end at row RowCount for data

			// make sure that the scroll bar will keep the grid filled when at the bottom most position
			int t = 0;
			if (numRows > rowCount)
			{
				topRowIndex = 0;
			}
			else
			{
				t = (int)scaledTopRowIndex;

				// we don't want to scroll more rows than the data contains
				if (t > rowCount)
				{
					t = rowCount;
				}

				// make sure all data to the end of list is displayable,.
				if (t + numRows > rowCount)
				{
					// if the data is scrolled past the bottom most limit then set the top row
					// so that the data fills the grid
					if (rowCount > numRows)
					{
						topRowIndex = rowCount - numRows;
					}
					else
					{
						topRowIndex = 0;
					}
				}
				else
				{
					topRowIndex = t;
				}
			}
			RefreshGrid();

			if ((topRowIndex != oldTopRowIndex) && (OnTopRowIndexChanged != null))
			{
				this.OnTopRowIndexChanged(this, EventArgs.Empty);
			}
		}

		private void gridControl_CellDoubleClick(object sender, GridCellClickEventArgs e)
		{
			if(OnShowCacheLineInMemoryWindow != null )
			{
				OnShowCacheLineInMemoryWindow(sender,e);
			}
		}

		/// ****************************************************************************
		/// CtrvVirtualGrid_MouseWheel
		/// 
		/// <summary>
		/// Updates the grid when the mouse wheel is used.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// ****************************************************************************
		public void CtrvVirtualGrid_MouseWheel(object sender, MouseEventArgs e) 
		{

			// Invert the wheel delta so that the mouse wheel scrolls in the usual direction
			int numRowsToScroll = -1 * e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			int numVisibleRows = GetNumRowsVisible(false) - 1;
			int t = 0;

			// Nothing to scroll when all rows are already visible
			if (numVisibleRows > rowCount)
			{
				TopRowIndex = 0;
				return;
			}

			t = TopRowIndex + numRowsToScroll;

			if (t < 0) 
			{
				t = 0;
			}

			if (t > rowCount) 
			{
				t = rowCount;
			}

			// make sure all data to the end of list is displayable,.
			if ((t + numVisibleRows) > rowCount)
			{
				// if the data is scrolled past the bottom most limit then set the top row
				// so that the data fills the grid
				if (rowCount > numVisibleRows)
				{
					TopRowIndex = rowCount - numVisibleRows;
				}
				else
				{
					TopRowIndex = 0;
				}
			}
			else
			{
				TopRowIndex = t;
			}
		}

		/// ****************************************************************************
		/// grid_MouseWheel
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// ****************************************************************************
		public void grid_MouseWheel(object sender, MouseEventArgs e) 
		{
			this.CtrvVirtualGrid_MouseWheel(sender, e);
		}

		private void grid_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		#endregion Event Handlers
	}
}
