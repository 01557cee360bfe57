/*
 * Hosts a memory view as a virtual Syncfusion grid: the grid holds no cell data and asks for
 * counts, sizes, text and styles through its Query events, which are answered from the
 * MemoryTable. A MemWinController does the target work of reading, writing and evaluating
 * expressions, and calls back into this control as its ITargetObserver, for example through
 * ReadComplete. Grid row 0 and column 0 are hidden, so grid index n maps to table index n-1, and
 * grid column 1 (table column 0) is the address column. Scrolling moves a hidden shared scroll bar
 * within the loaded block and asks the controller for an adjacent or new block at the edges, while
 * the overview bar's indicator is kept on the top row's address. Font measurements give the column
 * widths, the row height and a block size in MAUs, and that size decides how much memory each read
 * fetches.
 */
#region Using Directives

using CCSAdaptor;
using CcsMemoryServer;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.MemoryAttributeHandlers;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MEMORYWINDOWPLUGINLib;
using Syncfusion.Windows.Forms.Grid;
using OverviewController;
using System.Runtime.InteropServices;

#endregion

namespace MemoryWindow
{
    /// <summary>
    /// Implements ITargetObserver so the controller created in the constructor can report reads,
    /// evaluated expressions and scroll ranges back to this control.
    /// </summary>
    public class MemWindow : System.Windows.Forms.UserControl, CCSAdaptor.ITargetObserver
    {
        #region User Controls
        /// <summary>
        /// Pixels added to the measured text height to get m_rowHeight; the sum is truncated to
        /// int, so a 13-pixel text height gives a 15-pixel row.
        /// </summary>
        private const double CELLHEIGHT_PADDING = 2.5;
        /// <summary>
        /// Pixels added to each measured text width; a 62-pixel measurement becomes a 65-pixel
        /// column.
        /// </summary>
        private const double CELLWIDTH_PADDING  = 3.0;
        /// <summary>
        /// Window handle of the address input box; WndKillFocus compares incoming handles against
        /// it and SetParentActiveXControl registers it with the host.
        /// </summary>
        private int m_AddressWndHandle          = 0;
        /// <summary>
        /// Created in the constructor and cleared by TargetMemory_ShudownEvent; GetTargetAdapter
        /// and UpdateSelectedAddressProperties check it for null.
        /// </summary>
        private MemWinController m_controller   = null;
        /// <summary>
        /// These three sizes are set by DetermineCellDimensions and stay 0 until the first
        /// measurement, which makes GetBlockSize fall back to the default size and QueryRowHeight
        /// leave rows to the grid.
        /// </summary>
        private int m_addressColWidth           = 0;
        private int m_dataColWidth              = 0;
        private int m_rowHeight                 = 0;
        /// <summary>
        /// Source of every displayed cell; null until InitialzeDisplay or OnEnterKeyDown supplies
        /// one and again after shutdown, and most grid handlers do nothing while it is null.
        /// </summary>
        private MemoryTable m_memTable          = null;
        /// <summary>
        /// COM host of this control; released with Marshal.ReleaseComObject on target shutdown.
        /// </summary>
        private _DMemoryWindowPlugin m_parentControl = null;
        /// <summary>
        /// Leftover grid width divided among the columns; QueryColWidth adds it to every data
        /// column.
        /// </summary>
        private int m_cellPadding               = 0;
        /// <summary>
        /// Command built by the long StartReadSequence overload with the window settings for the
        /// requested address.
        /// </summary>
        private OpenMemWinCmd m_openMemWin      = null;
        /// <summary>
        /// Set when the grid is resized while a read is running; ReadComplete then reads again
        /// instead of finishing normally.
        /// </summary>
        private bool m_bResizeSkipped           = false;
        /// <summary>
        /// Address of the latest read request or indicator move; ReadComplete treats a value at or
        /// past MaxAddress as a request for the end of memory and resets it to 0.
        /// </summary>
        private long m_requestEndAddress        = 0;
        /// <summary>
        /// True from the moment the overview thumb goes down until the indicator is released;
        /// QueryCellInfo then draws computed addresses and placeholders instead of table data.
        /// </summary>
        private bool m_bIsDragging              = false;
       
        public GridControl m_memGrid;
        private System.Windows.Forms.Panel m_centerPanel;
        /// <summary>
        /// Hidden scroll bar that the grid uses as its vertical scroll bar; its Value is the scroll
        /// position within the rows already loaded.
        /// </summary>
        private System.Windows.Forms.VScrollBar m_sharedVScroll;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_scrollToolTip;
        private System.Windows.Forms.Panel m_bottomCntrlPanel;	
        private MemWindowTopControl m_topControl;
        private MemWindowBottomControl m_memWindowBottomControl;
        /// <summary>
        /// Bar on the right that shows memory regions and an indicator at the top row's address;
        /// releasing its thumb triggers a new read.
        /// </summary>
        private OverviewControl m_overviewControl;
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Grid column count, which includes the address column, so data columns are one fewer.
        /// </summary>
        public int Columns
        {
            get{return m_memGrid.ColCount;}
        }
        public int FirstVisibleColumn
        {
            get{return m_memGrid.LeftColIndex;} 
        }
        /// <summary>
        /// Grid row index; 1 is the first table row because row 0 is hidden.
        /// </summary>
        public int FirstVisibleRow
        {
            get{return m_memGrid.TopRowIndex;}
        }
        /// <summary>
        /// Looks up the table with the grid's top row and left column indexes exactly as the grid
        /// reports them.
        /// </summary>
        public long FirstVisableAddress
        {
            get{return m_memTable.GetCellAddress(m_memGrid.TopRowIndex, m_memGrid.LeftColIndex);}
        }
        public MemWindowBottomControl BottomControl
        {
            get{return m_memWindowBottomControl;}
        }
        public MemWindowTopControl TopControl
        {
            get{return m_topControl;}
        } 
        public MemoryTable Table
        {
            get{return m_memTable;}
        }
        public OverviewControl ScrollControl
        {
            get{return m_overviewControl;}
        }
        #endregion

