// Stand-in for the Syncfusion grid: the current cell (moving, activation, editing, drop-downs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCurrentCell
    {
        readonly GridControlBase grid;
        int row = -1, col = -1; bool active;
        GridCellRendererBase editRenderer;
        internal GridCellRendererBase EditRenderer => editRenderer;
        internal GridCurrentCell(GridControlBase g) { grid = g; }

        public int RowIndex => row;
        public int ColIndex => col;
        public bool IsActive => active && row >= 0;
        public bool IsEditing { get; private set; }
        internal bool IsModified;
        public GridRangeInfo RangeInfo => row >= 0 ? GridRangeInfo.Cell(row, col) : GridRangeInfo.Empty;
        public bool IsVisible => row >= 0 && grid.IsCellVisible(row, col);
        public GridCellRendererBase Renderer => editRenderer ?? (row >= 0 && row <= grid.RowCount && col <= grid.ColCount ? grid.GetRenderer(grid.Model.GetStyle(row, col, false)) : null);
        public bool IsDroppedDown => Renderer?.IsDroppedDown ?? false;

        public bool MoveTo(int r, int c) => MoveTo(r, c, GridSetCurrentCellOptions.ScrollInView, false);
        public bool MoveTo(int r, int c, GridSetCurrentCellOptions o) => MoveTo(r, c, o, false);
        /// <summary>
        /// The options argument and the final flag are ignored in this stub, so every successful
        /// move scrolls the new cell into view, unlike Syncfusion, where scrolling on a move
        /// depends on GridSetCurrentCellOptions.ScrollInView being among the options passed.
        /// </summary>
        public bool MoveTo(int r, int c, GridSetCurrentCellOptions o, bool b)
        {
            if (r < 0 || c < 0 || r > grid.RowCount || c > grid.ColCount) return false;
            if (row > grid.RowCount || col > grid.ColCount) { Deactivate(true); row = col = -1; }
            if (r == row && c == col && active) return true;
            if (IsEditing && !EndEdit()) return false;
            var e = new GridCurrentCellMovingEventArgs(r, c);
            grid.OnCurrentCellMoving(e);
            if (e.Cancel) return false;
            if (Renderer?.IsDroppedDown == true) CloseDropDown(PopupCloseType.Canceled);
            row = e.RowIndex; col = e.ColIndex; active = true; editRenderer = null;
            grid.OnCurrentCellMoved(new GridCurrentCellMovedEventArgs());
            grid.ScrollCellInView(row, col);
            grid.Invalidate();
            return true;
        }
        bool Step(int dr, int dc, int n, bool extend)
        {
            if (row < 0) return MoveTo(grid.TopRowIndex, grid.LeftColIndex);
            int r = row, c = col, max = dr != 0 ? grid.RowCount : grid.ColCount;
            for (int i = 0, k = dr != 0 ? r : c; i < n;)
            {
                k += dr + dc;
                if (k < 1 || k > max) break;
                if (!(dr != 0 ? grid.RowHidden(k) : grid.ColHidden(k))) { if (dr != 0) r = k; else c = k; i++; }
            }
            int or = row, oc = col;
            if ((r == row && c == col) || !MoveTo(r, c)) return false;
            grid.SelectAfterKey(or, oc, extend);
            return true;
        }
        public bool MoveUp(int n = 1, bool extendSelection = false) => Step(-1, 0, n, extendSelection);
        public bool MoveDown(int n = 1, bool extendSelection = false) => Step(1, 0, n, extendSelection);
        public bool MoveLeft(int n = 1, bool extendSelection = false) => Step(0, -1, n, extendSelection);
        public bool MoveRight(int n = 1, bool extendSelection = false) => Step(0, 1, n, extendSelection);
        public void Activate(int r, int c) { if (r == row && c == col) { active = true; grid.Invalidate(); } else MoveTo(r, c); }
        public bool Deactivate(bool discardChanges)
        {
            if (IsEditing) { if (discardChanges) CancelEdit(); else if (!EndEdit()) return false; }
            active = false; grid.Invalidate();
            return true;
        }

        public bool BeginEdit() => BeginEdit(true);
        public bool BeginEdit(bool focus)
        {
            if (IsEditing) return true;
            if (row < 0) return false;
            var s = grid.Model.GetStyle(row, col, false);
            var rd = grid.GetRenderer(s);
            rd.OnPrepareViewStyleInfo(new GridPrepareViewStyleInfoEventArgs(row, col, s));
            if (s.ReadOnly || !s.Enabled || !rd.CanEdit) return false;
            grid.ScrollCellInView(row, col);
            active = true; editRenderer = rd;
            rd.InitEditor(row, col, s);
            IsModified = false;
            var e = new CancelEventArgs();
            grid.OnCurrentCellStartEditing(e);
            if (e.Cancel) { rd.HideEditor(); editRenderer = null; return false; }
            IsEditing = true;
            PositionEditor();
            rd.ShowEditor(focus);
            grid.Invalidate();
            return true;
        }
        internal void PositionEditor()
        {
            if (!IsEditing || editRenderer == null) return;
            var rect = grid.CellRect(row, col);
            var s = grid.Model.GetStyle(row, col, false);
            editRenderer.PlaceEditor(rect.IsEmpty ? rect : editRenderer.TextRect(row, col, s, rect));
        }
        bool Save(StyleModifyType t)
        {
            var rd = editRenderer; if (rd == null) return true;
            string text = rd.ControlText;
            var vs = new GridCurrentCellValidateStringEventArgs(text);
            grid.OnCurrentCellValidateString(vs);
            if (vs.Cancel) return false;
            var ce = new CancelEventArgs();
            grid.OnCurrentCellValidating(ce);
            if (ce.Cancel) return false;
            IsModified = false;
            grid.Model.ChangeCell(row, col, new Dictionary<string, object> { ["CellValue"] = text }, t);
            return true;
        }
        internal void ConfirmChanges() { if (IsModified) Save(StyleModifyType.CurrentCell); }
        public bool EndEdit()
        {
            if (!IsEditing) return true;
            if (IsModified && !Save(StyleModifyType.CurrentCell)) return false;
            Stop();
            grid.OnCurrentCellEditingComplete(EventArgs.Empty);
            return true;
        }
        public void CancelEdit()
        {
            if (!IsEditing) return;
            IsModified = false;
            Stop();
            grid.OnCurrentCellRejectedChanges(EventArgs.Empty);
        }
        void Stop()
        {
            var rd = editRenderer;
            bool hadFocus = rd?.Control != null && rd.Control.ContainsFocus;
            IsEditing = false;
            if (rd != null) { if (rd.IsDroppedDown) rd.CloseDropDown(PopupCloseType.Canceled); rd.HideEditor(); }
            editRenderer = null;
            if (hadFocus) grid.Focus();
            grid.Invalidate();
        }
        public void CloseDropDown(PopupCloseType t) => Renderer?.CloseDropDown(t);

        internal bool ToggleCheckBox()
        {
            if (row < 0) return false;
            var s = grid.Model.GetStyle(row, col, false);
            return grid.GetRenderer(s) is GridCheckBoxCellRenderer cb && cb.Toggle(row, col, s, null);
        }
        internal void Modified()
        {
            if (IsModified || !IsEditing) return;
            if (!editRenderer.NotifyCurrentCellChanging()) { editRenderer.RevertEditor(); return; }
            IsModified = true;
        }
    }
}
