/*
 * Adds a draggable button to grid cells. Pressing it clears the selection and turns on
 * auto-scrolling; moving the mouse tracks the cell range under the pointer and raises a highlight
 * event; releasing it reports the source and target cells through a drop event and then resets the
 * drag state. The renderer owns one button, adds it to its cells, exposes that button's tracked
 * range and brush, and re-raises both button events with the button as sender. On release the drop
 * event comes first, and the highlight event fires after the range has been cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;

using Syncfusion.Windows.Forms.Grid;

namespace SyncfusionEx
{
	public class CellDragButton : GridCellButton
	{
		private BrushInfo interiorBrush;

		public delegate void OnDragHighlightEventHandler(Object sender, EventArgs e);
		public event OnDragHighlightEventHandler OnDragHighlightEvent;

		public delegate void OnCellDropEventHandler(Object sender, CellDropArgs e);
		public event OnCellDropEventHandler OnCellDropEvent;

		/// <summary>
		/// Range under the pointer during a drag. It is empty when no drag is in progress, and
		/// MouseUp relies on that to tell a drop from a plain click.
		/// </summary>
		private GridRangeInfo _mouseOverRange=GridRangeInfo.Empty;
		private BrushInfo savedInterior=BrushInfo.Empty;

		private bool _mouseDown=false;

		public CellDragButton(GridCellRendererBase control) : base(control)
		{
			interiorBrush=new BrushInfo(SystemColors.Highlight);
		}

		public BrushInfo Interior
		{
			get
			{
				return interiorBrush;
			}

			set
			{
				interiorBrush=value;
			}
		}

		public GridRangeInfo MouseOverRange
		{
			get
			{
				return _mouseOverRange;
			}

			set
			{
				// Assigns only when the range actually differs; setting an equal range leaves the
				// field untouched.
				if (!_mouseOverRange.Equals(value))
				{
					_mouseOverRange=value;
				}
			}
		}

		public override void MouseDown(MouseEventArgs e, GridCellHitTestInfo ht)
		{
			base.MouseDown (e, ht);

			Grid.Selections.Clear(false);

			((Syncfusion.Windows.Forms.ScrollControl)Grid).AutoScrolling=ScrollBars.Both;
			// Auto-scroll is confined to the part of the scrollable cell area that lies inside the
			// grid bounds.
			Rectangle autoScrollBounds=Grid.RangeInfoToRectangle(Grid.ScrollableGridRangeInfo);
			autoScrollBounds.Intersect(Grid.GridBounds);
			((Syncfusion.Windows.Forms.ScrollControl)Grid).AutoScrollBounds=autoScrollBounds;

			_mouseDown=true;
		}

		public override void MouseMove(MouseEventArgs e, GridCellHitTestInfo ht)
		{
			// do not handle the event if mouse is just above the button that is being dragged
			if (ht.CellButtonBounds.Contains(new Point(e.X, e.Y)))
				return;

			// MouseOverRange will never be empty as long as we didn't drop the button
			GridRangeInfo next=Grid.PointToRangeInfo(new Point(e.X, e.Y), -1);
			// The setter keeps only changed ranges, but the highlight event below fires on every
			// move outside the button's bounds.
			MouseOverRange=next;
			if (OnDragHighlightEvent!=null)
				OnDragHighlightEvent(this, new EventArgs());
		}

		public override void MouseUp(MouseEventArgs e, GridCellHitTestInfo ht)
		{
			// The range stays empty if the pointer never left the button, so a click without
			// dragging raises no drop. Otherwise the from-indexes come from the hit-test info and
			// the to-indexes from the range's top-left cell, e.g. hit cell 3,1 and a range
			// starting at 7,2 give (3, 1, 7, 2).
			if (!MouseOverRange.IsEmpty)
			{
				// we probably want to notify preexisting owner before changing to 
				// a new one
				OnCellDropEvent(this, new CellDropArgs(ht.RowIndex, ht.ColIndex, MouseOverRange.Top, MouseOverRange.Left));
			}

			base.MouseUp (e,ht);

			// destroy mouse over range highlight
			MouseOverRange=GridRangeInfo.Empty;
			((Syncfusion.Windows.Forms.ScrollControl)Grid).AutoScrolling=ScrollBars.None;
			// Brings the hit-test cell back into view after auto-scrolling may have moved the
			// grid.
			Grid.ScrollCellInView(ht.RowIndex, ht.ColIndex);

			_mouseDown=false;

			if (OnDragHighlightEvent!=null)
				OnDragHighlightEvent(this, new EventArgs());
		}

		/// <summary>
		/// Resets the range and auto-scrolling the same way MouseUp does, but raises neither the
		/// drop nor the highlight event.
		/// </summary>
		public override void CancelMode(GridCellHitTestInfo ht)
		{
			base.CancelMode (ht);

			// destroy mouse over range highlight
			MouseOverRange=GridRangeInfo.Empty;
			((Syncfusion.Windows.Forms.ScrollControl)Grid).AutoScrolling=ScrollBars.None;

			_mouseDown=false;
		}

		public override Cursor GetCursor(GridCellHitTestInfo ht)
		{
			// While pressed, shows the no-entry cursor when the tracked range is exactly the
			// hit-tested single cell; in every other case it shows the hand.
			if (_mouseDown&&MouseOverRange.Equals(GridRangeInfo.Cell(ht.RowIndex, ht.ColIndex)))
			{
				return Cursors.No;
			}

			return Cursors.Hand;
		}

		public class CellDropArgs : EventArgs
		{
			public int FromRowIndex=0, FromColIndex=0;
			public int ToRowIndex=0, ToColIndex=0;

			public CellDropArgs(int FromRowIndex, int FromColIndex, int ToRowIndex, int ToColIndex)
			{
				this.FromRowIndex=FromRowIndex;
				this.FromColIndex=FromColIndex;
				this.ToRowIndex=ToRowIndex;
				this.ToColIndex=ToColIndex;
			}
		}
	}

	public class DragButtonCellRenderer: GridStaticCellRenderer
	{
		public delegate void OnDragHighlightEventHandler(Object sender, EventArgs e);
		public event OnDragHighlightEventHandler OnDragHighlightEvent;

		public delegate void OnCellDropEventHandler(Object sender, CellDragButton.CellDropArgs e);
		public event OnCellDropEventHandler OnCellDropEvent;

		public GridRangeInfo MouseOverRange
		{
			get
			{
				if (mybutton==null)
					return null;

				return mybutton.MouseOverRange;
			}
		}

		public BrushInfo Interior
		{
			get
			{
				if (mybutton==null)
					return null;

				return mybutton.Interior;
			}
		}

		private CellDragButton mybutton=null;

		public DragButtonCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
		{
			// One button per renderer, whose range and brush are what the two properties above
			// return.
			mybutton=new CellDragButton(this);
			AddButton(mybutton);

			// The forwarding handlers pass the button on as sender rather than the renderer.
			mybutton.OnDragHighlightEvent+=new CellDragButton.OnDragHighlightEventHandler(mybutton_OnDragHighlightEvent);
			mybutton.OnCellDropEvent+=new CellDragButton.OnCellDropEventHandler(mybutton_OnCellDropEvent);
		}

		private void mybutton_OnDragHighlightEvent(Object sender, EventArgs e)
		{
			if (OnDragHighlightEvent!=null)
				OnDragHighlightEvent(sender, e);
		}

		private void mybutton_OnCellDropEvent(Object sender, CellDragButton.CellDropArgs e)
		{
			if (OnCellDropEvent!=null)
				OnCellDropEvent(sender, e);
		}
	}
}
