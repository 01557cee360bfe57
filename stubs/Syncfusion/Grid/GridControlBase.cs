// Stand-in for the Syncfusion grid: the custom-painted grid control (layout, scrolling, painting, mouse, keyboard, events).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    internal struct Span { public int Index, Pos, Size; public Span(int i, int p, int s) { Index = i; Pos = p; Size = s; } }

    public class GridControlBase : ScrollControl
    {
        int topRow = 1, leftCol = 1, resizeCol = -1, resizeX, anchorRow = -1, anchorCol = -1, dragCol = -1;
        bool draggingCol;
        Point downCell = new Point(-1, -1), hover = new Point(-1, -1);
        bool selecting, clickWasCurrent, inBars;
        GridCellButton capturedButton; GridCellHitTestInfo capturedHit;
        Rectangle gridBounds;

        public GridControlBase()
        {
            Model = new GridModel { grid = this };
            CurrentCell = new GridCurrentCell(this);
            ViewLayout = new GridViewLayout(this);
            CellToolTip = new GridCellToolTip(this);
            BackColor = SystemColors.Window;
            Cursor = Cursors.Arrow;
            VScrollBar.Own.ValueChanged += (s, e) => BarScrolled(true);
            HScrollBar.Own.ValueChanged += (s, e) => BarScrolled(false);
        }

        public GridModel Model { get; }
        public GridCurrentCell CurrentCell { get; }
        public GridViewLayout ViewLayout { get; }
        public GridCellToolTip CellToolTip { get; }
        public GridModelSelections Selections => Model.Selections;
        public GridCurrentCellInfo CurrentCellInfo => CurrentCell.RowIndex >= 0 ? new GridCurrentCellInfo(CurrentCell.RowIndex, CurrentCell.ColIndex) : null;
        public bool HasControlFocus => ContainsFocus;

        public GridCellActivateAction ActivateCurrentCellBehavior { get; set; } = GridCellActivateAction.DblClickOnCell;
        public GridSelectionFlags AllowSelection { get; set; } = GridSelectionFlags.Row | GridSelectionFlags.Column | GridSelectionFlags.Table | GridSelectionFlags.Cell | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend;
        public Color AlphaBlendSelectionColor { get; set; } = Color.FromArgb(64, SystemColors.Highlight);
        public GridScrollbarMode HScrollBehavior { get; set; } = GridScrollbarMode.Automatic;
        public GridScrollbarMode VScrollBehavior { get; set; } = GridScrollbarMode.Automatic;
        public GridDirectionType EnterKeyBehavior { get; set; } = GridDirectionType.None;
        public SelectionMode ListBoxSelectionMode { get; set; } = SelectionMode.None;
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; } = GridShowCurrentCellBorder.AlwaysVisible;
        public GridResizeCellsBehavior ResizeColsBehavior { get; set; } = GridResizeCellsBehavior.ResizeSingle;
        public GridResizeCellsBehavior ResizeRowsBehavior { get; set; } = GridResizeCellsBehavior.ResizeSingle;
        public bool WantEnterKey { get; set; } = true;
        public bool WantEscapeKey { get; set; } = true;
        public bool WantTabKey { get; set; } = true;
        public int MinResizeColSize { get; set; } = 5;
        public int MinResizeRowSize { get; set; } = 5;
        public bool AllowDragSelectedCols { get; set; }
        public GridControllerOptions ControllerOptions { get; set; } = GridControllerOptions.All & ~GridControllerOptions.DragColumnHeader;
        public GridBorderStyle DefaultGridBorderStyle { get; set; } = GridBorderStyle.Solid;
        public MouseButtons DragSelectedCellsMouseButtonsMask { get; set; }
        public MouseButtons SelectCellsMouseButtonsMask { get => Model.Options.SelectCellsMouseButtonsMask; set => Model.Options.SelectCellsMouseButtonsMask = value; }
        public GridFloatCellsMode FloatCellsMode { get; set; }
        public GridRefreshCurrentCellBehavior RefreshCurrentCellBehavior { get; set; }
        public bool NumberedColHeaders { get; set; } = true;
        public bool NumberedRowHeaders { get; set; } = true;
        public bool OptimizeInsertRemoveCells { get; set; }
        public bool ScrollFrozen { get; set; }
        public bool SmartSizeBox { get; set; }
        public bool VScrollPixel { get; set; }

        public int RowCount { get => Model.RowCount; set => Model.RowCount = value; }
        public int ColCount { get => Model.ColCount; set => Model.ColCount = value; }
        public int DefaultRowHeight { get => Model.DefaultRowHeight; set => Model.DefaultRowHeight = value; }
        public int DefaultColWidth { get => Model.DefaultColWidth; set => Model.DefaultColWidth = value; }
        public GridModelRowColSizeIndexer RowHeights => Model.RowHeights;
        public GridModelRowColSizeIndexer ColWidths => Model.ColWidths;
        public GridModelRowColOperations Rows => Model.Rows;
        public GridModelRowColOperations Cols => Model.Cols;
        public GridModelRowColStyles ColStyles => Model.ColStyles;
        public GridStyleInfo TableStyle => Model.TableStyle;
        public GridBaseStylesMap BaseStylesMap => Model.BaseStylesMap;
        public GridRangeStyleCollection RangeStyles => Model.RangeStyles;
        public GridProperties Properties => Model.Properties;
        public GridCellModelCollection CellModels => Model.CellModels;
        public GridData Data => Model.Data;

        #region events
        public event GridCellButtonClickedEventHandler CellButtonClicked;
        public event GridCellClickEventHandler CellClick, CellDoubleClick, CheckBoxClick;
        public event GridDrawCellEventHandler DrawCell, CellDrawn;
        public event GridCellMouseEventHandler CellMouseHoverEnter, CellMouseHoverLeave;
        public event GridCutPasteEventHandler ClipboardCanCut, ClipboardCanPaste;
        public event GridRowColSizeChangedEventHandler ColWidthsChanged;
        public event GridRowColHidingEventHandler ColsHiding;
        public event GridRangeMovedEventHandler ColsMoved;
        public event CancelEventHandler CurrentCellChanging, CurrentCellStartEditing, CurrentCellValidating;
        public event EventHandler CurrentCellChanged, CurrentCellEditingComplete, CurrentCellRejectedChanges;
        public event PopupClosedEventHandler CurrentCellCloseDropDown;
        public event KeyEventHandler CurrentCellKeyDown;
        public event GridCurrentCellMovedEventHandler CurrentCellMoved;
        public event GridCurrentCellMovingEventHandler CurrentCellMoving;
        public event GridCurrentCellShowingDropDownEventHandler CurrentCellShowingDropDown;
        public event GridCurrentCellValidateStringEventHandler CurrentCellValidateString;
        public event GridRowColIndexChangingEventHandler LeftColChanging, TopRowChanging;
        public event GridQueryCellInfoEventHandler QueryCellInfo;
        public event GridRowColCountEventHandler QueryColCount, QueryRowCount;
        public event GridRowColSizeEventHandler QueryColWidth, QueryRowHeight, SaveColWidth;
        public event GridResizingColumnsEventHandler ResizingColumns;
        public event GridSaveCellInfoEventHandler SaveCellInfo;
        public event GridSelectionChangedEventHandler SelectionChanged;

        protected internal virtual void OnCellButtonClicked(GridCellButtonClickedEventArgs e) => CellButtonClicked?.Invoke(this, e);
        protected internal virtual void OnCellClick(GridCellClickEventArgs e) => CellClick?.Invoke(this, e);
        protected internal virtual void OnCellDoubleClick(GridCellClickEventArgs e) => CellDoubleClick?.Invoke(this, e);
        protected internal virtual void OnCheckBoxClick(GridCellClickEventArgs e) => CheckBoxClick?.Invoke(this, e);
        protected internal virtual void OnDrawCell(GridDrawCellEventArgs e) => DrawCell?.Invoke(this, e);
        protected internal virtual void OnCellDrawn(GridDrawCellEventArgs e) => CellDrawn?.Invoke(this, e);
        protected internal virtual void OnClipboardCanCut(GridCutPasteEventArgs e) => ClipboardCanCut?.Invoke(this, e);
        protected internal virtual void OnClipboardCanPaste(GridCutPasteEventArgs e) => ClipboardCanPaste?.Invoke(this, e);
        protected internal virtual void OnColWidthsChanged(GridRowColSizeChangedEventArgs e) => ColWidthsChanged?.Invoke(this, e);
        protected internal virtual void OnColsHiding(GridRowColHidingEventArgs e) => ColsHiding?.Invoke(this, e);
        protected internal virtual void OnColsMoved(GridRangeMovedEventArgs e) => ColsMoved?.Invoke(this, e);
        protected internal virtual void OnCurrentCellChanging(CancelEventArgs e) => CurrentCellChanging?.Invoke(this, e);
        protected internal virtual void OnCurrentCellChanged(EventArgs e) => CurrentCellChanged?.Invoke(this, e);
        protected internal virtual void OnCurrentCellStartEditing(CancelEventArgs e) => CurrentCellStartEditing?.Invoke(this, e);
        protected internal virtual void OnCurrentCellValidating(CancelEventArgs e) => CurrentCellValidating?.Invoke(this, e);
        protected internal virtual void OnCurrentCellValidateString(GridCurrentCellValidateStringEventArgs e) => CurrentCellValidateString?.Invoke(this, e);
        protected internal virtual void OnCurrentCellEditingComplete(EventArgs e) => CurrentCellEditingComplete?.Invoke(this, e);
        protected internal virtual void OnCurrentCellRejectedChanges(EventArgs e) => CurrentCellRejectedChanges?.Invoke(this, e);
        protected internal virtual void OnCurrentCellCloseDropDown(PopupClosedEventArgs e) => CurrentCellCloseDropDown?.Invoke(this, e);
        protected internal virtual void OnCurrentCellKeyDown(KeyEventArgs e) => CurrentCellKeyDown?.Invoke(this, e);
        protected internal virtual void OnCurrentCellMoved(GridCurrentCellMovedEventArgs e) => CurrentCellMoved?.Invoke(this, e);
        protected internal virtual void OnCurrentCellMoving(GridCurrentCellMovingEventArgs e) => CurrentCellMoving?.Invoke(this, e);
        protected internal virtual void OnLeftColChanging(GridRowColIndexChangingEventArgs e) => LeftColChanging?.Invoke(this, e);
        protected internal virtual void OnTopRowChanging(GridRowColIndexChangingEventArgs e) => TopRowChanging?.Invoke(this, e);
        protected internal virtual void OnQueryCellInfo(GridQueryCellInfoEventArgs e) => QueryCellInfo?.Invoke(this, e);
        protected internal virtual void OnQueryColCount(GridRowColCountEventArgs e) => QueryColCount?.Invoke(this, e);
        protected internal virtual void OnQueryRowCount(GridRowColCountEventArgs e) => QueryRowCount?.Invoke(this, e);
        protected internal virtual void OnQueryColWidth(GridRowColSizeEventArgs e) => QueryColWidth?.Invoke(this, e);
        protected internal virtual void OnQueryRowHeight(GridRowColSizeEventArgs e) => QueryRowHeight?.Invoke(this, e);
        protected internal virtual void OnSaveColWidth(GridRowColSizeEventArgs e) => SaveColWidth?.Invoke(this, e);
        protected internal virtual void OnResizingColumns(GridResizingColumnsEventArgs e) => ResizingColumns?.Invoke(this, e);
        protected internal virtual void OnSaveCellInfo(GridSaveCellInfoEventArgs e) => SaveCellInfo?.Invoke(this, e);
        protected internal virtual void OnSelectionChanged(GridSelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);
        public void RaiseCurrentCellShowingDropDown(GridCurrentCellShowingDropDownEventArgs e) => CurrentCellShowingDropDown?.Invoke(this, e);
        #endregion

        #region layout
        internal bool RowHidden(int r) => Model.Rows.Hidden[r] || r == 0 && !Model.Properties.ColHeaders;
        internal bool ColHidden(int c) => Model.Cols.Hidden[c] || c == 0 && !Model.Properties.RowHeaders;
        internal int Extent(bool rows, int i) => rows ? (RowHidden(i) ? 0 : Model.RowHeights[i]) : (ColHidden(i) ? 0 : Model.ColWidths[i]);
        int Frozen(bool rows, int n) => Math.Min(rows ? Model.Rows.FrozenCount : Model.Cols.FrozenCount, n);

        public Rectangle GridBounds
        {
            get
            {
                if (!gridBounds.IsEmpty) return gridBounds;
                var r = InnerRect;
                if (VScrollBar.Own.Visible) r.Width -= VScrollBar.Own.Width;
                if (HScrollBar.Own.Visible) r.Height -= HScrollBar.Own.Height;
                return r;
            }
            set => gridBounds = value;
        }

        internal List<Span> Spans(bool rows, Rectangle b)
        {
            int n = rows ? RowCount : ColCount, fz = Frozen(rows, n), first = rows ? TopRowIndex : LeftColIndex;
            int pos = rows ? b.Top : b.Left, end = rows ? b.Bottom : b.Right;
            var l = new List<Span>();
            for (int i = 0; i <= n && pos < end; i = i == fz ? Math.Max(fz + 1, first) : i + 1)
            {
                int s = Extent(rows, i);
                if (s > 0) { l.Add(new Span(i, pos, s)); pos += s; }
            }
            return l;
        }
        // The first scrollable row (column) goes no further than the one from which the last ones fill the view.
        int ClampFirst(bool rows, int v)
        {
            int n = rows ? RowCount : ColCount, fz = Frozen(rows, n), last = n, avail = (rows ? GridBounds.Height : GridBounds.Width) - Extent(rows, n);
            for (int i = 0; i <= fz; i++) avail -= Extent(rows, i);
            while (last - 1 > fz && Extent(rows, last - 1) <= avail) avail -= Extent(rows, --last);
            return Math.Max(fz + 1, Math.Min(v, Math.Max(fz + 1, last)));
        }

        public int TopRowIndex { get => ClampFirst(true, topRow); set => SetFirst(true, value); }
        public int LeftColIndex { get => ClampFirst(false, leftCol); set => SetFirst(false, value); }
        void SetFirst(bool rows, int value)
        {
            int v = ClampFirst(rows, value);
            if (v == (rows ? TopRowIndex : LeftColIndex)) return;
            var e = new GridRowColIndexChangingEventArgs(v);
            if (rows) OnTopRowChanging(e); else OnLeftColChanging(e);
            if (!e.Cancel) { if (rows) topRow = v; else leftCol = v; }
            LayoutChanged();
        }
        void BarScrolled(bool rows)
        {
            if (inBars) return;
            var bar = (rows ? VScrollBar : HScrollBar).InnerScrollBar;
            SetFirst(rows, bar.Value);
        }
        internal override void ScrollBarsChanged()
        {
            foreach (var w in new[] { VScrollBar, HScrollBar })
                if (w.IsShared) { bool v = w == VScrollBar; w.InnerScrollBar.ValueChanged -= v ? (EventHandler)SharedV : SharedH; w.InnerScrollBar.ValueChanged += v ? (EventHandler)SharedV : SharedH; }
            LayoutChanged();
        }
        void SharedV(object s, EventArgs e) { if (VScrollBar.IsShared && s == VScrollBar.InnerScrollBar) BarScrolled(true); }
        void SharedH(object s, EventArgs e) { if (HScrollBar.IsShared && s == HScrollBar.InnerScrollBar) BarScrolled(false); }

        internal void LayoutChanged()
        {
            if (IsHandleCreated) UpdateScrollBars();
            CurrentCell.PositionEditor();
            Invalidate();
        }

        // Rows (or columns) from the first scrollable one that fit whole in the visible area.
        int FitCount(bool rows, int from, int avail)
        {
            int n = rows ? RowCount : ColCount, k = 0;
            for (int i = from; i <= n; i++) { int s = Extent(rows, i); if (s > avail && k > 0) break; avail -= s; k++; }
            return Math.Max(1, k);
        }
        internal void UpdateScrollBars()
        {
            if (inBars) return;
            inBars = true;
            try
            {
                var ir = InnerRect;
                var vo = VScrollBar.Own; var ho = HScrollBar.Own;
                bool[] show = new bool[2];
                for (int pass = 0; pass < 2; pass++)
                    for (int d = 0; d < 2; d++)
                    {
                        bool rows = d == 0; var w = rows ? VScrollBar : HScrollBar;
                        var mode = rows ? VScrollBehavior : HScrollBehavior;
                        int n = rows ? RowCount : ColCount, fz = Frozen(rows, n);
                        int avail = (rows ? ir.Height : ir.Width) - (show[1 - d] ? (rows ? ho.Height : vo.Width) : 0), total = 0;
                        for (int i = 0; i <= n && total <= avail; i++) total += Extent(rows, i);
                        show[d] = !w.IsShared && mode != GridScrollbarMode.Shared && mode != GridScrollbarMode.Disabled && (rows ? VScroll : HScroll) && (total > avail || mode == GridScrollbarMode.Enabled);
                    }
                vo.Bounds = new Rectangle(ir.Right - vo.Width, ir.Top, vo.Width, ir.Height - (show[1] ? ho.Height : 0));
                ho.Bounds = new Rectangle(ir.Left, ir.Bottom - ho.Height, ir.Width - (show[0] ? vo.Width : 0), ho.Height);
                vo.Visible = show[0]; ho.Visible = show[1];
                var gb = GridBounds;
                for (int d = 0; d < 2; d++)
                {
                    bool rows = d == 0; var w = rows ? VScrollBar : HScrollBar; var bar = w.InnerScrollBar;
                    if (!w.IsShared && !show[d]) continue;
                    int n = rows ? RowCount : ColCount, fz = Frozen(rows, n), fixedSize = 0;
                    for (int i = 0; i <= fz; i++) fixedSize += Extent(rows, i);
                    int first = rows ? TopRowIndex : LeftColIndex;
                    bar.Minimum = fz + 1; bar.Maximum = Math.Max(fz + 1, n);
                    bar.LargeChange = FitCount(rows, first, (rows ? gb.Height : gb.Width) - fixedSize);
                    bar.SmallChange = 1;
                    bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, first));
                }
            }
            finally { inBars = false; }
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutChanged(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); LayoutChanged(); }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e); UpdateScrollBars();
            for (var p = Parent; p != null; p = p.Parent) { p.Invalidated -= AncestorInvalidated; p.Invalidated += AncestorInvalidated; }
        }
        // An ancestor's Refresh repaints every descendant under Windows; Mono invalidates only its direct children.
        void AncestorInvalidated(object sender, InvalidateEventArgs e) => Invalidate();

        internal Rectangle CellRect(int r, int c)
        {
            var b = GridBounds; Span? rs = null, cs = null;
            foreach (var s in Spans(true, b)) if (s.Index == r) rs = s;
            if (rs == null) return Rectangle.Empty;
            foreach (var s in Spans(false, b)) if (s.Index == c) cs = s;
            return cs == null ? Rectangle.Empty : new Rectangle(cs.Value.Pos, rs.Value.Pos, cs.Value.Size, rs.Value.Size);
        }
        internal bool IsCellVisible(int r, int c) => !CellRect(r, c).IsEmpty;

        internal bool HitTest(Point p, out int r, out int c, bool allowOutside)
        {
            r = c = -1;
            var b = GridBounds;
            var rows = Spans(true, b); var cols = Spans(false, b);
            foreach (var s in rows) if (p.Y >= s.Pos && p.Y < s.Pos + s.Size) r = s.Index;
            foreach (var s in cols) if (p.X >= s.Pos && p.X < s.Pos + s.Size) c = s.Index;
            if (allowOutside)
            {
                if (r < 0 && rows.Count > 0 && p.Y >= rows[rows.Count - 1].Pos) r = rows[rows.Count - 1].Index + 1;
                if (c < 0 && cols.Count > 0 && p.X >= cols[cols.Count - 1].Pos) c = cols[cols.Count - 1].Index + 1;
            }
            return r >= 0 && c >= 0;
        }
        public bool PointToRowCol(Point p, out int rowIndex, out int colIndex) => HitTest(p, out rowIndex, out colIndex, false);
        public GridRangeInfo PointToRangeInfo(Point p, int flags) => HitTest(p, out int r, out int c, false) ? GridRangeInfo.Cell(r, c) : GridRangeInfo.Empty;
        public GridRangeInfo ScrollableGridRangeInfo => GridRangeInfo.Cells(Frozen(true, RowCount) + 1, Frozen(false, ColCount) + 1, RowCount, ColCount);
        public Rectangle RangeInfoToRectangle(GridRangeInfo range)
        {
            if (range == null || range.IsEmpty) return Rectangle.Empty;
            var b = GridBounds; Rectangle res = Rectangle.Empty;
            foreach (var rs in Spans(true, b))
                foreach (var cs in Spans(false, b))
                {
                    bool inRange = range.IsTable || (range.IsCols || rs.Index >= range.Top && rs.Index <= range.Bottom) && (range.IsRows || cs.Index >= range.Left && cs.Index <= range.Right);
                    if (inRange) { var cr = new Rectangle(cs.Pos, rs.Pos, cs.Size, rs.Size); res = res.IsEmpty ? cr : Rectangle.Union(res, cr); }
                }
            return res;
        }
        public bool ScrollCellInView(int r, int c) => ScrollInView(true, r) | ScrollInView(false, c);
        bool ScrollInView(bool rows, int i)
        {
            int n = rows ? RowCount : ColCount, fz = Frozen(rows, n), first = rows ? TopRowIndex : LeftColIndex;
            if (i <= fz || i > n) return false;
            if (i < first) { SetFirst(rows, i); return true; }
            var b = GridBounds; int avail = rows ? b.Height : b.Width;
            for (int k = 0; k <= fz; k++) avail -= Extent(rows, k);
            int used = 0;
            for (int k = first; k <= i; k++) used += Extent(rows, k);
            if (used <= avail) return false;
            int nf = i; used = Extent(rows, i);
            while (nf - 1 > fz && used + Extent(rows, nf - 1) <= avail) used += Extent(rows, --nf);
            SetFirst(rows, nf);
            return true;
        }
        public void ResetVolatileData() => LayoutChanged();
        public void InvalidateRange(GridRangeInfo range) { var r = RangeInfoToRectangle(range); if (!r.IsEmpty) Invalidate(r); }
        internal void InvalidateCell(int r, int c) { var rc = CellRect(r, c); if (!rc.IsEmpty) Invalidate(Rectangle.Inflate(rc, 1, 1)); }
        #endregion

        #region painting
        internal GridCellRendererBase GetRenderer(GridStyleInfo s) => Model.CellModels[s.CellType].GetRenderer(this);

        protected override void OnPaint(PaintEventArgs e)
        {
            UpdateScrollBars();
            DrawGrid(e.Graphics, true);
            if (VScrollBar.Own.Visible && HScrollBar.Own.Visible)
                e.Graphics.FillRectangle(SystemBrushes.Control, VScrollBar.Own.Left, HScrollBar.Own.Top, VScrollBar.Own.Width, HScrollBar.Own.Height);
            DrawBorder(e.Graphics);
        }
        public void DrawGrid(Graphics g) => DrawGrid(g, false);
        void DrawGrid(Graphics g, bool overlays)
        {
            var b = GridBounds;
            var bg = Model.Properties.BackgroundColor;
            using (var br = new SolidBrush(bg.A == 255 ? bg : BackColor)) g.FillRectangle(br, b);
            DrawCells(g, b, Spans(true, b), Spans(false, b), overlays);
            if (overlays && resizeCol >= 0)
                using (var p = new Pen(Model.Properties.ResizingCellsLinesColor)) g.DrawLine(p, resizeX, b.Top, resizeX, b.Bottom);
        }
        internal void DrawCells(Graphics g, Rectangle b, List<Span> rows, List<Span> cols, bool overlays)
        {
            var clip = g.Clip;
            var cc = CurrentCell;
            using (var sel = new SolidBrush(AlphaBlendSelectionColor))
                foreach (var rs in rows)
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var cs = cols[i];
                        var rect = new Rectangle(cs.Pos, rs.Pos, cs.Size, rs.Size);
                        // A float cell's text that does not fit runs on over the empty cells after it that it may flood.
                        var fs = FloatCellsMode != GridFloatCellsMode.None ? Model.GetStyle(rs.Index, cs.Index, false) : null;
                        if (fs != null && fs.FloatCell && !string.IsNullOrEmpty(fs.Text))
                            while (g.MeasureString(fs.Text, fs.Font.GdipFont).Width > GetRenderer(fs).TextRect(rs.Index, cs.Index, fs, rect).Width && i + 1 < cols.Count
                                && Model.GetStyle(rs.Index, cols[i + 1].Index, false) is var n && n.FloodCell && string.IsNullOrEmpty(n.Text)) rect.Width += cols[++i].Size;
                        g.SetClip(Rectangle.Intersect(rect, b));
                        DrawCellAt(g, rs.Index, cs.Index, rect);
                        if (overlays && !(rs.Index == cc.RowIndex && cs.Index == cc.ColIndex) && Model.Selections.Ranges.Covers(rs.Index, cs.Index))
                            g.FillRectangle(sel, rect);
                    }
            g.Clip = clip;
            if (overlays && cc.IsActive && ShowCurrentCellBorderBehavior != GridShowCurrentCellBorder.HideAlways && !cc.IsEditing)
            {
                bool focused = ContainsFocus;
                if (focused || ShowCurrentCellBorderBehavior == GridShowCurrentCellBorder.AlwaysVisible || ShowCurrentCellBorderBehavior == GridShowCurrentCellBorder.GrayWhenLostFocus)
                {
                    var r = CellRect(cc.RowIndex, cc.ColIndex);
                    if (!r.IsEmpty)
                        using (var p = new Pen(focused ? SystemColors.WindowText : SystemColors.GrayText, 2)) g.DrawRectangle(p, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                }
            }
        }
        internal void DrawCellAt(Graphics g, int r, int c, Rectangle rect)
        {
            var s = Model.GetStyle(r, c, false);
            var rd = GetRenderer(s);
            rd.OnPrepareViewStyleInfo(new GridPrepareViewStyleInfoEventArgs(r, c, s));
            var e = new GridDrawCellEventArgs(g, r, c, rect, rd, s);
            OnDrawCell(e);
            if (!e.Cancel) rd.Draw(g, rect, r, c, s);
            OnCellDrawn(e);
        }
        #endregion

        #region mouse
        bool Allow(GridSelectionFlags f) => (AllowSelection & f) != 0;
        bool ListBoxMode => ListBoxSelectionMode != SelectionMode.None && Allow(GridSelectionFlags.Row);

        int ResizeHit(Point p)
        {
            if (ResizeColsBehavior == GridResizeCellsBehavior.None) return -1;
            var b = GridBounds; var rows = Spans(true, b);
            bool header = rows.Count > 0 && rows[0].Index == 0;
            if (header && (ResizeColsBehavior & GridResizeCellsBehavior.InsideGrid) == 0 && (p.Y < rows[0].Pos || p.Y >= rows[0].Pos + rows[0].Size)) return -1;
            foreach (var s in Spans(false, b)) if (Math.Abs(p.X - (s.Pos + s.Size)) <= 2) return s.Index;
            return -1;
        }
        GridCellButton ButtonAt(Point p, out GridCellHitTestInfo ht)
        {
            ht = null;
            if (!HitTest(p, out int r, out int c, false)) return null;
            var s = Model.GetStyle(r, c, false); var rd = GetRenderer(s);
            rd.OnPrepareViewStyleInfo(new GridPrepareViewStyleInfoEventArgs(r, c, s));
            var b = rd.ButtonAt(r, c, s, CellRect(r, c), p, out var bounds);
            if (b != null) ht = new GridCellHitTestInfo(r, c, bounds);
            return b;
        }

        void SelectOnMouse(int r, int c, bool down)
        {
            var sel = Model.Selections; var k = ModifierKeys;
            bool shift = (k & Keys.Shift) != 0 && Allow(GridSelectionFlags.Shift) || !down, ctrl = (k & Keys.Control) != 0 && Allow(GridSelectionFlags.Multiple);
            GridRangeInfo range;
            if (r == 0 || c == 0)
            {
                if (r == 0 && c > 0 && Allow(GridSelectionFlags.Column)) range = GridRangeInfo.Cols(shift && anchorCol > 0 ? anchorCol : c, c);
                else if (c == 0 && r > 0 && Allow(GridSelectionFlags.Row)) range = GridRangeInfo.Rows(shift && anchorRow > 0 ? anchorRow : r, r);
                else if (r == 0 && c == 0 && Allow(GridSelectionFlags.Table)) range = GridRangeInfo.Table();
                else return;
            }
            else if (ListBoxMode) range = GridRangeInfo.Rows(shift && anchorRow > 0 ? anchorRow : r, r);
            else if (shift && anchorRow > 0 && Allow(GridSelectionFlags.Cell) && (anchorRow != r || anchorCol != c)) range = GridRangeInfo.Cells(anchorRow, anchorCol, r, c);
            else
            {
                if (down) { anchorRow = r; anchorCol = c; }
                if (sel.Count > 0 && !ctrl) sel.Clear();
                return;
            }
            if (down && !shift) { anchorRow = r; anchorCol = c; }
            if (down && ctrl && sel.Ranges.Contains(range)) { sel.Select(range, false, GridSelectionReason.MouseChanged); return; }
            if (!ctrl || !down) { if (sel.Count == 1 && sel.Ranges[0].Equals(range)) return; sel.Ranges.Clear(); }
            sel.Select(range, true, GridSelectionReason.MouseChanged);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!ContainsFocus) Focus();
            downCell = new Point(-1, -1);
            if (e.Button != MouseButtons.Left) return;
            int col = ResizeHit(e.Location);
            if (col >= 0)
            {
                var a = new GridResizingColumnsEventArgs(GridRangeInfo.Col(col), GridResizeCellsReason.MouseDown);
                OnResizingColumns(a);
                if (!a.Cancel) { resizeCol = col; resizeX = e.X; Capture = true; }
                return;
            }
            if (!HitTest(e.Location, out int r, out int c, false)) { CurrentCell.EndEdit(); return; }
            downCell = new Point(c, r);
            clickWasCurrent = CurrentCell.IsActive && CurrentCell.RowIndex == r && CurrentCell.ColIndex == c;
            if (r == 0 && c > Frozen(false, ColCount) && (ControllerOptions & GridControllerOptions.DragColumnHeader) != 0) { dragCol = c; resizeX = e.X; }
            if (r == 0 || c == 0) { CurrentCell.EndEdit(); SelectOnMouse(r, c, true); return; }
            if (!CurrentCell.MoveTo(r, c)) return;
            SelectOnMouse(r, c, true);
            var b = ButtonAt(e.Location, out var ht);
            if (b != null) { capturedButton = b; capturedHit = ht; Capture = true; b.MouseDown(e, ht); return; }
            selecting = true;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizeCol >= 0) { resizeX = e.X; Invalidate(); return; }
            if (capturedButton != null) { capturedButton.MouseMove(e, capturedHit); Cursor = capturedButton.GetCursor(capturedHit) ?? Cursors.Arrow; return; }
            bool hit = HitTest(e.Location, out int r, out int c, false);
            if (dragCol >= 0 && (e.Button & MouseButtons.Left) != 0 && Math.Abs(e.X - resizeX) > 4) { draggingCol = true; Cursor = Cursors.Hand; return; }
            if (selecting && hit && (e.Button & MouseButtons.Left) != 0 && r > 0 && c > 0 && (r != CurrentCell.RowIndex || c != CurrentCell.ColIndex || Model.Selections.Count > 0))
                SelectOnMouse(r, c, false);
            var p = hit ? new Point(c, r) : new Point(-1, -1);
            if (p != hover)
            {
                if (hover.X >= 0) OnCellMouseHoverLeave(new GridCellMouseEventArgs(hover.Y, hover.X, e));
                hover = p;
                if (hit) OnCellMouseHoverEnter(new GridCellMouseEventArgs(r, c, e));
                CellToolTip.Show(hit ? Model.GetStyle(r, c, false).CellTipText : null);
            }
            var m = new Message(); OnSetCursor(ref m);
        }
        protected internal virtual void OnCellMouseHoverEnter(GridCellMouseEventArgs e) => CellMouseHoverEnter?.Invoke(this, e);
        protected internal virtual void OnCellMouseHoverLeave(GridCellMouseEventArgs e) => CellMouseHoverLeave?.Invoke(this, e);
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hover.X >= 0) OnCellMouseHoverLeave(new GridCellMouseEventArgs(hover.Y, hover.X, null));
            hover = new Point(-1, -1);
            CellToolTip.Show(null);
        }

        protected virtual void OnSetCursor(ref Message m)
        {
            if (capturedButton != null) return;
            var p = PointToClient(MousePosition);
            var want = ResizeHit(p) >= 0 ? Cursors.VSplit : ButtonAt(p, out var ht)?.GetCursor(ht) ?? Cursors.Arrow;
            if (Cursor != want) Cursor = want;
        }
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x20 && m.WParam == Handle) { OnSetCursor(ref m); m.Result = (IntPtr)1; return; }
            base.WndProc(ref m);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (resizeCol >= 0)
            {
                int c = resizeCol; resizeCol = -1; Capture = false;
                var left = Spans(false, GridBounds).Find(s => s.Index == c).Pos;
                var a = new GridRowColSizeEventArgs(c, Math.Max(MinResizeColSize, resizeX - left));
                OnSaveColWidth(a);
                if (!a.Handled) Model.SetSize(false, c, c, a.Size);
                else { OnColWidthsChanged(new GridRowColSizeChangedEventArgs(c, c)); LayoutChanged(); }
                Invalidate();
            }
            else if (capturedButton != null)
            {
                var b = capturedButton; capturedButton = null; Capture = false;
                b.MouseUp(e, capturedHit);
                Invalidate();
            }
            else if (draggingCol)
            {
                if (HitTest(e.Location, out int r, out int c, true) && c > Frozen(false, ColCount) && c <= ColCount && c != dragCol) Model.Cols.MoveRange(dragCol, 1, c);
                Cursor = Cursors.Arrow;
            }
            else if (downCell.X >= 0 && e.Button == MouseButtons.Left && HitTest(e.Location, out int r, out int c, false) && r == downCell.Y && c == downCell.X)
            {
                var a = new GridCellClickEventArgs(r, c, e);
                OnCellClick(a);
                if (!a.Cancel && r > 0 && c > 0)
                {
                    var s = Model.GetStyle(r, c, false);
                    GetRenderer(s).OnClick(r, c, e, s, clickWasCurrent);
                }
            }
            selecting = draggingCol = false; dragCol = -1; downCell = new Point(-1, -1);
            base.OnMouseUp(e);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int col = ResizeHit(e.Location);
            if (col >= 0)
            {
                resizeCol = -1; Capture = false;
                var a = new GridResizingColumnsEventArgs(GridRangeInfo.Col(col), GridResizeCellsReason.MouseDoubleClick);
                OnResizingColumns(a);
                if (!a.Cancel) Model.ColWidths.ResizeToFit(GridRangeInfo.Col(col), GridResizeToFitOptions.IncludeHeaders);
                return;
            }
            if (!HitTest(e.Location, out int r, out int c, false)) return;
            var ce = new GridCellClickEventArgs(r, c, e);
            OnCellDoubleClick(ce);
            if (!ce.Cancel && ActivateCurrentCellBehavior == GridCellActivateAction.DblClickOnCell && CurrentCell.RowIndex == r && CurrentCell.ColIndex == c)
                CurrentCell.BeginEdit(true);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (VScrollBehavior != GridScrollbarMode.Disabled && VScrollBehavior != GridScrollbarMode.Shared && !VScrollBar.IsShared)
                TopRowIndex -= Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        // Focus moving to another control (a dialog's OK button) ends the edit and saves it.
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); CurrentCell.EndEdit(); }
        #endregion

        #region keyboard
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: return true;
                case Keys.Tab: return WantTabKey;
                case Keys.Enter: return WantEnterKey;
                case Keys.Escape: return WantEscapeKey;
            }
            return base.IsInputKey(keyData);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) ProcessGridKey(e);
        }
        internal void EditorKeyDown(KeyEventArgs e)
        {
            OnCurrentCellKeyDown(e);
            if (!e.Handled) OnKeyDown(e);
        }
        internal void EditorKeyUp(KeyEventArgs e) => OnKeyUp(e);

        void MoveBy(int dr, int dc, bool shift)
        {
            var cc = CurrentCell;
            if (dr > 0) cc.MoveDown(dr, shift); else if (dr < 0) cc.MoveUp(-dr, shift);
            else if (dc > 0) cc.MoveRight(dc, shift); else if (dc < 0) cc.MoveLeft(-dc, shift);
        }
        void ProcessGridKey(KeyEventArgs e)
        {
            var cc = CurrentCell; bool shift = e.Shift;
            int page = Math.Max(1, ViewLayout.LastVisibleRow - TopRowIndex);
            if (cc.IsEditing)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        if (cc.EndEdit()) MoveEnter();
                        break;
                    case Keys.Escape: cc.CancelEdit(); break;
                    case Keys.Tab: if (cc.EndEdit()) MoveBy(0, shift ? -1 : 1, false); break;
                    case Keys.Up: case Keys.Down:
                        if (cc.Renderer is GridComboBoxCellRenderer) return;
                        if (cc.EndEdit()) MoveBy(e.KeyCode == Keys.Up ? -1 : 1, 0, shift);
                        break;
                    default: return;
                }
                e.Handled = true;
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Up: MoveBy(-1, 0, shift); break;
                case Keys.Down: MoveBy(1, 0, shift); break;
                case Keys.Left: MoveBy(0, -1, shift); break;
                case Keys.Right: MoveBy(0, 1, shift); break;
                case Keys.PageUp: MoveBy(-page, 0, shift); break;
                case Keys.PageDown: MoveBy(page, 0, shift); break;
                case Keys.Home: if (e.Control) cc.MoveTo(Math.Min(RowCount, Frozen(true, RowCount) + 1), cc.ColIndex); else return; break;
                case Keys.End: if (e.Control) cc.MoveTo(RowCount, cc.ColIndex); else return; break;
                case Keys.Tab: if (!WantTabKey) return; MoveBy(0, shift ? -1 : 1, false); break;
                case Keys.Enter: if (!WantEnterKey) return; MoveEnter(); break;
                case Keys.F2: cc.BeginEdit(true); break;
                case Keys.Space: if (!cc.ToggleCheckBox()) return; break;
                case Keys.C: if (!e.Control) return; Model.CutPaste.Copy(); break;
                case Keys.V: if (!e.Control) return; Model.CutPaste.Paste(); break;
                case Keys.X: if (!e.Control) return; Model.CutPaste.Cut(); break;
                default: return;
            }
            e.Handled = true;
        }
        void MoveEnter()
        {
            switch (EnterKeyBehavior)
            {
                case GridDirectionType.Bottom: MoveBy(1, 0, false); break;
                case GridDirectionType.Top: MoveBy(-1, 0, false); break;
                case GridDirectionType.Right: MoveBy(0, 1, false); break;
                case GridDirectionType.Left: MoveBy(0, -1, false); break;
            }
        }
        internal void SelectAfterKey(int oldRow, int oldCol, bool extend)
        {
            var cc = CurrentCell; var sel = Model.Selections;
            if (!Allow(GridSelectionFlags.Keyboard) && !ListBoxMode) return;
            if (extend && Allow(GridSelectionFlags.Shift))
            {
                if (anchorRow <= 0 || sel.Count == 0) { anchorRow = oldRow; anchorCol = oldCol; }
                sel.Ranges.Clear();
                sel.Select(ListBoxMode ? GridRangeInfo.Rows(anchorRow, cc.RowIndex) : GridRangeInfo.Cells(anchorRow, anchorCol, cc.RowIndex, cc.ColIndex), true, GridSelectionReason.KeyboardChanged);
            }
            else if (ListBoxMode)
            {
                anchorRow = cc.RowIndex; anchorCol = cc.ColIndex;
                if (sel.Count == 1 && sel.Ranges[0].Equals(GridRangeInfo.Row(cc.RowIndex))) return;
                sel.Ranges.Clear();
                sel.Select(GridRangeInfo.Row(cc.RowIndex), true, GridSelectionReason.KeyboardChanged);
            }
            else { anchorRow = cc.RowIndex; anchorCol = cc.ColIndex; if (sel.Count > 0) sel.Clear(); }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || CurrentCell.IsEditing) return;
            if (CurrentCell.BeginEdit(true)) { CurrentCell.Renderer.TypeChar(e.KeyChar); e.Handled = true; }
        }
        #endregion

        public bool EndEdit() => CurrentCell.EndEdit();
        public void ConfirmChanges() => CurrentCell.ConfirmChanges();
    }

    public class GridCurrentCellInfo
    {
        internal GridCurrentCellInfo(int r, int c) { RowIndex = r; ColIndex = c; }
        public int RowIndex { get; } public int ColIndex { get; }
    }

    public class GridViewLayout
    {
        readonly GridControlBase g;
        internal GridViewLayout(GridControlBase g) { this.g = g; }
        int Last(bool rows) { var s = g.Spans(rows, g.GridBounds); return s.Count > 0 ? s[s.Count - 1].Index : 0; }
        public int LastVisibleRow => Last(true);
        public int LastVisibleCol => Last(false);
        public int VisibleRows => g.Spans(true, g.GridBounds).Count;
        public bool PointToClientRowCol(Point p, out int rowIndex, out int colIndex, bool allowOutside) => g.HitTest(p, out rowIndex, out colIndex, allowOutside);
    }

    public class GridControl : GridControlBase, ISupportInitialize
    {
        public GridStyleInfo this[int rowIndex, int colIndex]
        {
            get => Model.GetStyle(rowIndex, colIndex, true);
            set => Model.ChangeCell(rowIndex, colIndex, new Dictionary<string, object>(value.v), Syncfusion.Styles.StyleModifyType.Override);
        }
        /// <summary>
        /// clearStyles is ignored here, so true and false do the same thing. In Syncfusion the
        /// argument chooses whether cell styles are cleared along with the cell values.
        /// </summary>
        public void Clear(bool clearStyles) { Model.data.Clear(); Model.Selections.Clear(false); Invalidate(); }
        public int GetColWidth(int c) => Model.ColWidths[c];
        public int GetRowHeight(int r) => Model.RowHeights[r];
        public void SetColWidth(int from, int to, int width) => Model.SetSize(false, from, to, width);
        public GridColWidthCollection ColWidthEntries => new GridColWidthCollection(Model);
        public GridColHiddenCollection ColHiddenEntries => new GridColHiddenCollection(Model);
        public GridRowHiddenCollection RowHiddenEntries => new GridRowHiddenCollection(Model);
        public void BeginInit() { }
        public void EndInit() { LayoutChanged(); }
    }

    public class GridColWidthCollection
    {
        readonly GridModel m; internal GridColWidthCollection(GridModel m) { this.m = m; }
        public void AddRange(GridColWidth[] a) { foreach (var w in a) m.ColWidths.sizes[w.Index] = w.Width; }
    }
    public class GridColHiddenCollection
    {
        readonly GridModel m; internal GridColHiddenCollection(GridModel m) { this.m = m; }
        public void AddRange(GridColHidden[] a) { foreach (var h in a) m.Cols.Hidden.set.Add(h.Index); }
    }
    public class GridRowHiddenCollection
    {
        readonly GridModel m; internal GridRowHiddenCollection(GridModel m) { this.m = m; }
        public void AddRange(GridRowHidden[] a) { foreach (var h in a) m.Rows.Hidden.set.Add(h.Index); }
    }
}
