/*
 * A user control that shows a window onto a larger set of virtual rows in a grid, with its own
 * scrollbar. rowCount is the virtual total, and the grid's own RowCount is sized to what fits,
 * counting its header row. topRowIndex is the virtual index of the first shown row. It moves
 * through the TopRowIndex setter (used by ScrollGridUp, ScrollGridDown and the mouse wheel),
 * through scrollbar value changes, and through resizes. Scrollbar values map to rows through
 * scrollBarScaleFactor, which SetVScrollBarMax recomputes. RefreshGrid only invalidates the grid
 * so it repaints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace MMUPageTableViewer.VirtualGrid
{
    public class MptvVirtualGrid : System.Windows.Forms.UserControl
    {
        public delegate void OnShowPageTableInMemoryWindowHandler(object sender, GridCellClickEventArgs e);

        private MptvVirtualGridEventArgs args = null;
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Grid.GridControl grid;
        private VScrollBar vScrollBar1;
        private ToolTip gridToolTip;
        private event EventHandler onTopRowIndexChanged;
        private event OnShowPageTableInMemoryWindowHandler onShowPageTableInMemoryWindow;
        /// <summary>
        /// True only while the TopRowIndex setter runs, so that vScrollBar1_ValueChanged ignores
        /// the scrollbar moves the setter makes itself.
        /// </summary>
        private bool updatingTopRowIndex = false;
        private event EventHandler onScrollingEvent = null;
        /// <summary>
        /// Total virtual rows, not the rows the grid shows.
        /// </summary>
        private int rowCount = 50;
        private int topRowIndex = 0;
        public string StrTopRowIndex = "1";
        /// <summary>
        /// Rows per scrollbar unit: a scrollbar value times this factor gives a top row.
        /// </summary>
        private double scrollBarScaleFactor = 1.0;

        public MptvVirtualGrid()
        {
            InitializeComponent();
            Init();
        }

        public MptvVirtualGrid(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses the scrollbar and the grid height
        /// that are created there.
        /// </summary>
        private void Init()
        {
            this.vScrollBar1.Minimum = 0;
            SetVScrollBarMax();
            args = new MptvVirtualGridEventArgs(this, 1, 1, 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code Builder generated Windows Form Designer support code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.gridToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowSelection = ((Syncfusion.Windows.Forms.Grid.GridSelectionFlags)((((((Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table)
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple)
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift)
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Keyboard)
            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend)));
            this.grid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.grid.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                   new GridColWidth(0, 35)});
            this.grid.EnableIntelliMouse = true;
            this.grid.HorizontalThumbTrack = true;
            this.grid.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.NumberedColHeaders = false;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(0, 1);
            this.grid.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] { gridRangeStyle7 });
            this.grid.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.None;
            this.grid.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
            this.grid.Size = new System.Drawing.Size(681, 153);
            this.grid.SmartSizeBox = false;
            this.grid.TabIndex = 61;
            this.grid.Text = "MMU Page Table Viewer";
            this.grid.ThemesEnabled = true;
            this.grid.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid.Resize += new System.EventHandler(this.gridControl_Resize);
            this.grid.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.gridControl_CellDoubleClick);
            this.grid.MouseWheel += new MouseEventHandler(MptvVirtualGrid_MouseWheel);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right);
            this.vScrollBar1.Location = new System.Drawing.Point(682, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 153);
            this.vScrollBar1.TabIndex = 53;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            this.vScrollBar1.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
            // 
            // MptvVirtualGrid
            // 
            this.Controls.Add(this.grid);
            this.Controls.Add(this.vScrollBar1);
            this.Name = "MptvVirtualGrid";
            this.Size = new System.Drawing.Size(706, 153);
            this.VisibleChanged += new System.EventHandler(this.MptvVirtualGrid_VisibleChanged);
            this.Resize += new System.EventHandler(this.MptvVirtualGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public Syncfusion.Windows.Forms.Grid.GridControl Grid
        {
            get { return grid; }
        }
        public VScrollBar VScrollBar1
        {
            get { return vScrollBar1; }
        }
        public ToolTip GridToolTip
        {
            get { return gridToolTip; }
        }

        public event EventHandler OnScrollingEvent
        {
            add
            {
                onScrollingEvent += value;
            }
            remove
            {
                onScrollingEvent -= value;
            }
        }

        public int RowCount
        {
            get { return rowCount; }
            // Resizes the grid rows first, then recomputes the scrollbar range and scale, then
            // repaints. topRowIndex is not clamped here.
            set 
            { 
                rowCount = value;
                gridControl_Resize(this, EventArgs.Empty);
                SetVScrollBarMax();
                RefreshGrid();
            }
        }

        public int TopRowIndex
        {
            get { return topRowIndex; }
            // Clamps the value to [0, RowCount - numVisibleRows], where numVisibleRows leaves out
            // the header row. With RowCount 100 and 11 visible rows, 95 becomes 90 and -3 becomes
            // 0. When more rows fit than exist, the result is 0.
            set
            {
                // Set before any scrollbar write and cleared at the end, so the ValueChanged
                // handler does not recompute the row from the value written here.
                updatingTopRowIndex = true;
                if (value != topRowIndex)
                {
                    int beforeValue = topRowIndex;
                    int numVisibleRows = GetNumRowsVisible(false) - 1;
                    if (value <= 0 || numVisibleRows > RowCount)
                    {
                        topRowIndex = 0;
                    }                        
                    else if (value >= RowCount - numVisibleRows)
                    {
                        topRowIndex = RowCount - numVisibleRows;
                    }
                    else
                    {
                        topRowIndex = value;
                    }

                    RefreshGrid();
                    // The scrollbar moves and the event fires only when the clamped value differs
                    // from the old one.
                    if (topRowIndex != beforeValue)
                    {
                        if (topRowIndex < beforeValue)
                        {
                            // Moving up takes half away before truncating, and moving down adds
                            // half, then the result is clamped to the scrollbar range. With top 45
                            // and scale 0.9, the quotient is 50, giving 49 going up and 50 going
                            // down.
                            int newScrollValue = (int)(-0.5 + topRowIndex / ScrollBarScaleFactor);
                            if (newScrollValue < vScrollBar1.Minimum)
                            {
                                vScrollBar1.Value = vScrollBar1.Minimum;
                            }
                            else
                            {
                                vScrollBar1.Value = newScrollValue;
                            }
                        }
                        else
                        {
                            int newScrollValue = (int)(0.5 + topRowIndex / ScrollBarScaleFactor);
                            if (newScrollValue > vScrollBar1.Maximum)
                            {
                                vScrollBar1.Value = vScrollBar1.Maximum;
                            }
                            else
                            {
                                vScrollBar1.Value = newScrollValue;
                            }
                        }

                        // Fire event to indicate that top row has changed.
                        if (onTopRowIndexChanged != null)
                        {
                            onTopRowIndexChanged(this, EventArgs.Empty);
                        }
                    }
                }
                updatingTopRowIndex = false;
            }
        }

        public double ScrollBarScaleFactor
        {
            get { return scrollBarScaleFactor; }
            set { scrollBarScaleFactor = value; }
        }

        public void RefreshGrid()
        {
            // Skips the repaint when the grid holds only its header row.
            if (Grid.RowCount > 1)
            {
                RefreshGrid(0, Grid.RowCount);
            }
        }

        /// <summary>
        /// Invalidates the whole grid, whatever range is passed.
        /// </summary>
        public void RefreshGrid(int startRow, int endRow)
        {
            this.Grid.Invalidate();
        }

        /// <summary>
        /// Caps the target at RowCount - 1 - visible data rows, so with 100 rows and 10 visible the
        /// target is at most 89. The setter then applies its own clamp.
        /// </summary>
        public void ScrollGridDown(int numRows)
        {
            int myTopRowIndex = TopRowIndex + numRows;
            int numRowsVisible = GetNumRowsVisible(false) - 1;
            if (myTopRowIndex > (RowCount - 1 - numRowsVisible))
            {
                myTopRowIndex = (RowCount - 1 - numRowsVisible);
            }
            TopRowIndex = myTopRowIndex;
        }

        public void ScrollGridUp(int numRows)
        {
            int myTopRowIndex = TopRowIndex - numRows;
            if (myTopRowIndex < 0)
            {
                myTopRowIndex = 0;
            }
            TopRowIndex = myTopRowIndex;
        }

        /// <summary>
        /// The count includes the header row. It falls back to heights of 21 and 17 while the grid
        /// has no data row. With a grid height of 153 this gives 1 + 132/17 = 8.76, which is 8, or
        /// 9 when roundUp is true.
        /// </summary>
        public int GetNumRowsVisible(bool roundUp)
        {
            int numRowsVisible = 0;
            int columnHeaderHeight = 21;
            int rowHeight = 17;

            if (this.Grid.RowCount > 1)
            {
                columnHeaderHeight = Grid.RowHeights[0];
                rowHeight = Grid.RowHeights[1];
            }

            double numRowsVisibleTemp = 1 + (double)(Grid.Height - (columnHeaderHeight)) / rowHeight;
            numRowsVisible = (int)numRowsVisibleTemp;
            double remainder = numRowsVisibleTemp - numRowsVisible;
            if (roundUp && remainder > 0)
            {
                numRowsVisible = numRowsVisible + 1;
            }
            return numRowsVisible;
        }

        /// <summary>
        /// Returns false unless the virtual row lies in [topRowIndex, topRowIndex + Grid.RowCount).
        /// Otherwise it selects the grid row offset by virtualRowNumber - topRowIndex, working from
        /// the active selection range.
        /// </summary>
        public bool SelectRow(int virtualRowNumber)
        {
            bool result = false;
            if (virtualRowNumber >= topRowIndex && virtualRowNumber < (topRowIndex + Grid.RowCount))
            {
                result = true;
                int selectRow = virtualRowNumber - topRowIndex;
                GridRangeInfo rangeInfo = this.grid.Selections.Ranges.ActiveRange;
                rangeInfo = rangeInfo.ExpandRange(1, 1, 2, this.grid.ColCount);
                rangeInfo = rangeInfo.OffsetRange(selectRow, 0);
                this.grid.Selections.SelectRange(rangeInfo, true);
            }

            return result;
        }

        /// <summary>
        /// When all virtual rows fit, the grid shows exactly rowCount rows and the top resets to 0.
        /// Otherwise the grid shows as many rows as fit, and the top is pulled back so the window
        /// does not run past the last row.
        /// </summary>
        private void MptvVirtualGrid_Resize(object sender, EventArgs e)
        {
            int numRowsVisible = GetNumRowsVisible(false);
            int origGridRowCount = Grid.RowCount;

            if (numRowsVisible > rowCount)
            {
                Grid.RowCount = rowCount;
                TopRowIndex = 0;
            }
            else
            {
                Grid.RowCount = numRowsVisible;            
                if ((TopRowIndex + Grid.RowCount) > rowCount)
                {
                    TopRowIndex = rowCount - Grid.RowCount;
                }
            }
            SetVScrollBarMax();
            RefreshGrid();
        }

        private void SetVScrollBarMax()
        {
            int rowsVisible = GetNumRowsVisible(false) - 1;
            // A WinForms scrollbar only reaches Maximum - LargeChange + 1, so this lets the user
            // drag up to rowCount - 1.
            vScrollBar1.Maximum = this.rowCount - 1 + (vScrollBar1.LargeChange - 1);            
            if (rowCount > 0)
            {
                // With 100 rows and 10 visible data rows the factor is 0.9, so the reachable value
                // 99 maps to row 89. An empty row set uses 1 to avoid dividing by zero.
                scrollBarScaleFactor = ((double)rowCount - (double)rowsVisible) / (double)rowCount;
            }
            else
            {
                scrollBarScaleFactor = 1;
            }
        }

        public event EventHandler OnTopRowIndexChanged
        {
            add
            {
                onTopRowIndexChanged += value;
            }
            remove
            {
                onTopRowIndexChanged -= value;
            }
        }

        public event OnShowPageTableInMemoryWindowHandler OnShowPageTableInMemoryWindow
        {
            add
            {
                onShowPageTableInMemoryWindow += value;
            }
            remove
            {
                onShowPageTableInMemoryWindow -= value;
            }
        }

        /// <summary>
        /// The row count depends on the current height, so the layout is redone whenever the
        /// control becomes visible.
        /// </summary>
        private void MptvVirtualGrid_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                MptvVirtualGrid_Resize(sender, e);
            }
        }

        /// <summary>
        /// Sets the grid's row count to the smaller of the rows that fit and rowCount. It leaves
        /// topRowIndex and the scrollbar alone.
        /// </summary>
        private void gridControl_Resize(object sender, System.EventArgs e)
        {
            int numRows = GetNumRowsVisible(false);
            if (numRows < rowCount)
            {
                Grid.RowCount = numRows;
            }
            else
            {
                Grid.RowCount = rowCount;
            }
        }

        private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updatingTopRowIndex)
            {
                // The top row is the value times the scale, truncated. With scale 0.9 and value
                // 99, that is 89.1, giving row 89.
                double actualRow = vScrollBar1.Value * scrollBarScaleFactor;
                int locTopRowIndex = topRowIndex;
                if (scrollBarScaleFactor != 0)
                {
                    double scrollValue = vScrollBar1.Value / scrollBarScaleFactor;
                }
                int numRowsOnGridMinusOne = GetNumRowsVisible(false) - 1;
                int rowToGoTo = 0;

                if (numRowsOnGridMinusOne > rowCount)
                {
                    locTopRowIndex = 0;
                }
                else
                {
                    rowToGoTo = (int)actualRow;
                    if (rowToGoTo > (rowCount - 1))
                    {
                        rowToGoTo = rowCount - 1;
                    }
                    // Pulls the top back so the last page stays full. With 100 rows and 10 visible
                    // data rows, any target above 89 becomes 89.
                    if ((rowToGoTo + numRowsOnGridMinusOne) > (rowCount - 1))
                    {
                        // This means if we went to this row, consistent view would be 
                        // compromised. So instead, goto a row that would make screen
                        // consistent.
                        if (rowCount > numRowsOnGridMinusOne)
                        {
                            locTopRowIndex = (rowCount - 1) - numRowsOnGridMinusOne;
                        }
                        else
                        {
                            locTopRowIndex = 0;
                        }
                    }
                    else
                    {
                        locTopRowIndex = rowToGoTo;
                    }
                }

                if (topRowIndex != locTopRowIndex)
                {
                    // Writes the field directly rather than through the setter, so the scrollbar
                    // is not pushed back to a recomputed value.
                    topRowIndex = locTopRowIndex;
                    // Fire event to indicate that top row has changed.
                    if (onTopRowIndexChanged != null)
                    {
                        onTopRowIndexChanged(this, EventArgs.Empty);
                    }
                }
                RefreshGrid();
            }
        }

        private void gridControl_CellDoubleClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // Row 0 is the header, so only double-clicks on data rows are forwarded, with the
            // original sender and arguments.
            if ((e.RowIndex > 0) && (onShowPageTableInMemoryWindow != null))
            {
                onShowPageTableInMemoryWindow(sender, e);
            }
        }

        public void MptvVirtualGrid_MouseWheel(Object sender, MouseEventArgs e)
        {
            // Delta is 120 per notch and negative when rolling down. With 3 lines per notch, one
            // notch down gives +3 rows.
            int numScrollRows = -1 * e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            int numRowsVisible = GetNumRowsVisible(false) - 1;
            int myTopRowIndex = 0;
            if (numRowsVisible > rowCount)
            {
                TopRowIndex = 0;
                return;
            }
            myTopRowIndex = TopRowIndex + numScrollRows;
            if (myTopRowIndex < 0)
            {
                myTopRowIndex = 0;
            }
            if (myTopRowIndex > (rowCount - 1))
            {
                myTopRowIndex = rowCount - 1;
            }
            // Uses the same last-page clamp as the scrollbar handler, before the setter applies
            // its own.
            if ((myTopRowIndex + numRowsVisible) > (rowCount - 1))
            {
                if (rowCount > numRowsVisible)
                {
                    TopRowIndex = (rowCount - 1) - numRowsVisible;
                }
                else
                {
                    TopRowIndex = 0;
                }
            }
            else
            {
                TopRowIndex = myTopRowIndex;
            }           
        }

        /// <summary>
        /// Raised on user interaction with the scrollbar and passed on without any row information.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (onScrollingEvent != null)
            {
                onScrollingEvent(this, EventArgs.Empty);
            }
        }
    }

	/// <summary>
	/// Carries a grid reference plus settable virtual row, real row and row count values. It has no
	/// logic of its own.
	/// </summary>
	public class MptvVirtualGridEventArgs : System.EventArgs
	{
        private MptvVirtualGrid virtualGrid = null;
		private int virtualRowNumber = 0;
		private int realRowNumber = 0;
		private int numRows = 0;
        
        public MptvVirtualGridEventArgs(MptvVirtualGrid grid, 
            int virtualRowNumber, int realRowNumber, int numRows)
		{
            virtualGrid = grid;
			this.virtualRowNumber = virtualRowNumber;
			this.realRowNumber = realRowNumber;
			this.numRows = numRows;
		}

        public MptvVirtualGrid VirtualGrid
        {
            get { return virtualGrid; }
        }

		public int VirtualRowNumber
		{
			get { return virtualRowNumber; }
			set { virtualRowNumber = value; }
		}

		public int RealRowNumber
		{
			get { return realRowNumber; }
			set { realRowNumber = value; }
		}

		public int NumRows
		{
			get { return numRows; }
			set { numRows = value; }
		}
	}
}
