// Stand-in for the Syncfusion grid: the model (cell store, counts, sizes, hidden and frozen rows/columns, styles, cut/paste).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Styles;
using Cells = System.Collections.Generic.Dictionary<string, object>;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModel
    {
        internal GridControlBase grid;
        internal Dictionary<int, Dictionary<int, Cells>> data = new Dictionary<int, Dictionary<int, Cells>>();
        internal int rowCount, colCount;
        readonly HashSet<long> querying = new HashSet<long>();

        public GridModel()
        {
            RowHeights = new GridModelRowColSizeIndexer(this, true); ColWidths = new GridModelRowColSizeIndexer(this, false);
            Rows = new GridModelRowColOperations(this, true); Cols = new GridModelRowColOperations(this, false);
            Selections = new GridModelSelections(this); CutPaste = new GridModelCutPaste(this);
            Data = new GridData(this); ColStyles = new GridModelRowColStyles(this); CellModels = new GridCellModelCollection(this);
            TableStyle.changed = (k, o) => grid?.Invalidate();
            var h = BaseStylesMap["Header"].StyleInfo;
            h.CellType = "Header"; h.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Control); h.VerticalAlignment = GridVerticalAlignment.Middle;
            h.HorizontalAlignment = GridHorizontalAlignment.Center; h.WrapText = false; h.Enabled = false;
            BaseStylesMap["Column Header"].StyleInfo.BaseStyle = "Header";
            BaseStylesMap["Row Header"].StyleInfo.BaseStyle = "Header";
        }

        public int RowCount
        {
            get { var e = new GridRowColCountEventArgs(rowCount); grid?.OnQueryRowCount(e); return e.Handled ? e.Count : rowCount; }
            set { if (value < rowCount) RemoveKeys(true, value + 1, int.MaxValue); rowCount = Math.Max(0, value); grid?.LayoutChanged(); }
        }
        public int ColCount
        {
            get { var e = new GridRowColCountEventArgs(colCount); grid?.OnQueryColCount(e); return e.Handled ? e.Count : colCount; }
            set { if (value < colCount) RemoveKeys(false, value + 1, int.MaxValue); colCount = Math.Max(0, value); grid?.LayoutChanged(); }
        }
        internal int defRowHeight = -1;
        public int DefaultRowHeight { get => defRowHeight > 0 ? defRowHeight : (grid?.Font ?? Control.DefaultFont).Height + 6; set { defRowHeight = value; grid?.LayoutChanged(); } }
        public int DefaultColWidth { get; set; } = 65;
        public GridModelRowColSizeIndexer RowHeights { get; }
        public GridModelRowColSizeIndexer ColWidths { get; }
        public GridModelRowColOperations Rows { get; }
        public GridModelRowColOperations Cols { get; }
        public GridModelSelections Selections { get; }
        public GridModelCutPaste CutPaste { get; }
        public GridData Data { get; }
        public GridModelRowColStyles ColStyles { get; }
        public GridCellModelCollection CellModels { get; }
        public GridStyleInfo TableStyle { get; } = new GridStyleInfo();
        public GridBaseStylesMap BaseStylesMap { get; } = new GridBaseStylesMap();
        public GridRangeStyleCollection RangeStyles { get; } = new GridRangeStyleCollection();
        public GridProperties Properties { get; } = new GridProperties();
        public GridModelOptions Options { get; } = new GridModelOptions();

        internal Cells Store(int r, int c, bool create)
        {
            if (!data.TryGetValue(r, out var row)) { if (!create) return null; data[r] = row = new Dictionary<int, Cells>(); }
            if (!row.TryGetValue(c, out var cell) && create) row[c] = cell = new Cells();
            return cell;
        }

        // The grid's BackColor < Standard < base style chain < table style < column style < range styles < cell store < QueryCellInfo.
        internal GridStyleInfo GetStyle(int r, int c, bool bind)
        {
            var s = new GridStyleInfo { defFont = grid?.Font };
            s.v["Interior"] = new Syncfusion.Drawing.BrushInfo(grid?.BackColor ?? SystemColors.Window);
            var store = Store(r, c, false);
            object bs = null; store?.TryGetValue("BaseStyle", out bs);
            string name = bs as string ?? (r == 0 ? (c == 0 ? "Header" : "Column Header") : c == 0 ? "Row Header" : "Standard");
            var chain = new List<GridStyleInfo>();
            for (int i = 0; name != null && name != "Standard" && i < 8; i++) { var b = BaseStylesMap[name].StyleInfo; chain.Add(b); name = b.BaseStyle; }
            s.Merge(BaseStylesMap["Standard"].StyleInfo.v);
            for (int i = chain.Count - 1; i >= 0; i--) s.Merge(chain[i].v);
            s.Merge(TableStyle.v);
            if (r > 0 && ColStyles.styles.TryGetValue(c, out var cs)) s.Merge(cs.v);
            foreach (var rs in RangeStyles) if (rs.Range != null && rs.Range.Covers(r, c)) s.Merge(rs.StyleInfo.v);
            if (store != null) s.Merge(store);
            long key = ((long)r << 32) | (uint)c;
            if (grid != null && querying.Add(key))
                try { grid.OnQueryCellInfo(new GridQueryCellInfoEventArgs(r, c, s)); } finally { querying.Remove(key); }
            if (bind) s.changed = (k, o) => ChangeCell(r, c, new Cells { [k] = o }, StyleModifyType.Override);
            return s;
        }

        internal bool ChangeCell(int r, int c, Cells changes, StyleModifyType t)
        {
            var s = GetStyle(r, c, false); s.Merge(changes);
            var e = new GridSaveCellInfoEventArgs(r, c, s, t);
            grid?.OnSaveCellInfo(e);
            bool changed = e.Handled;
            if (!e.Handled)
            {
                var store = Store(r, c, true);
                foreach (var p in changes)
                    if (!store.TryGetValue(p.Key, out var old) || !Equals(old, p.Value)) { store[p.Key] = p.Value; changed = true; }
            }
            if (changed) grid?.InvalidateCell(r, c);
            return changed;
        }

        static Dictionary<int, T> Remap<T>(Dictionary<int, T> d, Func<int, int> f)
        {
            var n = new Dictionary<int, T>();
            foreach (var p in d) { int k = f(p.Key); if (k >= 0) n[k] = p.Value; }
            return n;
        }
        internal void RemapIndexes(bool rows, Func<int, int> f)
        {
            if (rows) data = Remap(data, f);
            else foreach (var k in data.Keys.ToList()) data[k] = Remap(data[k], f);
            var sz = rows ? RowHeights : ColWidths;
            var sizes = Remap(sz.sizes, f); sz.sizes.Clear(); foreach (var p in sizes) sz.sizes[p.Key] = p.Value;
            var hid = (rows ? Rows : Cols).Hidden.set;
            var h = hid.Select(f).Where(k => k >= 0).ToList(); hid.Clear(); hid.UnionWith(h);
        }
        void RemoveKeys(bool rows, int from, int to) => RemapIndexes(rows, k => k < from ? k : k > to ? k - (to - from + 1) : -1);

        internal int Size(bool rows, int i)
        {
            var d = rows ? RowHeights : ColWidths;
            var e = new GridRowColSizeEventArgs(i, d.sizes.TryGetValue(i, out var x) ? x : rows ? DefaultRowHeight : DefaultColWidth);
            int s = e.Size;
            if (grid != null) { if (rows) grid.OnQueryRowHeight(e); else grid.OnQueryColWidth(e); }
            return e.Handled ? e.Size : s;
        }
        internal void SetSize(bool rows, int from, int to, int value)
        {
            var d = rows ? RowHeights : ColWidths; bool changed = false;
            for (int i = from; i <= to; i++) if (!d.sizes.TryGetValue(i, out var o) || o != value) { d.sizes[i] = value; changed = true; }
            if (!changed) return;
            grid?.LayoutChanged();
            if (!rows) grid?.OnColWidthsChanged(new GridRowColSizeChangedEventArgs(from, to));
        }

        internal Size PreferredSize(Graphics g, int r, int c)
        {
            var s = GetStyle(r, c, false);
            var m = CellModels[s.CellType];
            var sz = m.QueryPreferredClientSize(g, r, c, s);
            return new Size(sz.Width + 6, sz.Height + 4);
        }
        internal void ResizeToFit(bool rows, GridRangeInfo range, GridResizeToFitOptions o)
        {
            int rc = RowCount, cc = ColCount;
            int first = (o & GridResizeToFitOptions.IncludeHeaders) != 0 || range.IsTable ? 0 : 1;
            int a = rows ? (range.IsRows || range.IsCells ? range.Top : 0) : (range.IsCols || range.IsCells ? range.Left : 0);
            int b = rows ? (range.IsRows || range.IsCells ? range.Bottom : rc) : (range.IsCols || range.IsCells ? range.Right : cc);
            using (var bmp = new Bitmap(1, 1)) using (var g = Graphics.FromImage(bmp))
                for (int i = a; i <= b; i++)
                {
                    int best = 0;
                    for (int j = first, n = rows ? cc : rc; j <= n; j++)
                    {
                        var sz = rows ? PreferredSize(g, i, j) : PreferredSize(g, j, i);
                        best = Math.Max(best, rows ? sz.Height : sz.Width);
                    }
                    if (best > 0 && (o & GridResizeToFitOptions.NoShrinkSize) == 0 || best > Size(rows, i)) SetSize(rows, i, i, best);
                }
        }
    }

    public class GridModelRowColSizeIndexer
    {
        readonly GridModel m; readonly bool rows;
        internal readonly Dictionary<int, int> sizes = new Dictionary<int, int>();
        internal GridModelRowColSizeIndexer(GridModel m, bool rows) { this.m = m; this.rows = rows; }
        public int this[int i] { get => m.Size(rows, i); set => m.SetSize(rows, i, i, value); }
        public int GetTotal(int from, int to)
        {
            int t = 0; var h = (rows ? m.Rows : m.Cols).Hidden;
            for (int i = from; i <= to; i++) t += m.grid != null ? m.grid.Extent(rows, i) : h[i] ? 0 : this[i];
            return t;
        }
        public void ResizeToFit(GridRangeInfo r) => m.ResizeToFit(rows, r, GridResizeToFitOptions.None);
        public void ResizeToFit(GridRangeInfo r, GridResizeToFitOptions o) => m.ResizeToFit(rows, r, o);
    }

    public class GridModelHideRowColsIndexer
    {
        readonly GridModel m; readonly bool rows;
        internal readonly HashSet<int> set = new HashSet<int>();
        internal GridModelHideRowColsIndexer(GridModel m, bool rows) { this.m = m; this.rows = rows; }
        public bool this[int i]
        {
            get => set.Contains(i);
            set
            {
                if (value == set.Contains(i)) return;
                if (value && !rows && m.grid != null)
                {
                    var e = new GridRowColHidingEventArgs(i, i); m.grid.OnColsHiding(e);
                    if (e.Cancel) return;
                }
                if (value) set.Add(i); else set.Remove(i);
                m.grid?.LayoutChanged();
            }
        }
    }

    public class GridModelRowColOperations
    {
        readonly GridModel m; readonly bool rows;
        internal GridModelRowColOperations(GridModel m, bool rows) { this.m = m; this.rows = rows; Hidden = new GridModelHideRowColsIndexer(m, rows); }
        public GridModelHideRowColsIndexer Hidden { get; }
        int frozen;
        public int FrozenCount { get => frozen; set { frozen = Math.Max(0, value); m.grid?.LayoutChanged(); } }
        public GridRangeInfo CreateRangeFromTo(int a, int b) => rows ? GridRangeInfo.Rows(a, b) : GridRangeInfo.Cols(a, b);
        public bool RemoveRange(int from, int to)
        {
            int n = rows ? m.rowCount : m.colCount;
            if (from < 0 || to < from || from > n) return false;
            to = Math.Min(to, n);
            m.grid?.CurrentCell.CancelEdit();
            m.RemapIndexes(rows, k => k < from ? k : k > to ? k - (to - from + 1) : -1);
            if (rows) m.rowCount -= to - from + 1; else m.colCount -= to - from + 1;
            m.Selections.Clear(false);
            m.grid?.LayoutChanged();
            return true;
        }
        public bool MoveRange(int from, int target) => MoveRange(from, 1, target);
        public bool MoveRange(int from, int count, int target)
        {
            int n = Math.Max(rows ? m.rowCount : m.colCount, Math.Max(from + count - 1, target + count - 1));
            if (from < 0 || count <= 0 || target < 0 || from == target) return false;
            m.grid?.CurrentCell.CancelEdit();
            var order = Enumerable.Range(0, n + 1).ToList();
            var moved = order.GetRange(from, count); order.RemoveRange(from, count); order.InsertRange(Math.Min(target, order.Count), moved);
            var map = new int[n + 1]; for (int i = 0; i <= n; i++) map[order[i]] = i;
            m.RemapIndexes(rows, k => k <= n ? map[k] : k);
            m.Selections.Clear(false);
            m.grid?.LayoutChanged();
            if (!rows) m.grid?.OnColsMoved(new GridRangeMovedEventArgs(from, count, target));
            return true;
        }
    }

    public class GridModelRowColStyles
    {
        readonly GridModel m;
        internal readonly Dictionary<int, GridStyleInfo> styles = new Dictionary<int, GridStyleInfo>();
        internal GridModelRowColStyles(GridModel m) { this.m = m; }
        public GridStyleInfo this[int i]
        {
            get { if (!styles.TryGetValue(i, out var s)) { styles[i] = s = new GridStyleInfo(); s.changed = (k, o) => m.grid?.Invalidate(); } return s; }
        }
    }

    public class GridData
    {
        readonly GridModel m;
        internal GridData(GridModel m) { this.m = m; }
        public GridStyleInfoStore this[int r, int c]
        {
            get => new GridStyleInfoStore(m.Store(r, c, false) ?? new Cells());
            set { if (!m.data.TryGetValue(r, out var row)) m.data[r] = row = new Dictionary<int, Cells>(); row[c] = new Cells(value.v); m.grid?.InvalidateCell(r, c); }
        }
        public void SortByColumn(int col, ListSortDirection dir)
        {
            int n = m.RowCount;
            var keys = Enumerable.Range(1, n).Select(r => new { r, v = m.GetStyle(r, col, false).CellValue }).ToList();
            Comparison<object> cmp = (a, b) =>
            {
                if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
                if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            };
            var sorted = keys.OrderBy(k => k.v, Comparer<object>.Create(cmp)).ToList();
            if (dir == ListSortDirection.Descending) sorted = keys.OrderByDescending(k => k.v, Comparer<object>.Create(cmp)).ToList();
            var map = new Dictionary<int, int>();
            for (int i = 0; i < sorted.Count; i++) map[sorted[i].r] = i + 1;
            m.RemapIndexes(true, k => map.TryGetValue(k, out var t) ? t : k);
            m.grid?.Invalidate();
        }
    }

    public class GridProperties
    {
        public Color BackgroundColor { get; set; } = SystemColors.Window;
        public bool ColHeaders { get; set; } = true;
        public bool RowHeaders { get; set; } = true;
        public bool PrintColHeader { get; set; } = true;
        public bool PrintRowHeader { get; set; } = true;
        public Color ResizingCellsLinesColor { get; set; } = SystemColors.ControlDark;
    }

    public class GridModelOptions
    {
        public MouseButtons SelectCellsMouseButtonsMask { get; set; } = MouseButtons.Left;
    }

    public class GridModelCutPaste
    {
        readonly GridModel m;
        internal GridModelCutPaste(GridModel m) { this.m = m; }
        GridRangeInfoList Current() { m.Selections.GetSelectedRanges(out var l, true); return l; }
        public bool CanCopy() => Current().Count > 0;
        public void Copy() => CopyTextToClipboard(Current());
        public bool CopyTextToClipboard(GridRangeInfoList ranges)
        {
            var sb = new StringBuilder();
            int rc = m.RowCount, cc = m.ColCount;
            foreach (var x in ranges)
            {
                int t = x.IsRows || x.IsCells ? x.Top : 1, b = x.IsRows || x.IsCells ? x.Bottom : rc;
                int l = x.IsCols || x.IsCells ? x.Left : 1, r = x.IsCols || x.IsCells ? x.Right : cc;
                for (int i = t; i <= b; i++)
                {
                    if (m.Rows.Hidden[i]) continue;
                    if (sb.Length > 0) sb.Append("\r\n");
                    bool first = true;
                    for (int j = l; j <= r; j++)
                    {
                        if (m.Cols.Hidden[j]) continue;
                        if (!first) sb.Append('\t');
                        sb.Append(m.GetStyle(i, j, false).Text); first = false;
                    }
                }
            }
            if (sb.Length == 0) return false;
            Clipboard.SetDataObject(sb.ToString(), true);
            return true;
        }
        internal void Cut()
        {
            var e = new GridCutPasteEventArgs(Current()); m.grid?.OnClipboardCanCut(e);
            if (e.Handled && !e.Result) return;
            Copy();
            foreach (var x in e.RangeList) if (x.IsCells) for (int i = x.Top; i <= x.Bottom; i++) for (int j = x.Left; j <= x.Right; j++) Set(i, j, "");
        }
        internal void Paste()
        {
            var e = new GridCutPasteEventArgs(Current()); m.grid?.OnClipboardCanPaste(e);
            if (e.Handled && !e.Result) return;
            var cc = m.grid?.CurrentCell;
            var data = Clipboard.GetDataObject();
            if (cc == null || cc.RowIndex < 0 || data == null || !data.GetDataPresent(DataFormats.Text)) return;
            var lines = data.GetData(DataFormats.Text).ToString().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                var f = lines[i].Split('\t');
                for (int j = 0; j < f.Length; j++) Set(cc.RowIndex + i, cc.ColIndex + j, f[j]);
            }
        }
        void Set(int r, int c, string text)
        {
            if (r > m.RowCount || c > m.ColCount) return;
            var s = m.GetStyle(r, c, false);
            if (!s.ReadOnly && s.Enabled) m.ChangeCell(r, c, new Cells { ["CellValue"] = text }, StyleModifyType.Override);
        }
    }
}
