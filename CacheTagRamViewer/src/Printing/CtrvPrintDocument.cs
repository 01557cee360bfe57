using Syncfusion.Windows.Forms.Grid;

namespace CacheTagRamViewer.Printing
{
	//=====================================================
	// CtrvPrintDocument derived from GridPrintDocument
	// used to build the print document
	// and diplay on the print preview form
	//=====================================================
	public class CtrvPrintDocument : GridPrintDocument
	{
		private GridControlBase m_grid;
		private int m_headerHeight;
		private int m_footerHeight;
		int pageNo;
		private string m_targetName = "";
		private string m_disclaimer = "Copyright © 2004 Example Corp";

		//==========================================================
		// Constructor
		//
		// string targetName - name for printing document
		// GridControlBase grid - the actual cache view spreadsheet grid
		// bool printPreview - flag for print preview or actual printing
		//===========================================================
		public CtrvPrintDocument(string targetName, GridControlBase grid, bool printPreview)
			: base(grid, printPreview)
		{
			m_grid = grid;
			m_targetName = targetName;

			// specify hieader and footer height
			m_headerHeight = 50;
			m_footerHeight = 20;

			// Set hard margins
			int left = this.DefaultPageSettings.Margins.Left;
			int top = this.DefaultPageSettings.Margins.Top + m_headerHeight;
			int right = this.DefaultPageSettings.Margins.Right;
			int bottom = this.DefaultPageSettings.Margins.Bottom;
			this.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(left, right, top, bottom);
	
			// initial page count
			pageNo = 1;

		}

		//======================================================
		// override - restart page count for each rendering
		//======================================================
		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			pageNo = 1;
		}

		//======================================================
		// override
		//======================================================
		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs ev)
		{
			base.OnPrintPage(ev);

			// paint header and footers on every page printed
			float margLeft = DefaultPageSettings.Bounds.X;
			float margTop = DefaultPageSettings.Margins.Top - m_headerHeight - 30;
			float margWidth = DefaultPageSettings.Bounds.Width;
			float margHeight = m_headerHeight + 30;
						
			// headers
			System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
			strFormat.LineAlignment = System.Drawing.StringAlignment.Center;
			strFormat.Alignment = System.Drawing.StringAlignment.Center;

			string text =  " -- " + m_targetName + " -- ";
			System.Drawing.Font font = new System.Drawing.Font(m_grid.Font.Name, 12); 
			ev.Graphics.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(margLeft, margTop, margWidth, margHeight), strFormat);
			
			// footers
			margTop = DefaultPageSettings.Bounds.Top + DefaultPageSettings.Bounds.Height - m_footerHeight;
			margHeight = m_footerHeight;
			strFormat.Alignment = System.Drawing.StringAlignment.Center;
			
			text = " -- Page " + pageNo + " of " + this.PrinterSettings.MaximumPage + " ";
			text = m_disclaimer + text;

			font.Dispose();
			font = new System.Drawing.Font(m_grid.Font.Name, 8);
			ev.Graphics.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(margLeft, margTop, margWidth, margHeight), strFormat);
			
			font.Dispose();
			strFormat.Dispose();
			pageNo++;
		}

	}
}
