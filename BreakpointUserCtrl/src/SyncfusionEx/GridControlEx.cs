/*
 * Extends the grid so a header cell can be dragged onto another header to move its column, sorting
 * can be toggled per column, and a trailing filler column takes up spare width. Mouse-move enters
 * a move state once the pointer has gone past half the system drag size, then highlights the
 * header under the pointer. Mouse-up applies the move and clears that state, and OnSetCursor shows
 * drag or refusal feedback meanwhile. The runtime ColCount setter adds the filler column and
 * OnQueryColWidth sizes it, so the last index is kept out of moving and searching.
 */
using System;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using System.Windows.Forms;
using System.Drawing;

namespace SyncfusionEx
{
	public class GridControlEx : Syncfusion.Windows.Forms.Grid.GridControl
	{
		/// <summary>
		/// Interior of header cell (0,0), captured at construction and reused to restore a header
		/// after it has been highlighted.
		/// </summary>
		private BrushInfo oldBrushInfo;
		Point mouseDownPt= Point.Empty;
		private bool inColMove = false;
		private int sourceCol = -1;
		private int targetCol = -1;
		private int old_targetCol = 0;
		/// <summary>
		/// Row under the pointer at the last target change; a drop is applied only when this is 0,
		/// the header row.
		/// </summary>
		private int targetRow = -1;

		public GridControlEx()
		{
			AllowDragSelectedCols = false;
			AllowSelection &= ~GridSelectionFlags.Column;
			oldBrushInfo = this[0, 0].Interior;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			int r,c;
			//
			// The following processing is used for changing fatch table column position
			//
			if (Cursor.Equals(Cursors.Arrow) && e.Button == MouseButtons.Left )
			{
				if (inColMove == false)
				{
					if (Math.Abs(e.X - mouseDownPt.X) > SystemInformation.DragSize.Width/2
						|| Math.Abs(e.Y - mouseDownPt.Y) > SystemInformation.DragSize.Height/2)
					{
						//Check if in drag ColumnMove state.		
						if (PointToRowCol(mouseDownPt, out r, out sourceCol) && r == 0)
						{
							// Column 0, frozen columns and the filler column at index ColCount
							// can't be moved.
							if ((sourceCol>0)&&(sourceCol > this.Cols.FrozenCount)&&(sourceCol < this.ColCount))
							{
								inColMove = true;
							}
						}
					}
				}
				else
				{
					r = -1;
					c = -1;
					PointToRowCol(new Point(e.X, e.Y), out r, out c);
					if ((c > this.Cols.FrozenCount)&&(c < this.ColCount))
					{
						if ((old_targetCol != c)&&(r <= 0))
						{
							old_targetCol = targetCol;
							targetRow = r;
							targetCol = c;

							// Restores the previous target header before highlighting the new one,
							// so only one header shows the highlight.
							this[0, old_targetCol].Interior = oldBrushInfo;
							this[0, targetCol].Interior = new BrushInfo(SystemColors.Highlight);
						}
					}
				}
			}

			base.OnMouseMove (e); 			
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (inColMove)
			{
				if (targetCol > 0 && targetRow == 0 && (sourceCol > 0 ))
				{
					this[0, targetCol].Interior = oldBrushInfo;
					// Moves one column from sourceCol to the position targetCol.
					this.Model.Cols.MoveRange(sourceCol, 1, targetCol);
				}
				// Cleared even when the drop was outside the header row, which cancels the move.
				inColMove = false;								
			}

			base.OnMouseUp (e); 
		}

		protected override void OnSetCursor(ref Message m)
		{
			if (inColMove == true)
			{
				// Returns without calling base so the grid's own cursor handling doesn't replace
				// the drag feedback.
				if (targetCol > 0 && targetRow == 0)
				{
					Cursor.Current = GridCursors.DragSelectionCursor;
					return;
				}else
				{
					Cursor.Current = Cursors.No;
					return;
				}
			}

			base.OnSetCursor (ref m);
		}

		// sort col
		public void SortColumn(int col)
		{
			if(col > ColCount || col <= Cols.FrozenCount)
				return;
			if(this.CurrentCell.IsEditing)
				this.CurrentCell.EndEdit();

			for(int i=1; i<=ColCount; i++)
			{
				// Only one header keeps the ColumnHeaderCell type; the first other column that has
				// it is reset to Header.
				if(i!=col && this[0, i].CellType == "ColumnHeaderCell")
				{
					this[0, i].CellType = "Header";
					break;
				}
			}
			this[0, col].CellType = "ColumnHeaderCell";	


			// Tag holds the direction: the first sort of a column is ascending, and each later
			// call on it flips the direction.
			if(this[0, col].HasTag)
			{
				if((ListSortDirection)this[0, col].Tag == ListSortDirection.Ascending)
					this[0, col].Tag = ListSortDirection.Descending; 
				else
					this[0, col].Tag = ListSortDirection.Ascending;
			}
			else
				this[0, col].Tag = ListSortDirection.Ascending;

			this.Data.SortByColumn(col, (ListSortDirection)this[0, col].Tag);
			this.Refresh();
			
		}
		public int GetColIndex(string colname)
		{
			// Searches header text from FrozenCount up to, but not including, the filler column;
			// returns -1 when no header matches.
			for(int i=Cols.FrozenCount; i<ColCount; i++)
			{
				if(this[0, i].Text == colname)
					return i;
			}
			return -1;
		}

		public new int ColCount
		{
			get
			{
				return base.ColCount;
			}
			set
			{
				if (this.IsDesignMode())
				{
					base.ColCount = value;
				}
				else
				{
					// At runtime one extra column is added: setting 5 gives base.ColCount 6, the
					// old last column becomes clickable and column 6 is an unclickable filler.
					this[0, ColCount].Clickable = true;
					base.ColCount = value + 1;
					this[0, ColCount].Clickable = false;
				}
			}
		}
		protected override void OnQueryColWidth(Syncfusion.Windows.Forms.Grid.GridRowColSizeEventArgs e)
		{
			base.OnQueryColWidth (e);
			if (e.Index == this.ColCount)
			{
				// The filler gets the client width minus columns 1 through ColCount-1, clamped at
				// 0; a client width of 500 with 420 used gives 80.
				int w = this.ColWidths.GetTotal (1, this.ColCount - 1);
				int pcw = this.ClientSize.Width;

				e.Size = (pcw - w) < 0 ? 0 :( pcw - w);

				e.Handled = true;
			  }
		}
	}
}
