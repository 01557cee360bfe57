/*
 * Prints the whole grid on one page. It draws every row and column into a bitmap at full size,
 * then scales that bitmap into the page margins while keeping its aspect ratio.
 */
using System.Drawing;
using System.Drawing.Printing;
using Syncfusion.Windows.Forms.Grid;

namespace SyncfusionEx
{
  /// <summary>
  /// Summary description for GridPrintToFitDocument.
  /// </summary>
  public class GridPrintToFitDocument : GridPrintDocument
  {
    private GridControlBase _grid;

    public GridPrintToFitDocument(GridControlBase grid, bool printPreview)
      : base(grid, printPreview)
    {
      this._grid = grid;
    }

    protected override void OnPrintPage(PrintPageEventArgs ev)
    {
      // Always a single page, whatever the size of the grid.
      ev.HasMorePages=false;

      int height = this._grid.Model.RowHeights.GetTotal(0, this._grid.Model.RowCount);
      int width  = this._grid.Model.ColWidths.GetTotal(0, this._grid.Model.ColCount);

      Bitmap b = new Bitmap(width, height);
      Graphics graph = Graphics.FromImage(b);
      Rectangle bounds = this._grid.GridBounds;

      // The grid bounds are set to the full bitmap size so that DrawGrid paints into the whole
      // image.
      this._grid.GridBounds = new Rectangle(0, 0, width, height);
      this._grid.DrawGrid(graph);
      this._grid.GridBounds = Rectangle.Empty;
      graph.Dispose();

      Rectangle r = ev.MarginBounds;
      graph = ev.Graphics;

      GraphicsUnit unit = GraphicsUnit.Pixel;
      RectangleF rSrc = b.GetBounds(ref unit);
      float aspectSrc = rSrc.Width / rSrc.Height;
      float aspectR = (float)r.Width / (float)r.Height;
      // Shrink the side that would overflow. For example, margins of 650x900 and a 1300x600 bitmap
      // give 0.72 < 2.17, so the height becomes 650 / 2.17 = 300.
      if(aspectR< aspectSrc)
        r.Height = (int)(r.Width / aspectSrc);
      else
        r.Width = (int)(r.Height * aspectSrc);
      graph.DrawImage(b, r);
    }
  }
}
