using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;

namespace MMUPageTableViewer.VirtualGrid
{
	/// <summary>
	/// This class has the sole responsibility of maintaining
	/// formatting information for a given column and drawing
	/// that column's header.
	/// </summary>
	public class MptvGridColumnFormatInfo
	{
		/// <summary>
		/// Column font
		/// </summary>
		public Font ColumnFont;
		/// <summary>
		/// Column text color
		/// </summary>
		public Color TextColor;
		/// <summary>
		/// Header text string format
		/// </summary>
		public StringFormat ColumnStringFormat = null;
		/// <summary>
		/// Header text string alignment
		/// </summary>
		public StringAlignment ColumnStringAlignment = StringAlignment.Center;

		/// <summary>
		/// The column heading's text
		/// </summary>
		public string ColumnHeadingText = "";

		/// <summary>
		/// Defines whether the column is sorted using this column
		/// </summary>
		public bool IsSortedByThisColumn = false;
		/// <summary>
		/// Sort option for sorting
		/// </summary>
		private EnumSortOptions  sortOptionForThisColumn = EnumSortOptions.None;
		/// <summary>
		/// Defines whether the column is enabled
		/// </summary>
		public bool IsEnabled = true;

		public MptvGridColumnFormatInfo(StringAlignment stringAlignment,
			string columnHeadingText, Font columnFont, Color textColor,
			bool isSortedByThisColumn, EnumSortOptions sortOptionForThisColumn)
		{
			ColumnStringAlignment = stringAlignment;
			ColumnStringFormat = new StringFormat(StringFormatFlags.FitBlackBox|StringFormatFlags.NoWrap);
			ColumnStringFormat.Alignment = stringAlignment;
			ColumnHeadingText = columnHeadingText;
			TextColor = textColor;
			ColumnFont = columnFont;
			IsSortedByThisColumn = isSortedByThisColumn;
			this.sortOptionForThisColumn = sortOptionForThisColumn;
		}

		public EnumSortOptions SortOptionForThisColumn
		{
			get { return sortOptionForThisColumn; }
			set { sortOptionForThisColumn = value; }
		}

		/// <summary>
		/// Draws the view column header's text.
		/// </summary>
		public void DrawHeaderText(Rectangle bounds, Graphics g)
		{
			SizeF stringBoundingRect = g.MeasureString(ColumnHeadingText,
				ColumnFont);

			// Center the text vertically on the row within the column of the specified height
			int textTop = (bounds.Height - (int)stringBoundingRect.Height ) >> 1;
			Rectangle textRect = new Rectangle(bounds.X,
				bounds.Y + textTop,bounds.Width,bounds.Height - textTop);
			Color textColor = TextColor;
			if (!IsEnabled)
				textColor = SystemColors.GrayText;
			using (SolidBrush textBrush = new SolidBrush(textColor))
			{
				g.DrawString(ColumnHeadingText, ColumnFont, textBrush, textRect,
					ColumnStringFormat);
			}

			// Draw the 3D triangle if this column is the current sort column
			if (IsSortedByThisColumn)
				DrawTriangle(bounds, stringBoundingRect, g);
		}

		public void DrawTriangle(Rectangle bounds, SizeF textSize, Graphics g)
		{
			int textWidth = (int)(textSize.Width+0.5); //text width needed to compute center
			int left = 0;
			if (ColumnStringAlignment == StringAlignment.Center)
				left = bounds.Left + ((bounds.Width+textWidth) >> 1) + 6;
			else
				left = bounds.Left + (int)textSize.Width + 6;

			int right = left + 6;
			int midx = left + 3;
			int top = bounds.Top + (bounds.Height >> 1) - 3;
			int bottom = top + 6;

			// Draw dark lines
			using (Pen darkPen = new Pen(SystemColors.ControlDarkDark, 1))
			{
				g.DrawLine(darkPen, left ,top ,right,top);
				g.DrawLine(darkPen, left ,top ,midx,bottom);
			}

			// Draw light line
			using (Pen lightPen = new Pen(SystemColors.ControlLightLight, 1))
			{
				g.DrawLine(lightPen, right, top, midx, bottom);
			}
		}
	}
}
