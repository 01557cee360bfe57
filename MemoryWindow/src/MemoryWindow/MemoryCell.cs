using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using CcsMemoryServer;

namespace MemoryWindow
{
	/// <summary>
	/// MemoryCell - Stores the contents of a memory cell from a memory window.
	/// </summary>
	public class MemoryCell
	{
		//
		// Cell type of whether it is a label or memory.
		//
		public enum CellType{MEMORY, LABEL};

		// The cell's cell type.
		private CellType m_type;

		// The address of the cell.
		private long m_address = 0;

		// The value of the cell.
		private string m_value = "";

		// The color of the cell.
		private Color m_textColor = Color.Black;

		// The background color of the cell.
		private Color m_backgroundColor = Color.White;

		// Store the properties.
		private MemWinProperties m_properties = null;

		// The color of the border.
		private Color m_outlineColor = Color.Black;

		// The borderstyle/type of the cell.
		private CcsMemoryServer.EnumOutlineBorderFlags m_borderStyles;

		// The cells border.
		private GridBorder m_cellBorder = null;

		// Short-hand font.
		private FontStyle m_cellFont = FontStyle.Regular;

		//
		// Memory cell constructor.
		//
		public MemoryCell(MemWinProperties props)
		{
			m_properties = props;
		}

		//
		// Accessors.
		//
		public CellType Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		public long Address
		{
			get
			{
				return m_address;
			}
			set
			{
				m_address = value;
			}
		}

		public string Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}

		public System.Drawing.Color TextColor
		{
			get
			{
				return m_textColor;
			}
			set
			{
				m_textColor = value;
			}
		}

		public System.Drawing.Color BackgroundColor
		{
			get
			{
				return m_backgroundColor;
			}
			set
			{
				m_backgroundColor = value;
			}
		}

		public bool RightEdgeHasBorder
		{
			get
			{
				return ((int)m_borderStyles & (int)CcsMemoryServer.EnumOutlineBorderFlags.OUTLINETYPE_RIGHT) != 0;
			}
		}

		public bool LeftEdgeHasBorder
		{
			get
			{
				return ((int)m_borderStyles & (int)CcsMemoryServer.EnumOutlineBorderFlags.OUTLINETYPE_LEFT) != 0;
			}
		}

		public bool TopEdgeHasBorder
		{
			get
			{
				return ((int)m_borderStyles & (int)CcsMemoryServer.EnumOutlineBorderFlags.OUTLINETYPE_TOP) != 0;
			}
		}

		public bool BottomEdgeHasBorder
		{
			get
			{
				return ((int)m_borderStyles & (int)CcsMemoryServer.EnumOutlineBorderFlags.OUTLINETYPE_BOTTOM) != 0;
			}
		}

		public GridBorder CellBorder
		{
			get
			{
				return m_cellBorder;
			}
		}

		public bool IsBold
		{
			get
			{
				// And'ing with Bold and comparing should result in true for bold and false
				// for regular and italic.
				return (m_cellFont & FontStyle.Bold) == FontStyle.Bold;
			}
		}

		public bool IsItalic
		{
			get
			{
				// And'ing with Italic and comparing should result in true for italic and false
				// for regular and bold.
				return (m_cellFont & FontStyle.Italic) == FontStyle.Italic;
			}
		}

		public FontStyle CellFont
		{
			get
			{
				return m_cellFont;
			}
		}

		public CcsMemoryServer.EnumOutlineBorderFlags BorderFlag
		{
			get
			{
				return m_borderStyles;
			}
		}

		//
		// IsEqual - compares the contents of this cell with another cell.
		//
		public bool IsEqual(MemoryCell cell)
		{
			return cell != null
				&& cell.Address == Address
				&& cell.BackgroundColor == BackgroundColor
				&& cell.CellFont == CellFont
				&& cell.BorderFlag == BorderFlag
				&& cell.TextColor == TextColor
				&& cell.Type == Type
				&& cell.Value == Value;
		}

		//
		// Sets the memory cell based on these inputs.
		//
		public void SetMemory(long address, string addressValue, System.Drawing.Color backgroundColor,
			System.Drawing.Color foregroundColor, Color outlineColor, FontStyle cellFont,
			CcsMemoryServer.EnumOutlineBorderFlags borderFlags)
		{
			m_address = address;
			m_type = CellType.MEMORY;
			m_value = addressValue;
			m_backgroundColor = backgroundColor;
			m_textColor = foregroundColor;
			m_outlineColor = outlineColor;
			m_cellFont = cellFont;
			m_borderStyles = borderFlags;

			// Create the memory cell's border.
			m_cellBorder = new GridBorder(GridBorderStyle.Solid, m_outlineColor, GridBorderWeight.Thick);
		}

		public void SetMemoryLabel(long address, string labelName)
		{
			m_address = address;
			m_type = CellType.LABEL;
			m_value = labelName;

			// Set the color of this to the color of labels.
			m_textColor = m_properties.LabelColor;
		}

		//
		// ToAddressFormat - binary to 0xHHHHHHHH style.
		//
		public static string ToAddressFormat(long address, long addressSize)
		{
			string addressFormat = "--------"; // No data for address.
			if(address <= addressSize)
			{
				addressFormat = string.Format("{0:x8}", address);
				addressFormat = addressFormat.ToUpper();			
				addressFormat = "0x" + addressFormat;
			}
			return addressFormat;
		}

	}
}
