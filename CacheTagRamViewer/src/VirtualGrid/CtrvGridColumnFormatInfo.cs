using System.Drawing;
using System.Windows.Forms;

namespace CacheTagRamViewer.VirtualGrid
{
	/// <summary>
	/// Summary description for CtrvGridColumnFormatInfo.
	/// </summary>
	public class CtrvGridColumnFormatInfo
	{
		private const int ucTriangleLength = 6;

		public CtrvGridColumnFormatInfo(StringAlignment stringAlignment, string columnHeadingText,
			Font columnFont, Color textColor, bool isSortedByThisColumn, EnumSortOptions sortOptionForThisColumn)
		{
			this.ColumnStringAlignment = stringAlignment;
			this.ColumnStringFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox);
			this.ColumnStringFormat.Alignment = stringAlignment;
			this.ColumnHeadingText = columnHeadingText;
			this.TextColor = textColor;
			this.ColumnFont = columnFont;
			this.IsSortedByThisColumn = isSortedByThisColumn;
			this.sortOptionForThisColumn = sortOptionForThisColumn;
		}
		public StringFormat ColumnStringFormat = null;
		public StringAlignment ColumnStringAlignment = StringAlignment.Center;
		public string ColumnHeadingText = "";
		public bool IsSortedByThisColumn = false;
		public Font ColumnFont;
		public Color TextColor;
		public bool IsEnabled = true;
		private EnumSortOptions sortOptionForThisColumn = EnumSortOptions.LineAddress;

		public EnumSortOptions SortOptionForThisColumn
		{
			get { return sortOptionForThisColumn; }
			set { sortOptionForThisColumn = value; }
		}


		public void DrawHeaderText(Rectangle bounds, Graphics g)
		{
			SizeF textSize = g.MeasureString(this.ColumnHeadingText, this.ColumnFont);
			int offset = (bounds.Height - (int)textSize.Height) >> 1;
			Rectangle textRect = new Rectangle(bounds.X, bounds.Y + offset,
				bounds.Width, bounds.Height - offset);
			// set the color of the column header text to GrayText if column 
			// display is disabled
			Color colorText = this.TextColor;
			if (!this.IsEnabled) colorText = SystemColors.GrayText;
			using (SolidBrush textBrush = new SolidBrush(colorText))
			{
				g.DrawString(this.ColumnHeadingText, this.ColumnFont, textBrush, textRect,
					this.ColumnStringFormat);
			}

			if (IsSortedByThisColumn) DrawTriangle(bounds, textSize, g);
		}

		public void DrawTriangle(Rectangle bounds, SizeF textSize, Graphics g)
		{
			int textWidth =  (int)(.5 + textSize.Width);

			// Calculate triangle starting position to the right
			// of the header text, depending on text justification
			int startX = 0;
			if (this.ColumnStringAlignment == StringAlignment.Center)
			{	// We want the triangle to the right of center justified text
				startX = bounds.Left + ((bounds.Width + textWidth) >> 1) + (ucTriangleLength);
			}
			else // (For Left justified text, we want the triangle to the right of the text
			{
				startX = bounds.Left + ((int)textSize.Width) + (ucTriangleLength);
			}

			int endX = startX + (ucTriangleLength) + 0;  // flat part of isoceles triangle
			int peakX = startX + (ucTriangleLength >> 1);		// Peak of isoceles triangle
			int topY = bounds.Top + (bounds.Height >> 1) - (ucTriangleLength >> 1);
			int bottomY = topY + (ucTriangleLength);

			using (Pen darkPen = new Pen(SystemColors.ControlDarkDark, 1))
			{
				// Flat part of isoceles triangle
				g.DrawLine(darkPen, startX, topY, endX, (topY));

				// Left sloped side of isoceles triangle
				g.DrawLine(darkPen, startX, topY, peakX, bottomY);
			}
			using (Pen lightPen = new Pen(SystemColors.ControlLightLight, 1))
			{
				// Right sloped side of isoceles triangle
				g.DrawLine(lightPen, endX, topY, peakX, bottomY);
			}

		}
	}
}