        #region Construction & Destruction
        public MemWindow()
        {
            // The controller reports back through ITargetObserver, so it is pointed at this
            // control before anything else is set up.
            m_controller = new MemWinController();
		    
            if (m_controller != null)
            {
                m_controller.TargetObserver = this;
            }

            InitializeComponent();
            
                        // Hides the header row and column so data starts at grid index 1; every
                        // handler subtracts 1 to get table indexes.
                        m_memGrid.Rows.Hidden[0] = true;
            m_memGrid.Cols.Hidden[0] = true;
            // Routes vertical scrolling through m_sharedVScroll, which InitializeComponent leaves
            // invisible, so the overview bar is the scroller the user sees.
            m_memGrid.VScrollBehavior = GridScrollbarMode.Shared;
            m_memGrid.UseSharedScrollBars = true;
            m_memGrid.VScrollBar.InnerScrollBar = m_sharedVScroll;
            // Drops cached row and column information so sizes and counts are asked for again.
            m_memGrid.ResetVolatileData();
            
                        // These handlers make the grid virtual: counts, sizes and cell contents
                        // come from m_memTable on each request, and SaveCellInfo turns edits into
                        // target writes.
                        m_memGrid.QueryCellInfo += new GridQueryCellInfoEventHandler(m_memGrid_QueryCellInfo);
            m_memGrid.QueryColCount += new GridRowColCountEventHandler(m_memGrid_QueryColCount);
            m_memGrid.QueryRowCount += new GridRowColCountEventHandler(m_memGrid_QueryRowCount);
            m_memGrid.QueryColWidth += new GridRowColSizeEventHandler(m_memGrid_QueryColWidth);
            m_memGrid.QueryRowHeight += new GridRowColSizeEventHandler(m_memGrid_QueryRowHeight);
            m_memGrid.SaveCellInfo += new GridSaveCellInfoEventHandler(m_memGrid_SaveCellInfo);
            // Only the left mouse button starts a cell selection.
            m_memGrid.Model.Options.SelectCellsMouseButtonsMask = System.Windows.Forms.MouseButtons.Left;
            // Cutting is always refused, and pasting is carried out by hand inside
            // ClipboardCanPaste.
            m_memGrid.ClipboardCanCut += new GridCutPasteEventHandler(m_memGrid_ClipboardCanCut);
            m_memGrid.ClipboardCanPaste += new GridCutPasteEventHandler(m_memGrid_ClipboardCanPaste);
            

            // CellDrawn paints over the current cell after the grid draws it; MouseWheel scrolls
            // one line per event.
            m_memGrid.CellDrawn +=new GridDrawCellEventHandler(m_memGrid_CellDrawn);
            m_memGrid.MouseWheel += new MouseEventHandler(m_memGrid_MouseWheel);

            // The top bar gets the same controller and a reference back to this window so it can
            // drive reads and refreshes.
            m_topControl.Initialize(m_controller);
            m_topControl.ParentMemoryWindow = this;
            m_topControl.Controller = m_controller;

            m_topControl.MemoryRefreshPressed += new MemWindowTopControl.RefreshPressed(m_topControl_MemoryRefreshPressed);
            
            m_memWindowBottomControl.MemWindow = this;
            m_memWindowBottomControl.Controller = m_controller;
	    
            // Hook up overview controls
            m_overviewControl.Scroll += new ScrollEventHandler(m_overviewControl_Scroll);
            // Scroll events map to line and page moves, while ThumbDown and IndicatorMoved bracket
            // a drag that ends with a read at the new address.
            m_overviewControl.IndicatorMoved += new OverviewEventHandler(m_overviewControl_IndicatorMoved);
            m_overviewControl.ThumbDown +=new OverviewEventHandler(m_overviewControl_ThumbDown);
            // Region colouring starts hidden.
            m_overviewControl.RegionVisibility = false;
            m_overviewControl.Width += 3;
        }
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (this.components != null) 
                {
                    this.components.Dispose();
                }
                // The table is disposed and nulled here as in the shutdown handler, and both paths
                // check for null, so either may run first.
                if (m_memTable != null)
                {
                    m_memTable.Dispose();
                }
                m_memTable = null;
                System.GC.Collect();
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.m_memGrid = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.m_overviewControl = new OverviewController.OverviewControl();
            this.m_sharedVScroll = new System.Windows.Forms.VScrollBar();
            this.m_centerPanel = new System.Windows.Forms.Panel();
            this.m_scrollToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_bottomCntrlPanel = new System.Windows.Forms.Panel();
            this.m_memWindowBottomControl = new MemoryWindow.MemWindowBottomControl();
            this.m_topControl = new MemoryWindow.MemWindowTopControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_memGrid)).BeginInit();
            this.m_centerPanel.SuspendLayout();
            this.m_bottomCntrlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_memGrid
            // 
            this.m_memGrid.ActivateCurrentCellBehavior = (Syncfusion.Windows.Forms.Grid.GridCellActivateAction)4;
            this.m_memGrid.ColCount = 5;
            this.m_memGrid.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                         new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.m_memGrid.ControllerOptions = (Syncfusion.Windows.Forms.Grid.GridControllerOptions)115;
            this.m_memGrid.DefaultGridBorderStyle = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
            this.m_memGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_memGrid.FloatCellsMode = Syncfusion.Windows.Forms.Grid.GridFloatCellsMode.BeforeDisplayCalculation;
            this.m_memGrid.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.m_memGrid.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.m_memGrid.Location = new System.Drawing.Point(0, 0);
            this.m_memGrid.Name = "m_memGrid";
            this.m_memGrid.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_memGrid.Properties.ColHeaders = false;
            this.m_memGrid.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Courier New";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle2.StyleInfo.Font.Bold = false;
            gridRangeStyle2.StyleInfo.Font.Facename = "Courier New";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle3.StyleInfo.Font.Bold = false;
            gridRangeStyle3.StyleInfo.Font.Facename = "Courier New";
            gridRangeStyle3.StyleInfo.Font.Italic = false;
            gridRangeStyle3.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle3.StyleInfo.Font.Strikeout = false;
            gridRangeStyle3.StyleInfo.Font.Underline = false;
            gridRangeStyle3.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle4.StyleInfo.Font.Bold = false;
            gridRangeStyle4.StyleInfo.Font.Facename = "Courier New";
            gridRangeStyle4.StyleInfo.Font.Italic = false;
            gridRangeStyle4.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle4.StyleInfo.Font.Strikeout = false;
            gridRangeStyle4.StyleInfo.Font.Underline = false;
            gridRangeStyle4.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle5.StyleInfo.CellValue = "";
            gridRangeStyle5.StyleInfo.FloatCell = true;
            gridRangeStyle5.StyleInfo.Font.Bold = false;
            gridRangeStyle5.StyleInfo.Font.Facename = "Courier New";
            gridRangeStyle5.StyleInfo.Font.Italic = false;
            gridRangeStyle5.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle5.StyleInfo.Font.Strikeout = false;
            gridRangeStyle5.StyleInfo.Font.Underline = false;
            gridRangeStyle5.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle5.StyleInfo.Text = "";
            this.m_memGrid.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                                                                                                        gridRangeStyle1,
                                                                                                        gridRangeStyle2,
                                                                                                        gridRangeStyle3,
                                                                                                        gridRangeStyle4,
                                                                                                        gridRangeStyle5});
            this.m_memGrid.ResizeColsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)41;
            this.m_memGrid.ResizeRowsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)41;
            this.m_memGrid.RowCount = 50;
            this.m_memGrid.ShowCurrentCellBorderBehavior = (Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder)1;
            this.m_memGrid.Size = new System.Drawing.Size(512, 327);
            this.m_memGrid.SmartSizeBox = false;
            this.m_memGrid.TabIndex = 3;
            this.m_memGrid.VerticalScrollTips = true;
            this.m_memGrid.VerticalThumbTrack = true;
            this.m_memGrid.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.m_memGrid.Resize += new System.EventHandler(this.m_memGrid_Resize);
            this.m_memGrid.TopRowChanging += new Syncfusion.Windows.Forms.Grid.GridRowColIndexChangingEventHandler(this.m_memGrid_TopRowChanging);
            this.m_memGrid.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.m_memGrid_CellClick);
            this.m_memGrid.CurrentCellStartEditing += new System.ComponentModel.CancelEventHandler(this.m_memGrid_CurrentCellStartEditing);
            this.m_memGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_memGrid_KeyUp);
            this.m_memGrid.LeftColChanging += new Syncfusion.Windows.Forms.Grid.GridRowColIndexChangingEventHandler(this.m_memGrid_LeftColChanging);
            // 
            // m_overviewControl
            // 
            this.m_overviewControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_overviewControl.DockPadding.Right = 10;
            this.m_overviewControl.Location = new System.Drawing.Point(520, 0);
            this.m_overviewControl.Name = "m_overviewControl";
            this.m_overviewControl.OverviewCeiling = (long)0;
            this.m_overviewControl.OverviewEnd = (long)0;
            this.m_overviewControl.OverviewStart = (long)0;
            this.m_overviewControl.RegionVisibility = true;
            this.m_overviewControl.ScrollWhenButtonClicked = false;
            this.m_overviewControl.Size = new System.Drawing.Size(32, 327);
            this.m_overviewControl.TabIndex = 2;
            // 
            // m_sharedVScroll
            // 
            this.m_sharedVScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_sharedVScroll.Location = new System.Drawing.Point(512, 0);
            this.m_sharedVScroll.Name = "m_sharedVScroll";
            this.m_sharedVScroll.Size = new System.Drawing.Size(8, 327);
            this.m_sharedVScroll.TabIndex = 1;
            this.m_sharedVScroll.Visible = false;
            // 
            // m_centerPanel
            // 
            this.m_centerPanel.Controls.Add(this.m_memGrid);
            this.m_centerPanel.Controls.Add(this.m_sharedVScroll);
            this.m_centerPanel.Controls.Add(this.m_overviewControl);
            this.m_centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_centerPanel.Location = new System.Drawing.Point(0, 25);
            this.m_centerPanel.Name = "m_centerPanel";
            this.m_centerPanel.Size = new System.Drawing.Size(552, 327);
            this.m_centerPanel.TabIndex = 12;
            // 
            // m_bottomCntrlPanel
            // 
            this.m_bottomCntrlPanel.AllowDrop = true;
            this.m_bottomCntrlPanel.Controls.Add(this.m_memWindowBottomControl);
            this.m_bottomCntrlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bottomCntrlPanel.Location = new System.Drawing.Point(0, 352);
            this.m_bottomCntrlPanel.Name = "m_bottomCntrlPanel";
            this.m_bottomCntrlPanel.Size = new System.Drawing.Size(552, 24);
            this.m_bottomCntrlPanel.TabIndex = 13;
            // 
            // m_memWindowBottomControl
            // 
            this.m_memWindowBottomControl.Controller = null;
            this.m_memWindowBottomControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_memWindowBottomControl.DockPadding.Bottom = 1;
            this.m_memWindowBottomControl.DockPadding.Left = 1;
            this.m_memWindowBottomControl.DockPadding.Right = 3;
            this.m_memWindowBottomControl.DockPadding.Top = 1;
            this.m_memWindowBottomControl.Location = new System.Drawing.Point(0, 0);
            this.m_memWindowBottomControl.MemHierarchy = null;
            this.m_memWindowBottomControl.MemWindow = null;
            this.m_memWindowBottomControl.Name = "m_memWindowBottomControl";
            this.m_memWindowBottomControl.Ready = false;
            this.m_memWindowBottomControl.Size = new System.Drawing.Size(552, 24);
            this.m_memWindowBottomControl.TabIndex = 0;
            // 
            // m_topControl
            // 
            this.m_topControl.ControlState = MemoryWindow.MemWindowTopControl.INTERNAL_STATE.IDLE;
            this.m_topControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topControl.DockPadding.Left = 1;
            this.m_topControl.DockPadding.Right = 3;
            this.m_topControl.Expression = "Enter An Address";
            this.m_topControl.Location = new System.Drawing.Point(0, 0);
            this.m_topControl.Name = "m_topControl";
            this.m_topControl.ParentMemoryWindow = null;
            this.m_topControl.Size = new System.Drawing.Size(552, 25);
            this.m_topControl.TabIndex = 14;
            this.m_topControl.TargetTask = "";
            // 
            // MemWindow
            // 
            this.Controls.Add(this.m_centerPanel);
            this.Controls.Add(this.m_topControl);
            this.Controls.Add(this.m_bottomCntrlPanel);
            this.Name = "MemWindow";
            this.Size = new System.Drawing.Size(552, 376);
            ((System.ComponentModel.ISupportInitialize)(this.m_memGrid)).EndInit();
            this.m_centerPanel.ResumeLayout(false);
            this.m_bottomCntrlPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Rounds both dimensions up to whole pixels, so 61.3 x 12.4 becomes 62 x 13; the later int
        /// casts then never drop part of the measured text.
        /// </summary>
        private static SizeF RoundUp(SizeF valToRound)
        {
            SizeF resultStruct = valToRound;
            resultStruct.Height 
                = (float) Math.Ceiling(valToRound.Height);
            resultStruct.Width  
                = (float) Math.Ceiling(valToRound.Width);
            return resultStruct;
        }
        /// <summary>
        /// Measures text with GDI+ to set the address column width, the data column width and the
        /// row height, which feed UpdateGridColumns, GetBlockSize and the size Query handlers.
        /// Example: a data sample of 61.3 x 12.4 rounds to 62 x 13, giving a 65-pixel column and a
        /// 15-pixel row.
        /// </summary>
        private void DetermineCellDimensions()
        {
            Graphics gfx = this.CreateGraphics();
            SizeF addrColSize,
                  dataColSize;
            // Sample string measured to size the address column.
            string sampleAddrValue = "0xXXXXXXXXX";
            // Data cells are sized from the sample text held in the properties, not from the
            // values actually shown.
            string sampleDataValue = m_controller.Properties.DataCellWidth;
            Font addrFont = m_controller.Properties.MemoryFont;
            Font dataFont;
            FontStyle fontStyle;
            // The reference font is made bold before measuring, so a cell drawn bold through
            // MemoryCell.IsBold still fits its column.
            if (m_controller.Properties.CellDimensionRefFont == null)
            {
                fontStyle = m_memGrid.Font.Style | FontStyle.Bold;
                dataFont = new Font(this.m_memGrid.Font, fontStyle);
            }
            else
            {
                fontStyle = m_controller.Properties.CellDimensionRefFont.Style | FontStyle.Bold;
                dataFont = new Font(m_controller.Properties.CellDimensionRefFont, fontStyle);
            }
            // Falls back to the grid font while no memory font has been stored.
            if (addrFont == null)
            {
                addrColSize = gfx.MeasureString(sampleAddrValue, this.m_memGrid.Font);
            }
            else
            {
                addrColSize = gfx.MeasureString(sampleAddrValue, addrFont);
            }
                        // Row height is taken from the data measurement, not from the address one.
                        dataColSize = gfx.MeasureString(sampleDataValue, dataFont);
            addrColSize = RoundUp(addrColSize);
            dataColSize = RoundUp(dataColSize);
            this.m_addressColWidth = (int)(addrColSize.Width + CELLWIDTH_PADDING);
            this.m_dataColWidth    = (int)(dataColSize.Width + CELLWIDTH_PADDING);
            this.m_rowHeight       = (int)(dataColSize.Height + CELLHEIGHT_PADDING);
            gfx.Dispose();
            dataFont.Dispose();
        }
        /// <summary>
        /// Works out how many columns fit and spreads the slack. Example: grid width 400, address
        /// 80, data 60 gives 320/60 = 5 data columns plus the address column, 6 in all; the
        /// remainder 20 divided by 6 gives 3 extra pixels per data column.
        /// </summary>
        private void UpdateGridColumns()
        {
            int numColumns =
                (this.m_memGrid.Width - m_addressColWidth) / 
                (m_dataColWidth) + 1;
                        // At least one data column is kept even when the grid is narrower than a
                        // single data column.
                        if (numColumns < 2)
                        {
                            numColumns = 2;
                        }
                        // Integer division drops any remainder smaller than the column count, so a
                        // few pixels may stay unused at the right.
                        m_cellPadding = ((m_memGrid.Width - m_addressColWidth) % 
                                         (m_dataColWidth)) / 
                                        (numColumns);
                        // Keeps the padding at 0 when the grid is narrower than the address column
                        // and the remainder comes out negative.
                        if (m_cellPadding < 0)
                        {
                            m_cellPadding = 0;
                        }
            // The count only takes effect through m_memTable.Cols, which QueryColCount returns;
            // with no table the grid keeps the 5 columns set in InitializeComponent.
            if (m_memTable != null)
            {
                m_memTable.Cols = numColumns;
            }
        }
        /// <summary>
        /// Counts whole rows that fit, less one; 327 pixels at 17 per row gives 19 - 1 = 18.
        /// Returns 0 before the row height is measured.
        /// </summary>
        private int GetNumberVisibleRows()
        {
            int numRows = 0;
            if(m_rowHeight > 0)
            {
                                numRows = this.m_memGrid.Height / m_rowHeight - 1;
                                if (numRows < 0)
                                {
                                    numRows = 0;
                                }
                        }
            return numRows;
        }
        /// <summary>
        /// Re-measures, recomputes the columns and rebuilds the table's array for the new column
        /// count, then makes the grid query sizes and cells again. It reads no memory; the resize
        /// handler follows it with RefreshWindow for that.
        /// </summary>
        public void UpdateTableSize()
        {
            DetermineCellDimensions();
            UpdateGridColumns();

            if (m_memTable != null)
            {
                m_memTable.SetupTableArray(m_memTable.Cols);
                
                                m_memGrid.ResetVolatileData();
                m_memGrid.Refresh();
                m_memGrid.Invalidate();
            }
        }
        /// <summary>
        /// True when the grid's last visible row is the table's last row, so any move further down
        /// needs more memory.
        /// </summary>
        private bool ScrolledToBottom()
        {
            return (m_memGrid.ViewLayout.LastVisibleRow == m_memGrid.RowCount);
        }
        /// <summary>
        /// Checks the shared scroll bar rather than the grid: at its minimum the first loaded row
        /// is on top.
        /// </summary>
        private bool ScrolledToTop()
        {
            return (m_sharedVScroll.Value == m_sharedVScroll.Minimum);
        }
        /// <summary>
        /// Moves the overview indicator to the address of the top visible row so the bar follows
        /// every scroll; does nothing before a table exists.
        /// </summary>
        private void SetVScrollPosition() 
        {
            long topCellAddress = 0;
            // Converts the grid row to a table row.
            int topCellRow = this.m_memGrid.TopRowIndex - 1;
            int topCellCol = this.m_memGrid.LeftColIndex;
            if (m_memTable != null)
            {
                topCellAddress = m_memTable.GetCellAddress(topCellRow,
                    topCellCol);
                m_overviewControl.SetIndicatorPosition(topCellAddress, false);
            }
        }
        /// <summary>
        /// Pages down by starting a fresh read at the address of the bottom visible row, so the new
        /// block begins with that row.
        /// </summary>
        private void PageDown()
        {
            int bottomCellRow = m_memGrid.ViewLayout.LastVisibleRow - 1;
            int bottomCellCol = m_memGrid.LeftColIndex - 1;
            // Both indexes are clamped at 0 so the table lookup never gets a negative index.
            if (bottomCellRow < 0)
            {
                bottomCellRow = 0;
            }
            if (bottomCellCol < 0)
            {
                bottomCellCol = 0;
            }
            MemoryCell bottomCell = null;
            bottomCell = m_memTable.GetMemCell(bottomCellRow, bottomCellCol);
            // No read is started when the table has no cell at that position.
            if (bottomCell != null)
            {
                                                StartReadSequence(bottomCell.Address, false);
            }
        }
        /// <summary>
        /// Reads a block that starts one screen before the top row. Example: top row at 4096, 9
        /// grid columns (8 data cells), 20 visible rows and 2 addresses per cell give 4096 - 8*20*2
        /// = 3776.
        /// </summary>
        private void PageUp()
        {
            int topCellRow = m_memGrid.TopRowIndex - 1;
            int topCellCol = m_memGrid.LeftColIndex - 1;
            if (topCellRow < 0)
            {
                topCellRow = 0;
            }
            if (topCellCol < 0)
            {
                topCellCol = 0;
            }
            MemoryCell topCell = null;
            topCell = m_memTable.GetMemCell(topCellRow, topCellCol);
            if (topCell != null)
            {
                // Visible rows are counted as LastVisibleRow minus TopRowIndex.
                int numVisRows   = m_memGrid.ViewLayout.LastVisibleRow - m_memGrid.TopRowIndex;
                int numDataCells = m_memGrid.ColCount - 1;
                long pageBack    = topCell.Address - (numDataCells * numVisRows * m_memTable.AddressesPerCell);
                // Stops at address 0 rather than going negative near the start of memory.
                if (pageBack < 0)
                {
                    pageBack = 0;
                }
                StartReadSequence(pageBack, false);
            }


        }
        /// <summary>
        /// Moves one line within the loaded rows through the shared scroll bar; a current cell that
        /// leaves the view is pulled to the new top row so keyboard moves continue from a visible
        /// cell.
        /// </summary>
        private void ScrollDown()
        {
            if (m_sharedVScroll.Value < m_sharedVScroll.Maximum)
            {
                m_sharedVScroll.Value += 1;
                if (!m_memGrid.CurrentCell.IsVisible)
                {
                    m_memGrid.CurrentCell.MoveTo(this.FirstVisibleRow, m_memGrid.CurrentCell.ColIndex);
                }

            }
            // Runs even at the maximum, keeping the indicator in step with the view.
            this.SetVScrollPosition();
        }
        /// <summary>
        /// Mirror of ScrollDown; a current cell pushed off the bottom moves to the last visible
        /// row.
        /// </summary>
        private void ScrollUp()
        {
            if (m_sharedVScroll.Value > m_sharedVScroll.Minimum)
            {
                m_sharedVScroll.Value -= 1;
                if (!m_memGrid.CurrentCell.IsVisible)
                {
                    m_memGrid.CurrentCell.MoveTo(m_memGrid.ViewLayout.LastVisibleRow, m_memGrid.CurrentCell.ColIndex);
                }
            }
            this.SetVScrollPosition();
        }
        #endregion
        
        #region ITargetObserver Members
        /// <summary>
        /// Hands out the controller's TargetMemory, or null once the shutdown handler has cleared
        /// the controller.
        /// </summary>
        public void GetTargetAdapter(out ITargetAdapter adapter)
        {
            if(m_controller == null)
            {
                adapter = null;
                return;
            }
            adapter = m_controller.TargetMemory;
            return;
        }
        public void SetScrollingRange(uint max)
        {
            // The overview span comes from the properties' minimum and maximum scrollable range.
            m_overviewControl.OverviewStart = m_controller.Properties.MinimumScrollableRange;
            m_overviewControl.OverviewEnd = m_controller.Properties.MaximumScrollableRange;
        }
        /// <summary>
        /// Moves the view one line, scrolling within the loaded block when possible and otherwise
        /// asking the controller for the neighbouring block. GetAdjacentBlockAddress may shrink
        /// readMauSize, and when it comes back as 0 nothing is read.
        /// </summary>
        public void MoveViewOneLine(bool linedown)
        {
            if(linedown)
            {
                if (ScrolledToBottom())
                {
                    // More memory is read only while EndAddress plus one cell's addresses stays
                    // below MaxAddress. Example: EndAddress 0xFFF0, 2 addresses per cell and
                    // MaxAddress 0xFFF2 make the sum equal the maximum, so no read happens and the
                    // view only scrolls.
                    if ((m_controller.CanReadMemory()) &&
                         (m_memTable.EndAddress + m_memTable.AddressesPerCell < m_memTable.MaxAddress))
                    {
                        int readMauSize = GetBlockSize();
                        long readAddress =
                            m_memTable.GetAdjacentBlockAddress(
                            MemoryTable.MemoryBlockEnd.BACK,
                            ref readMauSize);
                        if (readMauSize > 0)
                        {
                            m_controller.ReadBlock(m_memTable, readAddress, 
                                readMauSize, m_memGrid.ColCount, false, false);
                        }
                    }
                                        else
                                        {
                                         //ok just scroll down then
                                         ScrollDown();   
                                      }
                 }

                else
                {
                    ScrollDown();
                }
            }
                        else //line up
                        {
                            // When the first loaded row is already on top and memory cannot be
                            // read, a line-up request does nothing.
                            if (ScrolledToTop())
                            {
                                if (m_controller.CanReadMemory())
                                {
                                    int readMauSize = GetBlockSize();
                                    long readAddress =
                                        m_memTable.GetAdjacentBlockAddress(
                                        MemoryTable.MemoryBlockEnd.FRONT, 
                                        ref readMauSize);
                                    if (readMauSize > 0)
                                    {
                                        m_controller.ReadBlock(m_memTable, readAddress, 
                                            readMauSize, m_memGrid.ColCount, false, true);
                                    }
                                }
                            }
                            else
                            {
                                //ok just scroll up then
                                ScrollUp();
                            }
                        }
        }
        /// <summary>
        /// Repaints from the table as it stands, without reading, and resyncs the indicator
        /// afterwards.
        /// </summary>
        public void RefreshDisplay(bool setScrollToMin)
        {
              if (m_memTable != null)
              {   
                if(setScrollToMin)
                  m_sharedVScroll.Value = m_sharedVScroll.Minimum;
                              // In IDLE and FREEZED, clicking does not activate cells; in other
                              // states the behaviour goes back to the value assigned in
                              // InitializeComponent.
                              if (m_controller.CurrentState == MemWinController.STATE_MACHINE.IDLE ||
                                  m_controller.CurrentState == MemWinController.STATE_MACHINE.FREEZED)
                              {
                                  m_memGrid.ActivateCurrentCellBehavior =
                                      GridCellActivateAction.None;
                              }
                              else
                              {
                                  m_memGrid.ActivateCurrentCellBehavior =
                                      (GridCellActivateAction)4;
                              }
                m_memGrid.ResetVolatileData();
                m_memGrid.Invalidate();
                this.m_memGrid.Refresh();
                this.SetVScrollPosition();
            }
        }
        public void AdjustColsAndRefresh()
        {
            UpdateTableSize();
        }
        /// <summary>
        /// Starts a block read at startAddress, sized by GetBlockSize. An invalid address disables
        /// the overview bar and stops here.
        /// </summary>
        public void StartReadSequence(long startAddress, bool resetCurrentCell)
        {
            // Recorded first so ReadComplete can compare the request with MaxAddress.
            m_requestEndAddress = startAddress;
            if (!m_controller.IsAddressValid())
            {
                m_overviewControl.Enabled = false;
                return;
            }
            // Re-enabled here after ResetDisplay or an earlier invalid address disabled it.
            m_overviewControl.Enabled = true;
            if (m_controller.CanReadMemory())
            {
                int readMauSize = GetBlockSize();
                // Reads from here always pass true as the fifth argument, while MoveViewOneLine
                // passes false for its edge reads.
                if (!m_controller.ReadBlock(m_memTable, 
                    startAddress, 
                    readMauSize,
                    m_memGrid.ColCount, true, resetCurrentCell))
                {
                    MemoryCell tempCell = null;
                    tempCell = m_memTable.GetMemCell(m_memGrid.TopRowIndex - 1, m_memGrid.LeftColIndex - 1);
                    // When the read is refused, the indicator goes back to the current top cell's
                    // address so it does not stay at the rejected address, and an error is shown.
                    if (tempCell != null)
                    {
                        m_overviewControl.SetIndicatorPosition(tempCell.Address, false);
                    }

                                    m_memWindowBottomControl.DisplayMessage(
                                        "Unable to perform read. Please Try again.", 
                                        MemoryWindowDisplayIcon.Error);
                                }
                        }
            else
            {
                DisplayMessage(
                    "Unable to read from target memory at this time", 
                    MemoryWindowDisplayIcon.Error);
            }
        }
        /// <summary>
        /// Builds an OpenMemWinCmd that carries all window settings for the address and adds the
        /// expression to the top bar's history. Unlike the short overload, it does not call
        /// ReadBlock itself. The address is cast to uint for the history entry, which keeps only
        /// its low 32 bits.
        /// </summary>
        public void StartReadSequence(long startAddress, string strExpression, string strTitle,
                                       int nPage, int bitSize, int displayFormat, int qValue,
                                       bool bTrackExpression, bool bBypassCache, bool bHighlightCacheDiffs)
        {
            m_requestEndAddress        = startAddress;
            m_openMemWin               = new OpenMemWinCmd(m_controller);
            
            if (m_openMemWin != null)
            {
                m_openMemWin.SetProperties(m_memTable, startAddress, strTitle, nPage, bitSize,
                                           displayFormat, qValue, bTrackExpression, bBypassCache,
                                           bHighlightCacheDiffs);
                AddToRollDown(strExpression, (uint)startAddress);
            } 
        }
        /// <summary>
        /// Finishes a block read. It shows Ready, places the current cell, reports the selected
        /// address, fits the overview range to the table's StartAddress and EndAddress, and
        /// repaints.
        /// </summary>
        public void ReadComplete(bool resetCurrentCell)
        {
            // A resize during the read leads to a fresh read of the top row with the new layout
            // instead of the normal finish.
            if (m_bResizeSkipped)
            {
                m_bResizeSkipped = false;
                RefreshWindow(false);
                return;
            }

            DisplayMessage("Ready", CCSAdaptor.MemoryWindowDisplayIcon.Ready);
            // A request at or beyond MaxAddress jumps to the table's last row. The value is then
            // cleared, so later completions from MoveViewOneLine reads, which do not set it, are
            // not sent to the end again.
            if (m_requestEndAddress >= m_memTable.MaxAddress) 
            {
                m_requestEndAddress = 0;
                m_memGrid.ScrollCellInView(m_memGrid.RowCount, m_memGrid.CurrentCell.ColIndex);
                m_memGrid.CurrentCell.MoveTo(m_memGrid.RowCount, m_memGrid.CurrentCell.ColIndex); 
            }
            else if (resetCurrentCell)
            {
                // Keeps the column when the cursor is on a data column; otherwise it moves to the
                // left column.
                if (m_memGrid.CurrentCell.ColIndex > 1)
                {
                    m_memGrid.CurrentCell.MoveTo(m_memGrid.TopRowIndex, m_memGrid.CurrentCell.ColIndex);
                }
                else
                {
                    m_memGrid.CurrentCell.MoveTo(m_memGrid.TopRowIndex, m_memGrid.LeftColIndex);
                }
            }
            // Skips the hidden header row and column, which have index 0.
            if (m_memGrid.CurrentCell.RowIndex > 0 &&
                    m_memGrid.CurrentCell.ColIndex > 0)
            {
                UpdateSelectedAddressProperties(m_memGrid.CurrentCell.RowIndex - 1, m_memGrid.CurrentCell.ColIndex - 1);
            }
            m_overviewControl.AdjustRange(m_memTable.StartAddress, m_memTable.EndAddress);
            m_memGrid.Refresh();
        }
        /// <summary>
        /// Adopts the table built for the target and wires the bars to it; most handlers here do
        /// nothing until this has set m_memTable.
        /// </summary>
        public void InitialzeDisplay(MemoryTable memTable)
        {
            m_memTable = memTable;
            // The overview gets the same addresses per cell and data column count that
            // QueryCellInfo uses to compute row addresses during a drag.
            m_overviewControl.AddressesPerCell = m_memTable.AddressesPerCell;
            m_overviewControl.DataColumnCount = m_memGrid.ColCount - 1;
            MemWinController.STATE_MACHINE currentState =
                m_controller.CurrentState;
            // INITIALIZED and TARGET_CHANGING both count as connected; any other state is reported
            // as a failed connection.
            if (currentState == MemWinController.STATE_MACHINE.INITIALIZED)
            {
                m_memWindowBottomControl.DisplayMessage("Ready", MemoryWindowDisplayIcon.Ready);
            }
            else if (currentState == MemWinController.STATE_MACHINE.TARGET_CHANGING)
            {
                m_memWindowBottomControl.DisplayMessage("Ready", MemoryWindowDisplayIcon.Ready);
            }
            else
            {
                // could not connect
                m_memWindowBottomControl.DisplayMessage("Unable to connect to CCS", MemoryWindowDisplayIcon.Error);
            }
            // On target shutdown the handler releases the COM host and the table.
            m_controller.TargetMemory.ShudownEvent += 
                new ShutdownDelegate(TargetMemory_ShudownEvent);

            // During a target change the stored font is kept; otherwise the grid's current font is
            // cloned into the properties.
            if (m_controller.CurrentState != MemWinController.STATE_MACHINE.TARGET_CHANGING)
            {
                m_controller.Properties.MemoryFont = (Font)m_memGrid.Font.Clone();
            }

            m_memWindowBottomControl.MemHierarchy = m_controller.TargetMemory.MemoryLayers;
            m_memWindowBottomControl.DisplayMemoryHierarchies();
            m_memWindowBottomControl.PopulateFormatSelector();
            m_memWindowBottomControl.Ready = true;
          
            // Installed font families are enumerated through a temporary Graphics and handed to
            // the properties.
            Graphics pnlGraphics = this.CreateGraphics();
            FontFamily[] strArray    =  FontFamily.GetFamilies(pnlGraphics);
            m_controller.Properties.SetFontFamilies(strArray);
            pnlGraphics.Dispose();

        }
        /// <summary>
        /// Rebuilds the overview bar's regions from the memory map of the current page and colours
        /// each by its access flags. Inaccessible is light gray; readable and writable is medium
        /// sea green; read-only is light sea green; accessible but neither readable nor writable is
        /// light salmon. An accessible region that is writable but not readable keeps the
        /// blue-violet horizontal hatch.
        /// </summary>
        public void RefreshMemoryRegions()
        {
            m_overviewControl.RemoveAllRegions();
            
            CcsMemoryPageHandler memPageHandle = m_controller.TargetMemory.CCSMemoryServer.GetMemoryPageHandlerForPage(m_controller.Properties.PageNumber);
            foreach (CcsMemoryMapRegion region in (CcsMapClass)memPageHandle.MemoryMapRegionList)
            {
                // Addresses are cast to uint, keeping their low 32 bits.
                uint startAddress = (uint)region.StartAdrs;
                uint endAddress   = (uint)region.EndAdrs;
                Color regColor    = Color.BlueViolet;
                HatchStyle hatchStyle  = System.Drawing.Drawing2D.HatchStyle.Horizontal;
               
                if (region.IsAccessible)
                {
                    if (region.IsReadable)
                    {
                        if (region.IsWriteable)
                        {
                            regColor   = Color.MediumSeaGreen;
                            hatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                        }
                        else
                        {
                            regColor   = Color.LightSeaGreen;
                            hatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                        }
                    }
                    else if (!region.IsWriteable)
                    {
                        regColor   = Color.LightSalmon;
                        hatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                    }
                }
                else
                {
                    regColor   = Color.LightGray;
                    hatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                }
                m_overviewControl.AddRegion(startAddress, endAddress, regColor, hatchStyle);
            } 
        }
        /// <summary>
        /// Fills the target drop-down in the top bar and the page drop-down in the bottom bar, with
        /// the top control set to INITIALIZING while they fill and to READY afterwards.
        /// </summary>
        public void SetCPUNames(ArrayList tasks, ArrayList pages, int currentTaskInd)
        {
            
            // process the tasks
            m_topControl.ControlState = MemWindowTopControl.INTERNAL_STATE.INITIALIZING;
            m_topControl.AddTargetsToDropDown(tasks, currentTaskInd, true);
            m_memWindowBottomControl.AddPagesToDropDown(pages, true);
            m_topControl.ControlState = MemWindowTopControl.INTERNAL_STATE.READY;
        }
        public void DisplayMessage(string msg, MemoryWindowDisplayIcon icon)
        {
            m_memWindowBottomControl.DisplayMessage(msg, icon);
        }
        /// <summary>
        /// Handles an evaluated address. It records the text as the default page's display address
        /// (and the value as the start address a window opened from a script reconnects at),
        /// reads from it with the current cell reset to the top row, and adds it to the address
        /// history. The uint casts keep only the low 32 bits, so 0x100000010 would read from 0x10.
        /// </summary>
        public void ExpressionEvaluated(long val, string valStr)
        {
            CcsMemoryTypeDescriptor desc = m_controller.TargetMemory.CCSMemoryServer.GetMemoryTypeDescriptorForDefaultPage();
            desc.DefaultDisplayAddressString = valStr;
            m_controller.StartAddressForGELCommand = val;
            StartReadSequence((uint)val, true);
            AddToRollDown(valStr, (uint)val);
        }
        /// <summary>
        /// Shows the evaluator's error as a warning and puts the last good expression back into the
        /// address box.
        /// </summary>
        public void ExpressionFailed(string error)
        {
            m_memWindowBottomControl.DisplayMessage(error, MemoryWindowDisplayIcon.Warning);
            m_topControl.RevertToValidExpression();
        }
        #endregion
        
        #region Public Functions
        /// <summary>
        /// Evaluates the address box only when it has focus; any other Enter is left to the grid. A
        /// table is created on first use so a later read has somewhere to store data, and an
        /// exception from evaluation becomes a warning.
        /// </summary>
        public void OnEnterKeyDown()
        {
            if (m_topControl.AddressFocused)
            {
                if (m_memTable == null)
                {
                    m_memTable = new MemoryTable(m_controller);
                }
                m_memWindowBottomControl.DisplayMessage("Evaluating", MemoryWindowDisplayIcon.Working);
               
                try
                {
                    // standard method for evaluating an expression
                    m_controller.EvaluateCExpression(m_topControl.Expression);
                }
                catch
                {
                    m_memWindowBottomControl.DisplayMessage("Unable to evaluate expression", MemoryWindowDisplayIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Key filter for the host: returns true only when this method consumed the key. Enter,
        /// Escape, Home, Delete, Space and unlisted keys return false, as do PageUp and PageDown
        /// even though they page the view here.
        /// </summary>
        public bool ProcessKeys(uint key)
        {
            switch (key)
            {
                    case (uint)Keys.Enter:
                             return false;
                    case (uint)Keys.Escape:
                            return false;
                    case (uint)Keys.Home:
                             return false;
                    case (uint)Keys.Delete:
                             return false;

                    case (uint)Keys.Space:
                             return false;
                    // Insert opens the current cell for editing when the grid can take focus.
                    case (uint)Keys.Insert:
                        if (!m_memGrid.CurrentCell.IsEditing)
                        {
                            if (m_memGrid.Focus())
                            {
                                m_memGrid.CurrentCell.BeginEdit(true);
                                return true;
                            }
                        }
                        return false;
                    // Left and right move the current cell unless a cell or the address box is
                    // being edited; Shift extends the selection, otherwise the selection is
                    // cleared first.
                    case (uint)Keys.Right:
                        if (!m_memGrid.CurrentCell.IsEditing &&
                            !m_topControl.AddressBoxHasFocus)
                        {
                            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                            {
                                m_memGrid.Selections.Clear();
                            }
                            m_memGrid.CurrentCell.MoveRight(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                            UpdateSelectedAddressProperties(m_memGrid.CurrentCell.RowIndex - 1, m_memGrid.CurrentCell.ColIndex - 1);
                            return true;
                        }
                        return false;
                    case (uint)Keys.Left:
                        if (!m_memGrid.CurrentCell.IsEditing &&
                            !m_topControl.AddressBoxHasFocus)
                        {
                            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                            {
                                m_memGrid.Selections.Clear();
                            }
                            m_memGrid.CurrentCell.MoveLeft(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                            UpdateSelectedAddressProperties(m_memGrid.CurrentCell.RowIndex - 1, m_memGrid.CurrentCell.ColIndex - 1);
                            return true;
                        }
                        return false;
                    // Ctrl+Up pages up, a cursor on the top row scrolls the view one line, and any
                    // other position just moves the cursor. With Shift the selection grows and
                    // none of the scrolling logic runs.
                    case (uint)Keys.Up:
                        if (!m_memGrid.CurrentCell.IsEditing)
                        {
                            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                            {
                                m_memGrid.Selections.Clear();
                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    PageUp();
                                }
                                else if (m_memGrid.CurrentCell.RowIndex == m_memGrid.TopRowIndex)
                                {
                                    MoveViewOneLine(false);
                                    // After a line-up the cursor goes back to the top row if the
                                    // scroll moved it.
                                    if (m_memGrid.CurrentCell.RowIndex != m_memGrid.TopRowIndex)
                                    {
                                        m_memGrid.CurrentCell.MoveTo(m_memGrid.TopRowIndex, m_memGrid.CurrentCell.ColIndex);
                                    }
                                }
                                else
                                {
                                    m_memGrid.CurrentCell.MoveUp(1, false);
                                    UpdateSelectedAddressProperties(m_memGrid.CurrentCell.RowIndex - 1, m_memGrid.CurrentCell.ColIndex - 1);
                                }
                            }
                            else
                            {
                                m_memGrid.CurrentCell.MoveUp(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                            }
                            return true;
                        }
                        return false;
                    // Down mirrors Up, except that after a line scroll from the last visible row
                    // the cursor moves down one row to follow the new last row.
                    case (uint)Keys.Down:
                        if (!m_memGrid.CurrentCell.IsEditing)
                        {
                            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                            {

                                m_memGrid.Selections.Clear();
                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    PageDown();
                                }
                                else if (m_memGrid.CurrentCell.RowIndex == m_memGrid.ViewLayout.LastVisibleRow)
                                {
                                    MoveViewOneLine(true);
                                    m_memGrid.CurrentCell.MoveDown(1);
                                }
                                else
                                {
                                    m_memGrid.CurrentCell.MoveDown(1, false);
                                    UpdateSelectedAddressProperties(m_memGrid.CurrentCell.RowIndex - 1, m_memGrid.CurrentCell.ColIndex - 1);
                                }
                            }
                            else 
                            {   
                                m_memGrid.CurrentCell.MoveDown(1, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                            }
                            return true;
                        }
                        return false;
                    case (uint)Keys.PageUp:
                        this.PageUp();                                                        
                        return false;
                    case (uint)Keys.PageDown:
                        this.PageDown();
                        return false;
                    // F2 flushes the memory cache and re-reads the visible block.
                    case (uint)Keys.F2:
                            if (!m_memGrid.CurrentCell.IsEditing)
                            {
                                if (m_memGrid.Focus())
                                {
                                    this.RefreshWindow(true);
                                    return true;
                                }
                            }
                            return false;
                    default:
                            return false;
            }
        }
        
        
        #endregion
        
        #region Default semi-private helpers
        /// <summary>
        /// ScrollDown - moves the view offset lines down. If the target offset
        ///			     would cause the view to go just beyond its last line of 
        ///				 memory cells, the view is scrolled to its last line.
        /// </summary>
        /// <param name="offset"></param>
        public void ScrollDown(int offset)
        {
            // Example: Value 95, offset 10 and Maximum 100 clamp to 100 instead of 105.
            if ((m_sharedVScroll.Value + offset) > m_sharedVScroll.Maximum)
            {
                m_sharedVScroll.Value = m_sharedVScroll.Maximum;
            }
            else
            {
                m_sharedVScroll.Value += offset;
            }
            this.SetVScrollPosition();
        }
        //---------------------------------------------------------
        /// <summary>
        /// ScrollUp - moves the view offset lines up. If the target offset
        ///			     would cause the view to go just beyond its first line of 
        ///				 memory cells, the view is scrolled to its first line.
        /// </summary>
        /// <param name="offset"></param>
        public void ScrollUp(int offset)
        {
            // Example: Value 3, offset 5 and Minimum 0 clamp to 0.
            if ((m_sharedVScroll.Value - offset) < m_sharedVScroll.Minimum)
            {
                m_sharedVScroll.Value = m_sharedVScroll.Minimum;
            }
            else
            {
                m_sharedVScroll.Value -= offset;
            }        
            this.SetVScrollPosition();
        }
        //---------------------------------------------------------
        /// <summary>
        /// MoveViewToLine - moves the view to the specified line if it lies within
        ///						the scroll range; otherwise the view stays where it is.
        /// </summary>
        public void MoveViewToLine(int line)
        {
            // A line out of range leaves the scroll bar alone, but the indicator is still
            // resynced.
            if (line >= m_sharedVScroll.Minimum && line <= m_sharedVScroll.Maximum)
            {
                m_sharedVScroll.Value = line;
            }
            this.SetVScrollPosition();
        }
        public string GetMemoryWindowProperties()
        {
            // Window properties travel as an XML string through the controller in both directions.
            return m_controller.GetMemoryWindowProperties();
        }
        public void SetMemoryWindowProperties(string xmlProperties)
        {
            m_controller.SetMemoryWindowProperties(xmlProperties);
        }
        /// <summary>
        /// Copies every selected range as text through the grid's own clipboard code, including
        /// address cells when they are selected.
        /// </summary>
        public void CopySelectionToClipboard()
        {
            GridRangeInfoList range;
            m_memGrid.Selections.GetSelectedRanges(out range, true);
            m_memGrid.Model.CutPaste.CopyTextToClipboard(range);
        }
        public bool AreCellsSelected()
        {
            GridRangeInfoList range;
            m_memGrid.Selections.GetSelectedRanges(out range, true);
            return (range.Count > 0);
        }
        /// <summary>
        /// Stores the COM host and registers the stored address box handle for kill-focus notices;
        /// that handle is 0 until SetAddressWndHandle has run.
        /// </summary>
        public void SetParentActiveXControl(object parentControl)
        {
            m_parentControl = (_DMemoryWindowPlugin)parentControl;
            m_parentControl.RegisterKillFocusEvent(m_AddressWndHandle);
        }
        public void SetTitle(string title)
        {
            if (m_parentControl != null)
            {
                // An empty title is replaced by a single space before it reaches the host.
                if (title.Length == 0)
                {
                    title = " ";
                }
                m_parentControl.Title = title;
            }
        }
        /// <summary>
        /// Either call order registers the handle: here when the host is already known, otherwise
        /// later in SetParentActiveXControl.
        /// </summary>
        public void SetAddressWndHandle(int wndHandle)
        {
            if (m_parentControl != null)
            {
                m_parentControl.RegisterKillFocusEvent(wndHandle);
            }
            m_AddressWndHandle = wndHandle;
        }
        public void AddToRollDown(string expression, uint exprAdress)
        {
            // Errors from the drop-down turn into a status message instead of propagating to the
            // caller.
            try
            {
                m_topControl.AddAddressToDropDown(expression, exprAdress);
            }
            catch (Exception)
            {
                DisplayMessage("Unable to add address to dropdown", MemoryWindowDisplayIcon.Error);
            }
        }
        public void SetDisplayedAddress(string address)
        {
            // Replaces the address box text without evaluating it.
            m_topControl.Expression = address;
        }
        /// <summary>
        /// Applies a font sent by the host. The first call after a workspace font was loaded only
        /// clears that flag, and a user override blocks the call entirely. Style is a bit mask: 1
        /// bold, 2 italic, 8 strikeout, 16 underline, so 3 gives bold italic.
        /// </summary>
        public void SetFont(string family, int size, int style)
        {
            if (m_controller.FontSetFromWorkspace)
            {
                m_controller.FontSetFromWorkspace = false;
                return;
            }
            if (m_controller.Properties.CCSFontOverriden)
            {
                return;
            }
            try
            {
                FontFamily fontFamily = new FontFamily(family);
                FontStyle fontStyle = FontStyle.Regular;
                if ((style & 1) != 0)
                {
                    fontStyle |= FontStyle.Bold;
                }
                if((style & 2) != 0)
                {
                    fontStyle |= FontStyle.Italic;
                }
                if ((style & 4) != 0)
                {
                    fontStyle |= FontStyle.Regular;
                }
                if((style & 8) != 0)
                {
                    fontStyle |= FontStyle.Strikeout;
                }
                if ((style & 16) != 0)
                {
                    fontStyle |= FontStyle.Underline;
                }
                Font font = new Font(fontFamily, size, fontStyle);
                m_controller.Properties.MemoryFont = font;
                this.m_memGrid.Font = font;
            }
            catch //fail
            {
                // If the font cannot be created, for example for an unknown family name, the grid
                // keeps its font and the properties are set to it.
                m_controller.Properties.MemoryFont = this.m_memGrid.Font;
            }
            // Cell sizes are re-measured for the new font, and the properties are then pushed to
            // the target memory object.
            DetermineCellDimensions();
            m_controller.TargetMemory.SetProperties();
        }

        public void UpdateSrollRange()
        {
            m_controller.Properties.PageNumber = m_controller.Properties.PageNumber;
            // The table is taken from the controller's observer, which the constructor set to this
            // window, and re-initialized for the current page before the overview span is reset.
            MemoryTable memTable = ((MemWindow)m_controller.TargetObserver).Table;
            if (memTable != null)
            {
                memTable.Initialize(
                    m_controller.TargetMemory.GetMemServerObject(),
                    m_controller.Properties.PageNumber);
            }
            m_controller.TargetObserver.SetScrollingRange(
                (uint)m_controller.Properties.MaximumScrollableRange);
        }
        /// <summary>
        /// Re-reads the visible memory starting at the top row's address, taken from table column
        /// 0, the address column. Flushing the target memory cache first makes the values come from
        /// the target again. Does nothing without a table or when memory cannot be read.
        /// </summary>
        public void RefreshWindow(bool flushMemoryCache)
        {
            if (m_memTable == null)
            {
                return;
            }
            if (!m_controller.CanReadMemory())
            {
                return;
            }

            if(flushMemoryCache)
            {         
                m_controller.TargetMemory.FlushMemoryCache();
            }
            int topCellRow = m_memGrid.TopRowIndex - 1;
            long topCellAddress = m_memTable.GetCellAddress(topCellRow, 0);
            StartReadSequence(topCellAddress, false);
        }

        /// <summary>
        /// Re-lays out and repaints without reading, and disables the overview bar until
        /// StartReadSequence enables it for a valid address.
        /// </summary>
        public void ResetDisplay()
        {
            if (m_controller != null)
            {
                UpdateTableSize();
                m_memGrid.Invalidate();
                m_memGrid.Refresh();
                m_overviewControl.Enabled = false;
            }
        }

        /// <summary>
        /// Printing is offered only in the ACTIVE and INITIALIZED states.
        /// </summary>
        public bool CanPrint()
        {
            return m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE ||
                   m_controller.CurrentState == MemWinController.STATE_MACHINE.INITIALIZED; 
        }

        /// <summary>
        /// Opens the print dialog modally and hands it the grid, the table and the target name it
        /// prints from.
        /// </summary>
        public void Print_Select()
        {
            PrintConfig printDlg = new PrintConfig();
            printDlg.Size            = new Size(216,288);
            printDlg.MemGrid         = m_memGrid;
            printDlg.MemTable        = m_memTable;
            printDlg.MemWindowParent = this;
            printDlg.TargetName      = m_topControl.TargetTask;
            printDlg.ShowDialog(this);
            printDlg.Dispose();
        }
        public void RefreshMemoryLegend(bool bMemColoringEnabled)
        {
            // Passes the colouring switch on to the bottom bar's legend.
            m_memWindowBottomControl.RefreshMemoryLegend(bMemColoringEnabled);
        }
        
        public void SetTopControlBarVisibility(bool visible)
        {
            m_topControl.Visible = visible;
        }

        public void SetBottomControlBarVisibility(bool visible)
        {
            m_bottomCntrlPanel.Visible = visible;
        }
        
        /// <summary>
        /// Returns the current cell's address, or -1 when there is no grid, no table or the cell is
        /// blank.
        /// </summary>
        public long GetSelectedAddress()
        {
            long selectedAddress = -1;
            if(m_memGrid == null || m_memTable == null)
            {
                return selectedAddress;
            }
            int currCellRow = m_memGrid.CurrentCell.RowIndex - 1;
            int currCellCol = m_memGrid.CurrentCell.ColIndex - 1;
            if(!m_memTable.IsBlankCell(currCellRow, currCellCol))
            {
                selectedAddress = m_memTable.GetCellAddress(currCellRow, currCellCol);
            }
            return selectedAddress;

        }
        /// <summary>
        /// Number of MAUs to read for one screen. Before the first measurement it returns the
        /// properties' DefaultBlockSize. Example: 14 whole data columns, height 327 and rows of 17
        /// give 14 * (19 + 1) = 280 cells, and at 2 MAUs per item that is 560.
        /// </summary>
        public int GetBlockSize()
        {
            int result = 0;
            if(m_memGrid.Width > 0 && m_addressColWidth > 0 && 
                m_dataColWidth > 0  && m_memGrid.Height > 0 && m_rowHeight > 0)
            {
                // Re-measures and updates m_memTable.Cols as a side effect, so the size matches
                // the current fonts.
                DetermineCellDimensions();
                UpdateGridColumns();
                int numWholeCols = (m_memGrid.Width - m_addressColWidth) / (m_dataColWidth);
                // At least one column is counted, so a narrow grid still reads one cell per row.
                if(numWholeCols == 0)
                {
                   numWholeCols = 1;
                }
                // One row more than fits is counted, so a partly visible last row also gets data.
                int numRows = (m_memGrid.Height / m_rowHeight) + 1 ;
                int numCells = numWholeCols * numRows;
                result = numCells * m_controller.TargetMemory.CCSMemoryServer.GetNumMAUsPerMemoryItem(m_controller.Properties.DspValueType, m_controller.Properties.PageNumber);
            }   
            else
            {
                result = m_controller.Properties.DefaultBlockSize;
            }
            return result;
        }
        public void Freeze()
        {
            // In FREEZED state the grid draws cells grey, ignores the wheel and top-row changes,
            // and RefreshDisplay turns off cell activation.
            m_controller.FreezeMemoryWindow();
        }
        public void UnFreeze()
        {
            m_controller.UnfreezeMemoryWindow();
        }
        /// <summary>
        /// When the address box loses focus, an edited expression is evaluated as if Enter had been
        /// pressed; nothing happens while LastExpression is empty.
        /// </summary>
        public void WndKillFocus(int HndWnd)
        {
            if (HndWnd == m_AddressWndHandle)
            {
                if ((m_topControl.LastExpression != m_topControl.Expression) && m_topControl.LastExpression != "")
                {
                    m_controller.EvaluateCExpression(m_topControl.Expression);
                }
            }
        }
        #endregion
        
        #region Grid UI Event Handlers
        /// <summary>
        /// Re-lays out and re-reads on every resize. If a read is already in progress,
        /// m_bResizeSkipped is set so ReadComplete reads again with the final layout.
        /// </summary>
        private void m_memGrid_Resize(object sender, System.EventArgs e)
        {
            // A zero width or height, as when the host collapses the control, skips the work.
            if (this.Size.Width != 0 && this.Size.Height != 0)
            {
                UpdateTableSize();
                RefreshWindow(false);

                if (m_controller.CurrentState == MemWinController.STATE_MACHINE.READING_MEMORY)
                {
                    m_bResizeSkipped = true;
                }
            }
        }
        /// <summary>
        /// Maps overview clicks to line and page moves; thumb tracking and other events only
        /// repaint, which shows the drag placeholders from QueryCellInfo.
        /// </summary>
        private void m_overviewControl_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            switch (e.Type)
            {
                case ScrollEventType.SmallIncrement: this.MoveViewOneLine(true);
                    break;
                case ScrollEventType.SmallDecrement: this.MoveViewOneLine(false);
                    break;
                case ScrollEventType.LargeIncrement: this.PageDown();
                    break;
                case ScrollEventType.LargeDecrement: this.PageUp();
                    break;
                case ScrollEventType.ThumbTrack: m_memGrid.Invalidate();
                    m_memGrid.Refresh();
                    break;
                default: m_memGrid.Invalidate();
                    m_memGrid.Refresh();
                    break;
            }
        }
        /// <summary>
        /// Supplies each cell's value and style on demand. Grid indexes are shifted down by one to
        /// table indexes, and e.Handled tells the grid not to use stored data of its own.
        /// </summary>
        private void m_memGrid_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
        {
            // show the value associated with the cell 
            if ((e.ColIndex > 0) && (e.RowIndex > 0) && (m_memTable != null))
            {
                // While the thumb is dragged, address cells show where each row would start and
                // data cells show grey placeholders, so nothing is read until release. Example:
                // indicator 8192, 9 grid columns, 1 address per cell and grid row 3 give 8192 +
                // 8*1*2 = 8208.
                if (m_bIsDragging)
                {
                    if (e.ColIndex == 1)
                    {
                        long addressValue = m_overviewControl.IndicatorPosition + 
                                ((m_memGrid.ColCount-1)*
                                  m_memTable.AddressesPerCell*
                                  (e.RowIndex-1));
                        e.Style.Font = m_controller.Properties.MemoryGridFont;
                        e.Style.CellValue = MemoryCell.ToAddressFormat(addressValue, m_memTable.MaxAddress);
                        e.Style.Borders.Right = m_controller.Properties.AddressCellBorder;
                    }
                    else
                    {
                        e.Style.CellValue = "--";
                        e.Style.TextColor = Color.DarkGray;
                        e.Style.BackColor = Color.LightGray;
                    }
                }
                else
                {
                    int cellRow = e.RowIndex - 1;
                    int cellCol = e.ColIndex - 1;
                    e.Style.Font = m_controller.Properties.MemoryGridFont;
                    // Grid column 1 is the address column.
                    if (e.ColIndex == 1)
                    {
                        e.Style.CellValue = MemoryCell.ToAddressFormat(m_memTable.GetCellAddress(cellRow, cellCol), 
                            m_memTable.MaxAddress);
                        e.Style.Borders.Right = m_controller.Properties.AddressCellBorder;
                    }
                    else if (m_memTable.IsBlankCell(cellRow, cellCol))
                    {
                        e.Style.FloodCell = true;
                    }
                    else
                    {
                        MemoryCell memCell = m_memTable.GetMemCell(cellRow, cellCol);
                        // A missing cell shows ??? in purple and posts a status error naming its
                        // table position.
                        if(memCell == null)
                        {
                            e.Style.CellValue = "???";
                            e.Style.TextColor = Color.Purple; //Error Color
                            DisplayMessage("Internal Error In Cell[" + cellRow.ToString() + "," + 
                                                                       cellCol.ToString() + "]",
                                                                       MemoryWindowDisplayIcon.Error);
                        }
                        else
                        {
                            e.Style.CellValue = memCell.Value;
                            // In TARGET_CHANGING, FREEZED, INITIALIZED and IDLE, values are shown
                            // grey, italic and read-only.
                            if (m_controller.CurrentState == MemWinController.STATE_MACHINE.TARGET_CHANGING ||
                                m_controller.CurrentState == MemWinController.STATE_MACHINE.FREEZED           ||
                                m_controller.CurrentState == MemWinController.STATE_MACHINE.INITIALIZED       ||
                                m_controller.CurrentState == MemWinController.STATE_MACHINE.IDLE)
                            {
                                e.Style.Font.Italic = true;
                                e.Style.TextColor   = Color.Gray;
                                e.Style.ReadOnly    = true;
                            }
                            else
                            {
                                // In other states the cell's own colours, weight and per-edge
                                // borders apply and it can be edited.
                                e.Style.TextColor   = memCell.TextColor;
                                e.Style.BackColor   = memCell.BackgroundColor;
                                e.Style.Font.Bold   = memCell.IsBold;
                                e.Style.Font.Italic = memCell.IsItalic;
                                if (memCell.LeftEdgeHasBorder)
                                {
                                    e.Style.Borders.Left = memCell.CellBorder;
                                }
                                if (memCell.RightEdgeHasBorder)
                                {
                                    e.Style.Borders.Right = memCell.CellBorder;
                                }
                                if (memCell.TopEdgeHasBorder)
                                {
                                    e.Style.Borders.Top = memCell.CellBorder;
                                }
                                if (memCell.BottomEdgeHasBorder)
                                {
                                    e.Style.Borders.Bottom = memCell.CellBorder;
                                }
                                e.Style.ReadOnly = false;
                            }
                        }
                    }
                }
                e.Handled = true;
            }
        }
        private void m_memGrid_QueryColCount(object sender, GridRowColCountEventArgs e)
        {
            // Without a table the grid keeps the 5 columns set in InitializeComponent.
            if (m_memTable != null)
            {
                e.Count = m_memTable.Cols;
                e.Handled = true;
            }
        }
        private void m_memGrid_QueryRowCount(object sender, GridRowColCountEventArgs e)
        {
            // Without a table the grid keeps the 50 rows set in InitializeComponent.
            if (m_memTable != null)
            {
                e.Count = m_memTable.Rows;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Enter commits an edit, which reaches the target through SaveCellInfo. Escape deactivates
        /// the cell with its changes discarded and reactivates the same cell, so the cursor stays
        /// put.
        /// </summary>
        private void m_memGrid_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter:
                    if (m_memGrid.CurrentCell.IsEditing)
                    {
                        m_memGrid.CurrentCell.EndEdit();
                    }
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    if (m_memGrid.CurrentCell.IsActive)
                    {
                        int row = m_memGrid.CurrentCell.RowIndex;
                        int col = m_memGrid.CurrentCell.ColIndex;
                        m_memGrid.CurrentCell.Deactivate(true);
                        m_memGrid.CurrentCell.Activate(row, col);
                    }
                    e.Handled = true;
                    break;
            }
        }
        /// <summary>
        /// Data columns get the measured width plus the shared padding; index 0 is hidden and left
        /// to the grid.
        /// </summary>
        private void m_memGrid_QueryColWidth(object sender, GridRowColSizeEventArgs e)
        {
            if (e.Index > 1)
            {
                e.Size = m_dataColWidth + m_cellPadding;
                e.Handled = true;
            }
            else if (e.Index == 1)
            {
                e.Size = m_addressColWidth;
                e.Handled = true;
            }
        }
        private void m_memGrid_QueryRowHeight(object sender, GridRowColSizeEventArgs e)
        {
            // Uses the measured height once it is known; before that the grid's default applies.
            if(m_rowHeight > 0)
            {
                e.Size = m_rowHeight;
                e.Handled = true;
            }
        }
        #endregion

        #region Misc. Event handlers
        /// <summary>
        /// Tears down on target shutdown: releases the COM host reference, disposes the table and
        /// drops the controller.
        /// </summary>
        private void TargetMemory_ShudownEvent(object sender)
        {
            if (m_parentControl != null)
            {
                if (Marshal.IsComObject(m_parentControl))
                    Marshal.ReleaseComObject(m_parentControl);
                m_parentControl = null;
            }

            if (m_memTable != null)
            {
                m_memTable.Dispose();
                m_memTable = null;
            }
            m_controller = null;
        }
        private void m_topControl_MemoryRefreshPressed(object sender)
        {
            // The top bar's refresh button flushes the cache and re-reads the visible block.
            this.RefreshWindow(true);
        }
        #endregion
        /// <summary>
        /// Writes an edited value to target memory at the cell's address. Exceptions are swallowed
        /// and Handled is always set, so the grid never stores the text itself; the display changes
        /// only when the table changes.
        /// </summary>
        private void m_memGrid_SaveCellInfo(object sender, GridSaveCellInfoEventArgs e)
        {
            try
            {
                                if ((e.ColIndex > 0) && (e.RowIndex > 0) && (m_memTable != null))
                                {
                                        int cellRow   = e.RowIndex - 1;
                                        int cellCol   = e.ColIndex - 1;
                                        long address  = m_memTable.GetCellAddress(cellRow, cellCol);
                                        // The text is passed to WriteBlock exactly as typed.
                                        string newval = (string)e.Style.CellValue;
                                        m_controller.WriteBlock(m_memTable, address, newval);
                                }
            }
            catch
            {
            }
            e.Handled = true;
        }
        private void m_memGrid_ClipboardCanCut(object sender, GridCutPasteEventArgs e)
        {
            // Every cut is refused.
            e.Handled = true;
            e.Result = false;
        }
        /// <summary>
        /// Carries out the paste itself, then reports Result false so the grid's own paste does not
        /// run. Only one value is accepted: text whose tab and CRLF positions are both -1 or 0,
        /// pasted onto a current cell that is not blank while no range is selected.
        /// </summary>
        private void m_memGrid_ClipboardCanPaste(object sender, GridCutPasteEventArgs e)
        {
            string pastedText;
            IDataObject dataObj = Clipboard.GetDataObject();

            if (dataObj.GetDataPresent(DataFormats.Text))
            {
                pastedText   = dataObj.GetData(DataFormats.Text).ToString();
                int tabIndex = pastedText.IndexOf('\t');
                int retIndex = pastedText.IndexOf("\r\n");
                
                        if (tabIndex <= 0 && retIndex <= 0)
                        {
                            if (m_memGrid.Selections.Ranges.Count == 0 && m_memTable != null)
                            {
                                int cellRow = m_memGrid.CurrentCell.RowIndex - 1;
                                int cellCol = m_memGrid.CurrentCell.ColIndex - 1;
                                if(!m_memTable.IsBlankCell(cellRow, cellCol))
                                {
                                    long address   = m_memTable.GetCellAddress(cellRow, cellCol);
                                    m_controller.WriteBlock(m_memTable, address, pastedText);
                                }
                                else
                                {
                                    DisplayMessage("Cannot paste into a blank cell", CCSAdaptor.MemoryWindowDisplayIcon.Error);
                                }
                            }
                            else
                            {
                                DisplayMessage("Paste one cell at a time", CCSAdaptor.MemoryWindowDisplayIcon.Error);
                            }
                        }
                        else
                        {
                            DisplayMessage("Copy only one cell first", CCSAdaptor.MemoryWindowDisplayIcon.Error);
                        }
                }
                else
                {
                    DisplayMessage("Invalid data format", CCSAdaptor.MemoryWindowDisplayIcon.Error);
                }
                // Any edit opened for the paste is ended on every path.
                m_memGrid.CurrentCell.EndEdit();
                e.Handled = true;
            e.Result = false;
        }
		
        private void m_memGrid_CellClick(object sender, GridCellClickEventArgs e)
        {
            // A click reports the clicked cell's address to the target memory object.
            UpdateSelectedAddressProperties(e.RowIndex-1, e.ColIndex-1);
        }
        /// <summary>
        /// Takes table indexes, not grid indexes. Returns early after shutdown or before a table
        /// exists, and ignores blank cells.
        /// </summary>
        private void UpdateSelectedAddressProperties(int row, int col)
        {
            if (m_controller == null)
            {
                return;
            }
            if (m_controller.TargetMemory == null || m_memTable == null)
            {
                return;
            }
            if (!m_memTable.IsBlankCell(row,col))
            {
                long address = m_memTable.GetCellAddress(row, col);
                m_controller.TargetMemory.UpdateSelectedAddressProperties(address);
            }
        }

        private void m_overviewControl_ThumbDown(object sender, OverviewEventArgs e)
        {
            // Starting a drag clears the selection and turns on placeholder drawing.
            m_memGrid.Selections.Clear();
            m_bIsDragging = true;
        }

        /// <summary>
        /// Ends a drag; the new address is read only in ACTIVE state, with the current cell reset
        /// to the top row.
        /// </summary>
        private void m_overviewControl_IndicatorMoved(object sender, OverviewEventArgs e)
        {
            m_requestEndAddress = e.IndicatorPosition;
            m_bIsDragging = false;
            if (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
            {
                this.StartReadSequence(e.IndicatorPosition, true);
            }
        }

        /// <summary>
        /// After the grid paints the current cell, a brush in the selection blend colour is drawn
        /// over it so the cursor cell stands out.
        /// </summary>
        private void m_memGrid_CellDrawn(object sender, GridDrawCellEventArgs e)
        {
            GridCurrentCell currCell = m_memGrid.CurrentCell;
            if (e.ColIndex == currCell.ColIndex && e.RowIndex == currCell.RowIndex)
            {
                using (SolidBrush brush = new SolidBrush(m_memGrid.AlphaBlendSelectionColor))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Moves one line per wheel event, whatever the step size; only the sign matters. Example:
        /// Delta 120 with 3 scroll lines gives 3, which is positive, so the view moves up. A
        /// product below 120 in size gives 0 and nothing moves. Ignored in FREEZED and IDLE.
        /// </summary>
        private void m_memGrid_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((m_controller.CurrentState == MemWinController.STATE_MACHINE.FREEZED) ||
                (m_controller.CurrentState == MemWinController.STATE_MACHINE.IDLE))
            {
                return;
            }
            long delta = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            if (delta != 0)
            {
                if (delta > 0)
                {
                    this.MoveViewOneLine(false);
                }
                else
                {
                    this.MoveViewOneLine(true);
                }
            }
        }

        /// <summary>
        /// Cancels editing for blank cells, labels and table column 0, the addresses. Otherwise it
        /// loads the cell's value into the editor with all text selected, so typing replaces it.
        /// </summary>
        private void m_memGrid_CurrentCellStartEditing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_memGrid.CurrentCell != null && m_memTable != null)
            {
                int cellRow = m_memGrid.CurrentCell.RowIndex - 1;
                int cellCol = m_memGrid.CurrentCell.ColIndex - 1;
                MemoryCell cell = m_memTable.GetMemCell(cellRow, cellCol);
                if (cell != null)
                {
                    if (m_memTable.IsBlankCell(cellRow, cellCol) || 
                        cell.Type == MemoryCell.CellType.LABEL ||
                        cellCol == 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                GridCurrentCell currCell   = m_memGrid.CurrentCell;
                GridTextBoxControl textbox = currCell.Renderer.Control as GridTextBoxControl;
                if (textbox != null && cell != null)
                {
                    textbox.Text = cell.Value;
                    textbox.Focus();
                    textbox.SelectAll();
                }
            }
        }
        /// <summary>
        /// Horizontal scrolling is always cancelled, so the address column stays at the left.
        /// </summary>
        private void m_memGrid_LeftColChanging(object sender, GridRowColIndexChangingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The grid cannot scroll vertically in FREEZED or IDLE.
        /// </summary>
        private void m_memGrid_TopRowChanging(object sender, GridRowColIndexChangingEventArgs e)
        {
            if ((m_controller.CurrentState == MemWinController.STATE_MACHINE.FREEZED) ||
                (m_controller.CurrentState == MemWinController.STATE_MACHINE.IDLE))
            {
                e.Cancel = true;
            }
        }
    }
}
