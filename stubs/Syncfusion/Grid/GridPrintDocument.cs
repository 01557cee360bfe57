// Stand-in for the Syncfusion grid: prints a grid, page by page (bands of rows, then bands of columns), with optional headers.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridPrintDocument : PrintDocument
    {
        readonly GridControlBase grid;
        int page;
        public GridPrintDocument(GridControlBase grid, bool printPreview) { this.grid = grid; }

        List<List<int>> Bands(bool rows, int avail)
        {
            var bands = new List<List<int>>();
            var p = grid.Model.Properties;
            if (rows ? p.PrintColHeader : p.PrintRowHeader) avail -= grid.Model.Size(rows, 0);
            int n = rows ? grid.RowCount : grid.ColCount, used = 0;
            GridRangeInfoList sel = null;
            if (PrinterSettings.PrintRange == PrintRange.Selection) grid.Selections.GetSelectedRanges(out sel, true);
            var cur = new List<int>();
            for (int i = 1; i <= n; i++)
            {
                if ((rows ? grid.Model.Rows : grid.Model.Cols).Hidden[i] || sel != null && !Selected(sel, rows, i)) continue;
                int s = grid.Model.Size(rows, i);
                if (cur.Count > 0 && used + s > avail) { bands.Add(cur); cur = new List<int>(); used = 0; }
                cur.Add(i); used += s;
            }
            if (cur.Count > 0 || bands.Count == 0) bands.Add(cur);
            return bands;
        }
        // PrintRange.Selection: the rows and columns that hold a selected cell.
        bool Selected(GridRangeInfoList sel, bool rows, int i)
        {
            for (int j = 1; j <= (rows ? grid.ColCount : grid.RowCount); j++) if (rows ? sel.Covers(i, j) : sel.Covers(j, i)) return true;
            return false;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (!PrintController.IsPreview && !(PrintController is PagePrintController)) PrintController = new PagePrintController(PrintController);
            page = 0;
            var b = DefaultPageSettings.Bounds;                 // Mono's: the page less its margins, the pages' MarginBounds
            PrinterSettings.MinimumPage = 1;
            PrinterSettings.MaximumPage = Bands(true, b.Height).Count * Bands(false, b.Width).Count;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var b = e.MarginBounds;
            var rowBands = Bands(true, b.Height); var colBands = Bands(false, b.Width);
            int total = rowBands.Count * colBands.Count;
            var rows = Spans(true, rowBands[page / colBands.Count % rowBands.Count], b.Top);
            var cols = Spans(false, colBands[page % colBands.Count], b.Left);
            int w = 0, h = 0; foreach (var s in cols) w += s.Size; foreach (var s in rows) h += s.Size;
            grid.DrawCells(e.Graphics, new Rectangle(b.Left, b.Top, w, h), rows, cols, false);
            page++;
            e.HasMorePages = page < total;
        }
        List<Span> Spans(bool rows, List<int> band, int pos)
        {
            var l = new List<Span>();
            var p = grid.Model.Properties;
            if (rows ? p.PrintColHeader : p.PrintRowHeader) band.Insert(0, 0);
            foreach (int i in band) { int s = grid.Model.Size(rows, i); l.Add(new Span(i, pos, s)); pos += s; }
            return l;
        }

        // Mono's printer Graphics drops text drawn into a layout rectangle or under a clip: each page is drawn into a
        // bitmap as the preview draws it (at three times the preview's resolution) and printed as that image.
        class PagePrintController : PrintController
        {
            readonly PrintController printer; Graphics page; Bitmap image;
            public PagePrintController(PrintController printer) { this.printer = printer; }
            public override void OnStartPrint(PrintDocument d, PrintEventArgs e) => printer.OnStartPrint(d, e);
            public override void OnEndPrint(PrintDocument d, PrintEventArgs e) => printer.OnEndPrint(d, e);
            public override Graphics OnStartPage(PrintDocument d, PrintPageEventArgs e)
            {
                page = printer.OnStartPage(d, e);
                image = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3);
                Graphics g = Graphics.FromImage(image);
                g.Clear(Color.White); g.ScaleTransform(3, 3);
                return g;
            }
            public override void OnEndPage(PrintDocument d, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
                page.DrawImage(image, e.PageBounds);
                image.Dispose();
                printer.OnEndPage(d, e);
            }
        }
    }
}
