// Stand-in for the Syncfusion grid: cell ranges, range lists and the selection list.
using System;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridRangeInfo
    {
        public static readonly GridRangeInfo Empty = new GridRangeInfo(GridRangeInfoType.Empty, 0, 0, 0, 0);
        GridRangeInfo(GridRangeInfoType t, int top, int left, int bottom, int right)
        { RangeType = t; Top = Math.Min(top, bottom); Bottom = Math.Max(top, bottom); Left = Math.Min(left, right); Right = Math.Max(left, right); }
        public GridRangeInfoType RangeType { get; }
        public int Top { get; } public int Left { get; } public int Bottom { get; } public int Right { get; }
        public bool IsEmpty => RangeType == GridRangeInfoType.Empty;
        public bool IsCells => RangeType == GridRangeInfoType.Cells;
        public bool IsRows => RangeType == GridRangeInfoType.Rows;
        public bool IsCols => RangeType == GridRangeInfoType.Cols;
        public bool IsTable => RangeType == GridRangeInfoType.Table;

        public static GridRangeInfo Cell(int r, int c) => new GridRangeInfo(GridRangeInfoType.Cells, r, c, r, c);
        public static GridRangeInfo Cells(int top, int left, int bottom, int right) => new GridRangeInfo(GridRangeInfoType.Cells, top, left, bottom, right);
        public static GridRangeInfo Row(int r) => Rows(r, r);
        public static GridRangeInfo Rows(int a, int b) => new GridRangeInfo(GridRangeInfoType.Rows, a, 0, b, 0);
        public static GridRangeInfo Col(int c) => Cols(c, c);
        public static GridRangeInfo Cols(int a, int b) => new GridRangeInfo(GridRangeInfoType.Cols, 0, a, 0, b);
        public static GridRangeInfo Table() => new GridRangeInfo(GridRangeInfoType.Table, 0, 0, 0, 0);

        // A row, column or table range reaches a header cell only where it names index 0 itself.
        internal bool Covers(int r, int c)
        {
            switch (RangeType)
            {
                case GridRangeInfoType.Cells: return r >= Top && r <= Bottom && c >= Left && c <= Right;
                case GridRangeInfoType.Rows: return r >= Top && r <= Bottom && c > 0;
                case GridRangeInfoType.Cols: return c >= Left && c <= Right && r > 0;
                case GridRangeInfoType.Table: return r > 0 && c > 0;
            }
            return false;
        }
        internal bool CoversRow(int r) => IsTable || (IsRows || IsCells) && r >= Top && r <= Bottom || IsCols && r > 0;
        internal bool CoversCol(int c) => IsTable || (IsCols || IsCells) && c >= Left && c <= Right || IsRows && c > 0;

        public bool Contains(GridRangeInfo o)
        {
            if (o == null || o.IsEmpty || IsEmpty) return false;
            if (IsTable) return true;
            if (o.IsTable) return false;
            bool rows = o.IsCols ? IsCols : (IsCols || o.Top >= Top && o.Bottom <= Bottom);
            bool cols = o.IsRows ? IsRows : (IsRows || o.Left >= Left && o.Right <= Right);
            return rows && cols;
        }
        public GridRangeInfo ExpandRange(int top, int left, int bottom, int right)
        {
            switch (RangeType)
            {
                case GridRangeInfoType.Rows: return Cells(Top, left, Bottom, right);
                case GridRangeInfoType.Cols: return Cells(top, Left, bottom, Right);
                case GridRangeInfoType.Table: return Cells(top, left, bottom, right);
            }
            return this;
        }
        public GridRangeInfo OffsetRange(int dr, int dc) => IsEmpty || IsTable ? this
            : new GridRangeInfo(RangeType, IsCols ? 0 : Top + dr, IsRows ? 0 : Left + dc, IsCols ? 0 : Bottom + dr, IsRows ? 0 : Right + dc);
        public void GetFirstCell(out int r, out int c) { r = Top; c = Left; }

        public override bool Equals(object o) => o is GridRangeInfo g && g.RangeType == RangeType && g.Top == Top && g.Left == Left && g.Bottom == Bottom && g.Right == Right;
        public override int GetHashCode() => (int)RangeType ^ Top << 4 ^ Left << 12 ^ Bottom << 18 ^ Right << 24;
    }

    public class GridRangeInfoList : List<GridRangeInfo>
    {
        public new int Add(GridRangeInfo r) { base.Add(r); return Count - 1; }
        public GridRangeInfo ActiveRange => Count > 0 ? this[Count - 1] : GridRangeInfo.Empty;
        internal bool Covers(int r, int c) { foreach (var x in this) if (x.Covers(r, c)) return true; return false; }
    }

    public class GridModelSelections
    {
        readonly GridModel model;
        internal GridModelSelections(GridModel m) { model = m; }
        public GridRangeInfoList Ranges { get; } = new GridRangeInfoList();
        public int Count => Ranges.Count;

        public void Clear() => Clear(true);
        public void Clear(bool notify)
        {
            if (Ranges.Count == 0) return;
            Ranges.Clear();
            Changed(GridRangeInfo.Empty, GridSelectionReason.Clear, notify);
        }
        public void SelectRange(GridRangeInfo range, bool select) => Select(range, select, GridSelectionReason.SelectRange);

        internal void Select(GridRangeInfo range, bool select, GridSelectionReason reason)
        {
            if (range == null || range.IsEmpty) return;
            if (select) { Ranges.Remove(range); Ranges.Add(range); }
            else
                for (int i = Ranges.Count - 1; i >= 0; i--)
                {
                    var x = Ranges[i];
                    if (range.Contains(x)) Ranges.RemoveAt(i);
                    else if (range.IsRows && (x.IsRows || x.IsCells) && x.Top <= range.Bottom && x.Bottom >= range.Top)
                    {
                        Ranges.RemoveAt(i);
                        if (x.Top < range.Top) Ranges.Insert(i, x.IsRows ? GridRangeInfo.Rows(x.Top, range.Top - 1) : GridRangeInfo.Cells(x.Top, x.Left, range.Top - 1, x.Right));
                        if (x.Bottom > range.Bottom) Ranges.Insert(i, x.IsRows ? GridRangeInfo.Rows(range.Bottom + 1, x.Bottom) : GridRangeInfo.Cells(range.Bottom + 1, x.Left, x.Bottom, x.Right));
                    }
                }
            Changed(range, reason, true);
        }
        void Changed(GridRangeInfo range, GridSelectionReason reason, bool notify)
        {
            model.grid?.Invalidate();
            if (notify) model.grid?.OnSelectionChanged(new GridSelectionChangedEventArgs(range, reason));
        }

        public GridRangeInfoList GetSelectedRows(bool considerCells, bool considerCurrentCell)
        {
            var res = new GridRangeInfoList();
            foreach (var x in Ranges)
                if (x.IsRows) res.Add(x);
                else if (x.IsTable) res.Add(GridRangeInfo.Rows(1, model.RowCount));
                else if (x.IsCells && considerCells) res.Add(GridRangeInfo.Rows(x.Top, x.Bottom));
            var cc = model.grid?.CurrentCell;
            if (res.Count == 0 && considerCurrentCell && cc != null && cc.RowIndex > 0) res.Add(GridRangeInfo.Row(cc.RowIndex));
            return res;
        }
        public void GetSelectedRanges(out GridRangeInfoList ranges, bool considerCurrentCell)
        {
            ranges = new GridRangeInfoList();
            ranges.AddRange(Ranges);
            var cc = model.grid?.CurrentCell;
            if (ranges.Count == 0 && considerCurrentCell && cc != null && cc.RowIndex >= 0) ranges.Add(GridRangeInfo.Cell(cc.RowIndex, cc.ColIndex));
        }
    }
}
