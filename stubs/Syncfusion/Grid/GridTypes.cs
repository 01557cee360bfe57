// Stand-in for the Syncfusion grid: enums, delegates and event argument types.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Styles
{
    public enum StyleModifyType { Override, ApplyNew, Changes, Remove, Copy, CurrentCell }
}

namespace Syncfusion.Windows.Forms.Grid
{
    using Syncfusion.Styles;

    public enum GridBorderStyle { None, Solid, Dotted, Dashed, DashDot, DashDotDot, Standard }
    public enum GridBorderWeight { ExtraThin, Thin, Medium, Thick, ExtraThick }
    public enum GridCellActivateAction { None, SetCurrent, ClickOnCell, DblClickOnCell, PositionCaret, SelectAll, ClickOnce = ClickOnCell, SingleClick = ClickOnCell }
    public enum GridCellAppearance { Flat, Raised, Sunken }
    [Flags] public enum GridControllerOptions { None = 0, ClickCells = 1, DragSelectRowOrColumn = 2, ResizeCells = 4, SelectCells = 8, OleDropTarget = 16, OleDataSource = 32, ExcelLikeSelection = 64, DragColumnHeader = 128, DragDrop = 256, MouseDown = 512, MouseMove = 1024, SelectCols = 2048, All = 0xFFFF }
    public enum GridDirectionType { None, Left, Right, Top, Bottom }
    public enum GridFloatCellsMode { None, OnDemandCalculation, BeforeDisplayCalculation, OnCursorMove }
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridVerticalAlignment { Top, Middle, Bottom }
    public enum GridImageSizeMode { Normal, Center, Stretch }
    public enum GridRefreshCurrentCellBehavior { None, RefreshCell, RefreshRow, Hide }
    [Flags] public enum GridResizeCellsBehavior { None = 0, ResizeSingle = 1, ResizeAll = 2, ResizeSiblingsAndInner = 4, InsideGrid = 8, OnlyHeader = 16, OutlineHeaders = 32, AllowDragOutside = 64, ResizeToFitOnDoubleClick = 128 }
    public enum GridResizeCellsReason { MouseDown, MouseUp, MouseDoubleClick, QueryAllowDragColumn }
    [Flags] public enum GridResizeToFitOptions { None = 0, IncludeHeaders = 1, NoShrinkSize = 2 }
    public enum GridScrollbarMode { Automatic, Enabled, Disabled, Shared }
    [Flags] public enum GridSelectionFlags { None = 0, Row = 1, Column = 2, Table = 4, Cell = 8, Multiple = 16, Shift = 32, Keyboard = 64, AlphaBlend = 128, Any = 0xFF }
    public enum GridSelectionReason { Clear, MouseDown, MouseMove, MouseUp, MouseChanged, KeyboardChanged, SelectRange, ArrowKey }
    [Flags] public enum GridSetCurrentCellOptions { None = 0, ScrollInView = 1, SetFocus = 2 }
    public enum GridShowButtons { Hide, Show, ShowCurrentRow, ShowCurrentCell }
    public enum GridShowCurrentCellBorder { AlwaysVisible, WhenGridActive, GrayWhenLostFocus, HideAlways, GotFocus = WhenGridActive }
    public enum GridTextAlign { Default, Left, Right, Center }
    public enum GridRangeInfoType { Empty, Cells, Rows, Cols, Table }
    public enum GridQueryBounds { Width, Height, Both }

