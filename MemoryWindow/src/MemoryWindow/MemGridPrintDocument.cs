/*
 * Prints a Syncfusion memory grid with a centred title band above each page and a footer under it
 * carrying a notice and a page counter. The constructor enlarges the top margin by the header
 * height so the base class lays the grid out below that band. OnPrintPage lets the base class draw
 * the grid first, then draws the title and footer and advances pageNo, which OnBeginPrint resets
 * for each print or preview.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;

namespace MemoryWindow
{
	/// <summary>
	/// This class will print the memory grid.
	/// </summary>
	public class MemGridPrintDocument : Syncfusion.Windows.Forms.Grid.GridPrintDocument
	{
		private Syncfusion.Windows.Forms.Grid.GridControlBase m_grid;
		private int m_headerHeight;
		private int m_footerHeight;
		private int pageNo;
		private string m_targetName;
		private string m_disclaimer = "Copyright © " + DateTime.Today.Year + " Northwind Devices";

		public MemGridPrintDocument(string targetName, Syncfusion.Windows.Forms.Grid.GridControlBase grid, bool printPreview) : base(grid, printPreview)
		{
			m_grid = grid;
			m_targetName = targetName;
			m_headerHeight = 50;
			m_footerHeight = 20;
			int	left = DefaultPageSettings.Margins.Left;
			// Adding the header height to the top margin reserves room for the title, e.g. a
			// margin of 100 becomes 150.
			int	top = DefaultPageSettings.Margins.Top + m_headerHeight;
			int right = DefaultPageSettings.Margins.Right;
			int	bot = DefaultPageSettings.Margins.Bottom;
			DefaultPageSettings.Margins = new Margins(left, right, top, bot);
			pageNo = 1;
		}

		// Each print or preview numbers its pages from one.
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			pageNo = 1;
		}

		protected override void OnPrintPage(PrintPageEventArgs ev) 
		{
			base.OnPrintPage (ev);

			// Provision for header	
			float x = DefaultPageSettings.Bounds.X;
			// With a top margin of 150 this gives y = 70 and height 80, so the title band ends
			// exactly at the margin where the grid starts.
			float y = DefaultPageSettings.Margins.Top - m_headerHeight - 30;
			float width = DefaultPageSettings.Bounds.Width;
			float height = m_headerHeight + 30;
			StringFormat stringFormat = new StringFormat();
			// Vertical and horizontal allignment was to be provided.
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;

			string headString = " -- " + m_targetName + " -- ";
			Font headFont = new Font(m_grid.Font.Name, 12);

			ev.Graphics.DrawString(headString, 
				headFont, Brushes.Black, 
				new RectangleF(x, y, width, height), 
				stringFormat);

			// Provision for footer
			y = DefaultPageSettings.Bounds.Top + DefaultPageSettings.Bounds.Height - m_footerHeight;
			// The footer occupies the last 20 units of the full page bounds, not the margin area.
			height = m_footerHeight;
			stringFormat.Alignment = StringAlignment.Center;
			// The total shown is PrinterSettings.MaximumPage, not a count of the pages drawn.
			headString = " -- Page " + pageNo.ToString() + " of " + PrinterSettings.MaximumPage + " ";
			headString = m_disclaimer + headString;
			headFont.Dispose();
			headFont = new Font(m_grid.Font.Name, 8);


			ev.Graphics.DrawString(headString, 
				headFont, Brushes.Black, 
				new RectangleF(x, y, width, height), 
				stringFormat);
			headFont.Dispose();
			stringFormat.Dispose();
			pageNo++;
		}
	}
}
