using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace SyncfusionEx
{
	/// <summary>
	/// The bit-field tree cell: a drag button cell indented by its level (Style.Tag) that shows its
	/// expand state (Style.ImageIndex, see TreeNodeState) as an image; a click on that image opens or
	/// closes the register's bit fields through the cell's style.
	/// </summary>
	public class TreeCellRenderer : DragButtonCellRenderer
	{
		const int kIndent = 16;

		public TreeCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
		{
			grid.CellClick += new GridCellClickEventHandler(grid_CellClick);
		}

		private static int Indent(GridStyleInfo style)
		{
			return style.Tag is int ? (int)style.Tag * kIndent : 0;
		}

		protected override void OnDraw(Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
			clientRectangle = Rectangle.FromLTRB(clientRectangle.Left + Indent(style), clientRectangle.Top, clientRectangle.Right, clientRectangle.Bottom);
			base.OnDraw(g, clientRectangle, rowIndex, colIndex, style);
		}

		private void grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			GridStyleInfo style = ((GridControl)Grid)[e.RowIndex, e.ColIndex];
			if (style.CellType != "TreeCell" || style.ImageIndex == TreeNodeState.NoChildren)
				return;
			int left = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(e.RowIndex, e.ColIndex)).Left + Indent(style);
			if (e.MouseEventArgs.X >= left && e.MouseEventArgs.X < left + kIndent + 2)
				style.ImageIndex = (style.ImageIndex == TreeNodeState.Opened) ? TreeNodeState.Closed : TreeNodeState.Opened;
		}
	}
}
