/*
 * Prints a grid through the Syncfusion grid print document, adding a centred header with the
 * target name and a footer with a fixed notice and a page counter. The constructor enlarges the
 * top margin so the grid leaves room for the header. OnBeginPrint resets the counter for each run,
 * and OnPrintPage draws the extra text after the base class has drawn the grid page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace MMUPageTableViewer.Printing
{
	/// <summary>
	/// Summary description for MptvPrintDocument.
	/// </summary>
	public class MptvPrintDocument  : GridPrintDocument
	{
		GridControlBase	    m_grid;
		string			m_disclaimer = "Copyright © 2004 Example Corp";
		int				m_headerHeight;
		int				m_footerHeight;
		int				pageNo;
		string			m_targetName;

		public MptvPrintDocument(string targetName, GridControlBase grid, bool printPreview) : base(grid, printPreview)
		{
			m_grid	  = grid;
			m_targetName = targetName;
			m_headerHeight = 50;
			m_footerHeight = 20;
			
			int left = DefaultPageSettings.Margins.Left;
			// The 50-unit header band is added to the top margin, so a top margin of 100 becomes
			// 150 and the grid starts lower on every page.
			int top =  DefaultPageSettings.Margins.Top + m_headerHeight;
			int right =  DefaultPageSettings.Margins.Right;
			int bottom = DefaultPageSettings.Margins.Bottom;

			DefaultPageSettings.Margins = new Margins(left, right, top, bottom);
			pageNo = 1;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			// Without this reset, a preview followed by a print would number the printed pages on
			// from where the preview stopped.
			pageNo = 1;
		}

		protected override void OnPrintPage(PrintPageEventArgs ev) 
		{
			base.OnPrintPage(ev);
			
			float x;
			float y;
			float width;
			float height;
			
			//Print Target Name
			x = DefaultPageSettings.Bounds.X;
			// The header box ends at the enlarged top margin and reaches 30 units above the band;
			// with a top margin of 150 it spans y = 70 to 150.
			y = DefaultPageSettings.Margins.Top  - m_headerHeight - 30;
			width = DefaultPageSettings.Bounds.Width;
			height = m_headerHeight + 30; 
			StringFormat headerFormat = new StringFormat();
			headerFormat.LineAlignment = StringAlignment.Center;
			headerFormat.Alignment = StringAlignment.Center;
			string header = " -- " + m_targetName + " -- ";	
			Font headerFont = new Font(m_grid.Font.Name, 12);
			ev.Graphics.DrawString(header,  headerFont, Brushes.Black, new RectangleF(x, y, width, height), headerFormat);

			//Print disclaimer and page number
			y = DefaultPageSettings.Bounds.Top + DefaultPageSettings.Bounds.Height - m_footerHeight;
			// The footer box is the bottom 20 units of the full page bounds.
			height = m_footerHeight;  
			headerFormat.Alignment = StringAlignment.Center;
			header = string.Format(" -- Page {0} of {1} ", pageNo, PrinterSettings.MaximumPage);
			header = m_disclaimer + header; 	
			headerFont.Dispose();
			headerFont = new Font(m_grid.Font.Name, 8);
			ev.Graphics.DrawString(header,  headerFont, Brushes.Black, new RectangleF(x, y, width, height), headerFormat);

			headerFont.Dispose();
			headerFormat.Dispose();

			// Advanced after drawing so that the next OnPrintPage call labels the following page.
			pageNo++;

		}

	}
}