    public delegate void GridCellButtonClickedEventHandler(object sender, GridCellButtonClickedEventArgs e);
    public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);
    public delegate void GridCellMouseEventHandler(object sender, GridCellMouseEventArgs e);
    public delegate void GridCurrentCellMovedEventHandler(object sender, GridCurrentCellMovedEventArgs e);
    public delegate void GridCurrentCellMovingEventHandler(object sender, GridCurrentCellMovingEventArgs e);
    public delegate void GridCurrentCellShowingDropDownEventHandler(object sender, GridCurrentCellShowingDropDownEventArgs e);
    public delegate void GridCurrentCellValidateStringEventHandler(object sender, GridCurrentCellValidateStringEventArgs e);
    public delegate void GridCutPasteEventHandler(object sender, GridCutPasteEventArgs e);
    public delegate void GridDrawCellEventHandler(object sender, GridDrawCellEventArgs e);
    public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);
    public delegate void GridRangeMovedEventHandler(object sender, GridRangeMovedEventArgs e);
    public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);
    public delegate void GridRowColCountEventHandler(object sender, GridRowColCountEventArgs e);
    public delegate void GridRowColHidingEventHandler(object sender, GridRowColHidingEventArgs e);
    public delegate void GridRowColIndexChangingEventHandler(object sender, GridRowColIndexChangingEventArgs e);
    public delegate void GridRowColSizeChangedEventHandler(object sender, GridRowColSizeChangedEventArgs e);
    public delegate void GridRowColSizeEventHandler(object sender, GridRowColSizeEventArgs e);
    public delegate void GridSaveCellInfoEventHandler(object sender, GridSaveCellInfoEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    public class GridCellButtonClickedEventArgs : EventArgs
    {
        public GridCellButtonClickedEventArgs(int r, int c, int index, GridCellButton button) { RowIndex = r; ColIndex = c; ButtonIndex = index; Button = button; }
        public int RowIndex { get; } public int ColIndex { get; } public int ButtonIndex { get; } public GridCellButton Button { get; }
    }
    public class GridCellClickEventArgs : CancelEventArgs
    {
        public GridCellClickEventArgs(int r, int c, MouseEventArgs e) { RowIndex = r; ColIndex = c; MouseEventArgs = e; }
        public int RowIndex { get; } public int ColIndex { get; } public MouseEventArgs MouseEventArgs { get; }
    }
    public class GridCellMouseEventArgs : EventArgs
    {
        public GridCellMouseEventArgs(int r, int c, MouseEventArgs e) { RowIndex = r; ColIndex = c; MouseEventArgs = e; }
        public int RowIndex { get; } public int ColIndex { get; } public MouseEventArgs MouseEventArgs { get; }
    }
    public class GridCurrentCellMovedEventArgs : EventArgs { }
    public class GridCurrentCellMovingEventArgs : CancelEventArgs
    {
        public GridCurrentCellMovingEventArgs(int r, int c) { RowIndex = r; ColIndex = c; }
        public int RowIndex { get; set; } public int ColIndex { get; set; }
    }
    public class GridCurrentCellShowingDropDownEventArgs : CancelEventArgs
    {
        public GridCurrentCellShowingDropDownEventArgs(Size size) { Size = size; }
        public Size Size { get; set; }
    }
    public class GridCurrentCellValidateStringEventArgs : CancelEventArgs
    {
        public GridCurrentCellValidateStringEventArgs(string text) { Text = text; }
        public string Text { get; }
    }
    public class GridCutPasteEventArgs : EventArgs
    {
        public GridCutPasteEventArgs(GridRangeInfoList ranges) { RangeList = ranges; Result = true; }
        public GridRangeInfoList RangeList { get; } public bool Handled { get; set; } public bool Result { get; set; }
    }
    public class GridDrawCellEventArgs : CancelEventArgs
    {
        public GridDrawCellEventArgs(Graphics g, int r, int c, Rectangle bounds, GridCellRendererBase renderer, GridStyleInfo style)
        { Graphics = g; RowIndex = r; ColIndex = c; Bounds = bounds; Renderer = renderer; Style = style; }
        public Graphics Graphics { get; } public int RowIndex { get; } public int ColIndex { get; } public Rectangle Bounds { get; }
        public GridCellRendererBase Renderer { get; } public GridStyleInfo Style { get; }
    }
    public class GridPrepareViewStyleInfoEventArgs : EventArgs
    {
        public GridPrepareViewStyleInfoEventArgs(int r, int c, GridStyleInfo style) { RowIndex = r; ColIndex = c; Style = style; }
        public int RowIndex { get; } public int ColIndex { get; } public GridStyleInfo Style { get; }
    }
    public class GridQueryCellInfoEventArgs : EventArgs
    {
        public GridQueryCellInfoEventArgs(int r, int c, GridStyleInfo style) { RowIndex = r; ColIndex = c; Style = style; }
        public int RowIndex { get; } public int ColIndex { get; } public GridStyleInfo Style { get; set; } public bool Handled { get; set; }
    }
    public class GridSaveCellInfoEventArgs : EventArgs
    {
        public GridSaveCellInfoEventArgs(int r, int c, GridStyleInfo style, StyleModifyType t) { RowIndex = r; ColIndex = c; Style = style; ModifyType = t; }
        public int RowIndex { get; } public int ColIndex { get; } public GridStyleInfo Style { get; } public StyleModifyType ModifyType { get; } public bool Handled { get; set; }
    }
    public class GridRangeMovedEventArgs : EventArgs
    {
        public GridRangeMovedEventArgs(int from, int count, int target) { From = from; Count = count; Target = target; }
        public int From { get; } public int Count { get; } public int Target { get; }
    }
    public class GridResizingColumnsEventArgs : CancelEventArgs
    {
        public GridResizingColumnsEventArgs(GridRangeInfo cols, GridResizeCellsReason reason) { Columns = cols; Reason = reason; }
        public GridRangeInfo Columns { get; } public GridResizeCellsReason Reason { get; }
    }
    public class GridRowColCountEventArgs : EventArgs
    {
        public GridRowColCountEventArgs(int count) { Count = count; }
        public int Count { get; set; } public bool Handled { get; set; }
    }
    public class GridRowColHidingEventArgs : CancelEventArgs
    {
        public GridRowColHidingEventArgs(int from, int to) { From = from; To = to; }
        public int From { get; } public int To { get; }
    }
    public class GridRowColIndexChangingEventArgs : CancelEventArgs
    {
        public GridRowColIndexChangingEventArgs(int index) { Index = index; }
        public int Index { get; }
    }
    public class GridRowColSizeChangedEventArgs : EventArgs
    {
        public GridRowColSizeChangedEventArgs(int from, int to) { From = from; To = to; }
        public int From { get; } public int To { get; }
    }
    public class GridRowColSizeEventArgs : EventArgs
    {
        public GridRowColSizeEventArgs(int index, int size) { Index = index; Size = size; }
        public int Index { get; } public int Size { get; set; } public bool Handled { get; set; }
    }
    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(GridRangeInfo range, GridSelectionReason reason) { Range = range; Reason = reason; }
        public GridRangeInfo Range { get; } public GridSelectionReason Reason { get; }
    }
    public class GridCellHitTestInfo
    {
        public GridCellHitTestInfo(int r, int c, Rectangle buttonBounds) { RowIndex = r; ColIndex = c; CellButtonBounds = buttonBounds; }
        public int RowIndex { get; } public int ColIndex { get; } public Rectangle CellButtonBounds { get; }
    }

    public static class GridUtil
    {
        public static Rectangle CenterInRect(Rectangle r, Size s) => new Rectangle(r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
    }
    public static class GridCursors
    {
        public static Cursor DragSelectionCursor => Cursors.Hand;
    }
    public class GridCellToolTip
    {
        readonly ToolTip tip; readonly Control owner;
        internal GridCellToolTip(Control owner) { this.owner = owner; tip = new ToolTip(); }
        // A cell's own tip, shown below the pointer as it enters the cell; a cell without one hides it.
        internal void Show(string text)
        {
            if (string.IsNullOrEmpty(text)) { tip.Hide(owner); return; }
            Point p = owner.PointToClient(Cursor.Position);
            tip.Show(text, owner, p.X, p.Y + SystemInformation.CursorSize.Height, tip.AutoPopDelay);
        }
        public void RemoveAll() => tip.RemoveAll();
    }
}
