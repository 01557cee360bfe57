using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Syncfusion.Windows.Forms.Grid;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;
using CodeComposer;

namespace MemoryWindow
{
	/// <summary>
	/// MemoryTable - table encapsulates the information contained in the table used for the display.
	/// </summary>
	public class MemoryTable  : IDisposable
	{
		// Holds the controller.
		private MemWinController m_controller = null;

		// Holds the list of addresses and their variable values.
		private SortedList m_memoryVals = null;

		// Holds a dictionary of memory cells containing labels mapped to their respective address.
		private MultiMap m_memoryLabels = null;

		// Stores all the memory in a two-dimensional array (rows and cols).
		private MemoryCell[,] m_memArray = null;

		// Stores the start address.
		private long m_startAddr = 0;

		// Stores the end address.
		private long m_endAddr = 0;

		// Stores the last address.
		private long m_maxAddress = 0;

		// Stores the addresses per cell.
		private int m_addressesPerCell = 0;

		// Size of each character in bits.
		private int m_bitSizeOfChar = 1;

		// Stores the overall number of rows in the table.
		private int m_rows = 0;

		// Stores the overall number of cols in the table.
		private int m_cols = 0;

		//
		// These are variables used to detect whether memory has changed
		// when we reload memory. We detect changes by comparing the start & end addresses.
		//
		private long m_requestStartAddr = 0;
		private long m_requestEndAddr = 0;
		private bool m_bPerformDiffCheck = true;

		// Cell containing nothing.
		private MemoryCell m_blankCell = null;

		//
		// mutually exclusive types of insertions.
		//
		protected enum MemoryInsertionType { ADDNEW, REPLACE, APPEND };

		//
		// MemoryBlockEnd - which side of the memory to retrive.
		//
		public enum MemoryBlockEnd{ FRONT, BACK };

		//
		// Accessors.
		//

		//
		// This is the start address (lowest).
		//
		public long StartAddress
		{
			get
			{
				return m_startAddr;
			}
			set
			{
				// No negative addresses and addresses cannot be greater than end address.
				if((value >= 0) && (value <= m_endAddr))
					m_startAddr = value;
			}
		}

		public long EndAddress
		{
			get
			{
				return m_endAddr;
			}
			set
			{
				// No negative values and must be greater or equal to start address.
				if((value >= 0) && (value >= m_startAddr))
					m_endAddr = value;
			}
		}

		public long MaxAddress
		{
			get
			{
				return m_maxAddress;
			}
		}

		public int AddressesPerCell
		{
			get
			{
				return m_addressesPerCell;
			}
		}

		public int BitSizeOfChar
		{
			get
			{
				return m_bitSizeOfChar;
			}
		}

		// Create the public accessors.
		public int Rows
		{
			get
			{
				return m_rows;
			}
			set
			{
				if(value >= 0)
					m_rows = value;
			}
		}

		public int Cols
		{
			get
			{
				return m_cols;
			}
			set
			{
				if(value >= 0)
					m_cols = value;
			}
		}

		//
		// The size of the table (memory).
		//
		public int TableSize
		{
			get
			{
				if(AddressesPerCell == 0 || m_memoryVals.Count == 0)
					return 0;
				return (int)((m_endAddr - m_startAddr) / (AddressesPerCell)) + 1;

			}
		}

		// Allow the caller to turn the performance difference checking off or on.
		public bool PerformDifferenceChecking
		{
			get{ return m_bPerformDiffCheck; }
			set{ m_bPerformDiffCheck = value; }
		}

		//
		// MemoryTable - constructor - create the objects with memory.
		//
		public MemoryTable(MemWinController controller)
		{
			// Store the controller object.
			m_controller = controller;

			// Create address collections.
			m_memoryVals = new SortedList();
			m_memoryLabels = new MultiMap();

			// Create the blank cell.
			m_blankCell = new MemoryCell(m_controller.Properties);
			m_blankCell.Type = MemoryCell.CellType.LABEL;
			m_blankCell.Address = 0;
			m_blankCell.Value = " ";
		}

		//
		// Dispose - clean everything up.
		//
		public void Dispose()
		{
			// Clear the collections.
			m_memoryVals.Clear();
			m_memArray = null;
			m_memoryLabels.Clear();
			m_controller = null;

			// Garbage collect.
			GC.Collect();
		}

		//
		// ClearCachedData - clears memory.
		//
		public void ClearCachedData()
		{
			// Clear the collection.
			m_memoryVals.Clear();
			m_memArray = null;
			m_memoryLabels.Clear();
			m_rows = 0;
			m_cols = 0;
			m_startAddr = 0;
			m_endAddr = 0;

			// Clear out everything from the memory server.
			if(m_controller != null)
				m_controller.InvalidateAddress();
		}

		//
		// GetCellColor - gets the cell color based on the row and col.  Recall
		// memory array is indexed by row and col. User of this class does not
		// need to know this.
		//
		public Color GetCellColor(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
				{
					return m_memArray[row, col].TextColor;
				}
				return Color.Black;
			}
			catch(Exception e)
			{
				return Color.Black;
			}
		}

		//
		// GetCellBackgroundColor - gets the cell color based on the row and col.  Recall
		// memory array is indexed by row and col. User of this class does not
		// need to know this.
		//
		public Color GetCellBackgroundColor(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
					return m_memArray[row, col].BackgroundColor;
				return Color.White;
			}
			catch(Exception e)
			{
				return Color.White;
			}
		}
		
		public bool IsBlankCell(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
					return m_memArray[row, col] == m_blankCell;
				return true;
			}
			catch(Exception e)
			{
				return true;
			}
		}

		//
		// GetCellAddress - gets the cell address based on the row and col.  Recall
		// memory array is indexed by row and col. User of this class does not
		// need to know this.
		//
		public long GetCellAddress(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
				{
					return m_memArray[row, col].Address;
				}
				return 0;
			}
			catch(Exception e)
			{
				return 0;
			}
		}

		//
		// GetCellType - gets the cell type based on the row and col.  Recall
		// memory array is indexed by row and col. User of this class does not
		// need to know this.
		//
		public MemoryCell.CellType GetCellType(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
					return m_memArray[row, col].Type;
				return MemoryCell.CellType.MEMORY;
			}
			catch(Exception e)
			{
				return MemoryCell.CellType.MEMORY;
			}
		}

		//
		// EdgeHasOutline - checks for the border at the specified cell.
		//
		public bool EdgeHasOutline(int row, int col, EnumOutlineBorderFlags border)
		{
			bool hasBorder = false;
			try
			{
				if(row < m_rows && col < m_cols)
					switch(border)
					{
						case EnumOutlineBorderFlags.OUTLINETYPE_ALL :
							break;
						case EnumOutlineBorderFlags.OUTLINETYPE_LEFT :
							hasBorder = m_memArray[row, col].LeftEdgeHasBorder;
							break;
						case EnumOutlineBorderFlags.OUTLINETYPE_RIGHT :
							hasBorder = m_memArray[row, col].RightEdgeHasBorder;
							break;
						case EnumOutlineBorderFlags.OUTLINETYPE_BOTTOM :
							hasBorder = m_memArray[row, col].BottomEdgeHasBorder;
							break;
						case EnumOutlineBorderFlags.OUTLINETYPE_TOP :
							hasBorder = m_memArray[row, col].TopEdgeHasBorder;
							break;
					}		
				return hasBorder;
			}
			catch(Exception e)
			{
				return false;
			}
		}

		//
		// GetCellBorderStyle - accessor for the border style of a cell.
		//
		public GridBorder GetCellBorderStyle(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
				{
					return m_memArray[row, col].CellBorder;
				}
				return null;
			}
			catch(Exception e)
			{
				return null;
			}
		}

		//
		// GetMemCell - retrieves the memory cell for the specified row and col.
		//
		public MemoryCell GetMemCell(int row, int col)
		{
			try
			{
				if(row < m_rows && col < m_cols)
				{
					return m_memArray[row, col];
				}
				return null;
			}
			catch(Exception e)
			{
				return null;
			}
		}

		//
		// Initialize - called first when we would like to retrieve memory from the
		// memory server.
		//
		public void Initialize(CcsMemoryServerItem memServerObj, short pageNum)
		{
			// Create a DspValue to determine data type.
			DspValue dspValue = (DspValue)memServerObj.Target.Info.GetDspUser().CreateDspValue((enumDspValueType)CODEDSPVALUETYPE.CODEDSPVALUETYPE_INTEGER, 0);

			// Set the memory bit size for the dataspace 
			short wordSize = memServerObj.Target.Info.GetDspUser().get_WordSizeInBits(pageNum);
			short auSize = memServerObj.Target.Info.GetDspUser().get_AddressableDataSizeInBits(pageNum);
			short addressSize = memServerObj.Target.Info.GetDspUser().get_AddrSizeInBits(pageNum);

			// Set the amount to display per cell.
			m_bitSizeOfChar = dspValue.SizeOf2(pageNum) * 8;
			m_addressesPerCell = wordSize / auSize;
			m_maxAddress = (uint)(Math.Pow(2,addressSize) - 1);
		}

		//
		// AppendMemory - method extends the memory to either the front or the end of the list.
		//
		public void AppendMemory(CcsMemoryServerClass ccsMemoryServer, DspUser user, CcsMemoryRequestDescriptor requestDescriptor, MemoryTable.MemoryBlockEnd whichend)
		{
			try
			{
				// Set the appended values.
				this.SetMemory(ccsMemoryServer, user, requestDescriptor,
					MemoryInsertionType.APPEND, true);

				// Get the new start and end Addresses.
				MemoryCell cell;
				if(whichend == MemoryBlockEnd.BACK)
				{
					cell = (MemoryCell)m_memoryVals.GetByIndex(m_memoryVals.Count-1);
					this.m_endAddr = cell.Address;
				}
				else if(whichend == MemoryBlockEnd.FRONT)
				{
					cell = (MemoryCell)m_memoryVals.GetByIndex(0);
					m_startAddr = cell.Address;
				}
			}
			catch(Exception e)
			{}
		}

		//
		// AddNewMemory - method adds an entirely new memory dump to the
		// display.
		//
		public bool AddNewMemory(CcsMemoryServerClass ccsMemoryServer, DspUser user, CcsMemoryRequestDescriptor requestDescriptor)
		{
			// Check to see if the values are null or there is no memory to display.
			if(ccsMemoryServer == null || user == null || requestDescriptor == null)
				return false;

			bool isNew = 
				this.SetMemory(ccsMemoryServer, user, requestDescriptor, 
				MemoryInsertionType.ADDNEW, PerformDifferenceChecking);

			// Set the new start and end Addresses.
			MemoryCell cell = (MemoryCell)m_memoryVals.GetByIndex(0);
			m_startAddr = cell.Address;
			cell = (MemoryCell)m_memoryVals.GetByIndex(m_memoryVals.Count-1);
			m_endAddr = cell.Address;

			return isNew;
		}

		//
		// ReplaceMemory - method replaces the current memory with the memory pointed to
		// by the requestor descriptor.
		//
		public bool ReplaceMemory(CcsMemoryServerClass ccsMemoryServer, DspUser user, CcsMemoryRequestDescriptor requestDescriptor, bool updateColorToChanged)
		{
			// Check to see if the values are null or there is no memory to display.
			if(ccsMemoryServer == null || user == null || requestDescriptor == null)
				return false;

			// Start at the beginning.
			this.SetMemory(ccsMemoryServer, user, requestDescriptor, 
				MemoryInsertionType.REPLACE, updateColorToChanged);

			return true;
		}

		//
		// GetAdjacentBlockAddress - this method obtains the front or end address and the size.
		//
		public long GetAdjacentBlockAddress(MemoryBlockEnd blockSide, ref int size)
		{
			// Make sure we have some values to return.
			if(m_memoryVals.Count == 0)
			{
				size = 0;
				return 0;
			}

			// Setup the default address.
			long addr = 0;

			MemoryCell cell;

			// Look at the requested block side.
			if(blockSide == MemoryBlockEnd.BACK)
			{
				// Get the last address.
				cell = (MemoryCell)m_memoryVals.GetByIndex(m_memoryVals.Count-1);
				addr = cell.Address;

				// Append method.
				// See if we can issue same size request because it would push into the
				// memory boundaries.
				if(MaxAddress - m_endAddr + 1 < size)
				{
					// Adjust the size for the difference in sizes.
					size = (int)(MaxAddress - addr) + 1;
				}
			}
			else if(blockSide == MemoryBlockEnd.FRONT)
			{
				// Get the first address.
				cell = (MemoryCell)m_memoryVals.GetByIndex(0);
				addr = cell.Address;

				// Push to the front method.
				// See if we can issue same size request because it would be negative address.
				if(size > addr)
				{
					// Adjust the size down to value that would be acceptable.
					size = (int)addr;
					addr = 0;
				}
				else
					addr = addr - size;
			}

			// Return the address.
			return addr;
		}

		//
		// SetupTableArray - method that creates a rectangular row by col array and sets the
		// cells not containing memory to blank (null) cells.
		//
		public void SetupTableArray(int cols)
		{
			// Check to see if the value passed in is valid.
			if(cols < 2) return;
			
			double n = ((double)m_memoryVals.Count)/((double)cols-1);
			m_rows = (int)Math.Ceiling(n);
			
			// Check to see if we are going to display symbols.
			if(m_controller.Properties.SymbolDisplay)
				m_rows+=m_memoryLabels.Count;

			// Store cols.
			m_cols = cols;
			
			// Start the table build process.
			int index = 0;
			ArrayList collection = null;
			IEnumerator lenum = null;
			MemWinProperties props = m_controller.Properties;
			m_memArray = new MemoryCell[m_rows, m_cols];

			bool isHandlingForLabels = false;
			for(int row = 0; row<m_rows; row++)
				for(int col = 0; col<m_cols && index<m_memoryVals.Count; col++)
				{
					if(col == 0)
						m_memArray[row, col] = (MemoryCell)m_memoryVals.GetByIndex(index);
					else if(col == 1)
					{
						// If the collection is not null.
						if(collection != null)
						{
							isHandlingForLabels = true;
							m_memArray[row, col] = (MemoryCell)lenum.Current;
							if(lenum.MoveNext() == false)
							{
								collection = null;
								lenum = null;
								BlankRow(row, 2, m_cols);
								break; // Break out of column loop.
							}
						}
						else
						{
							// Retrieve the index memory cell.
							MemoryCell cell = (MemoryCell)m_memoryVals.GetByIndex(index);
							long cellAddr = cell.Address;

							// Check to see if the label exists for this cell.
							// Then check to see if we are not currently handling a multi-label sequence
							// and if symbol dispaly is active.
							if(m_memoryLabels.ContainsKey(cellAddr) && !isHandlingForLabels && props.SymbolDisplay)
							{
								// Prime for the next iteration.
								isHandlingForLabels = true;

								// Set the collection entry.
								collection = m_memoryLabels[cellAddr];
								lenum = collection.GetEnumerator();

								// Force us to the first cell.
								lenum.MoveNext();
								m_memArray[row, col] = (MemoryCell)lenum.Current;

								// If there is more cells itinitate the existence of collection.
								if(lenum.MoveNext() == false)
								{
									collection = null;
									lenum = null;
									BlankRow(row, 2, m_cols);
									break; // Break out of column loop.
								}
							}
							else
							{
								isHandlingForLabels = false;
								// Set the memory cell normally.
								m_memArray[row, col] = (MemoryCell)m_memoryVals.GetByIndex(index);
								++index;
							}
						}
					}
					else
					{
						// If the collection is not null.
						if(collection != null)
						{
							m_memArray[row, col] = m_blankCell;
						}
						else
						{
							// Go forward one cell.
							MemoryCell cell = m_blankCell;
							long cellAddr = 0;
							if(index <m_memoryVals.Count)
							{
								cell = (MemoryCell)m_memoryVals.GetByIndex(index);
								cellAddr = cell.Address;
							}

							// Check to see if the label exists for this cell.
							if(m_memoryLabels.ContainsKey(cellAddr) && props.SymbolDisplay)
							{
								// Set the collection entry.
								collection = m_memoryLabels[cellAddr];
								lenum = collection.GetEnumerator();

								// Force us to the first cell.
								lenum.MoveNext();
								m_memArray[row, col] = m_blankCell;
							}
							else
							{
								// Set the memory cell normally.
								m_memArray[row, col] = cell;
								++index;
							}
						}
					}

				} // No matter what skip to next row.

			for(int row = 0; row<m_rows; row++)
				for(int col = 0; col<m_cols; col++)
					if(m_memArray[row, col] == null)
						m_memArray[row, col] = m_blankCell;
		}

		//
		// FindCell - given the address finds which row and col its used in.
		//
		public void FindCell(long address, ref int row, ref int col)
		{
			for(int i=0;i<m_rows;i++)
				for(int j=0;j<m_cols;j++)
				{
					if(m_memArray[i, j].Address == address)
					{
						row = i; col = j;
						return;
					}
				}
		}

		//
		// UpdateCellColors - called when the colors are changed.
		//
		public void UpdateCellColors()
		{
			Color labelColor = m_controller.Properties.LabelColor;
			foreach (DictionaryEntry de in m_memoryLabels)
			{
				ArrayList al = m_memoryLabels[de.Key];
				foreach (MemoryCell label in al)
					label.TextColor = labelColor;
			}
		}

		//
		// GetCellContainingAddress - given an address finds the cell that contains the address.
		// Look at the hash first and then try iterating the memory array.
		//
		public MemoryCell GetCellContainingAddress(uint address)
		{
			MemoryCell cell = null;

			// Try and find the exact hash first as an optimization.
			cell = (MemoryCell)m_memoryVals[(long)address];
			if(cell == null)
			{
				// Iterate the memory array.
				for(int i=0;i<m_memoryVals.Count; i++)
				{
					MemoryCell tempCell = (MemoryCell)m_memoryVals.GetByIndex(i);
					if(tempCell.Address <= address 
						&& address < tempCell.Address + AddressesPerCell)
						{
						cell = tempCell;
						break;
					}
				}
			}
			// Return the cell.
			return cell;
		}

		//
		// SetAddressValue - given an address sets the string that holds the value at
		// the address.
		//
		public bool SetAddressValue(uint address, string addressVal)
		{
			bool result = false;
			// Iterate the memory array.
			for(int i=0;i<m_memoryVals.Count; i++)
			{
				MemoryCell tempCell = (MemoryCell)m_memoryVals.GetByIndex(i);
				if(tempCell.Address == address)
				{
					result = true;
					((MemoryCell)m_memoryVals.GetByIndex(i)).Value = addressVal;
					break;
				}
			}

			return result;
		}

		//
		// SetMemory - this is performed in every insertion type.
		//
		protected bool SetMemory(CcsMemoryServerClass ccsMemoryServer, DspUser user, CcsMemoryRequestDescriptor requestDescriptor, MemoryInsertionType insertionType, bool updateColorIfChanged)
		{
			bool hadLabels = false;

			// Check to see if this is a new address pointer (new memory chunk).
			bool isNew = 
				m_requestStartAddr != requestDescriptor.StartAdrs
				|| m_requestEndAddr != requestDescriptor.EndAdrs;

			// If it is new store the new pointer values.
			if(isNew)
			{
				m_requestStartAddr = requestDescriptor.StartAdrs;
				m_requestEndAddr = requestDescriptor.EndAdrs;
			}

			// Create a clone of the array in case we need a comparison.
			SortedList mvals = new SortedList();

			// Only create a clone of the array in add new mode.
			if(insertionType == MemoryInsertionType.ADDNEW)
			{
				mvals = (SortedList)m_memoryVals.Clone();
				m_memoryVals.Clear();

				// Remember whether there were labels before.
				hadLabels = m_memoryLabels.Count > 0;

				// Clear out the array for new labels as well.
				m_memoryLabels.Clear();
			}
			else if(insertionType == MemoryInsertionType.REPLACE)
			{
				// Mark all text as not having changed.
				for(int i=0;i < m_memoryVals.Count; i++)
					((MemoryCell)m_memoryVals.GetByIndex(i)).TextColor = SystemColors.WindowText;
			}

			// Address increment in MAU units for the particular requestDescriptor.
			m_addressesPerCell = ccsMemoryServer.GetAddressIncrementInMAUs(requestDescriptor);

			// Min amount of cells.
			int cellCount = (int)requestDescriptor.LengthInMAUs / this.AddressesPerCell;

			// If we are temporarily not updating .. fake it out
			if(cellCount == 0) cellCount = 1;

			// Create the holding structure.
			ArrayList rmiis = new ArrayList();

			// Create as many as there are of these in the list.
			for(int i=0;i<cellCount;i++)
			{
				rmiis.Add(new CcsRichMemoryItemInfoImpl(CcsMemoryServer.CellType.CELLTYPE_DATA));
			}

			// Read the rich memory.
			EnumMemoryServerErrorCodes mserv = default(EnumMemoryServerErrorCodes);
			ccsMemoryServer.ReadRichMemoryItems(
				requestDescriptor.StartAdrs, 
				rmiis, requestDescriptor, 
				true, 
				out mserv);
			
			// Put the results in the data structure.
			for(int i=0; i<rmiis.Count; i++)
			{
				CcsRichMemoryItemInfoImpl rmii = (CcsRichMemoryItemInfoImpl)rmiis[i];

				// Store the value in case there is a change comparison.
				string val = rmii.Value;

				// Check for labels.
				short page = 0;
				if(m_controller != null)
					page = m_controller.Properties.PageNumber;
				string labelString = ccsMemoryServer.SymbolMgr.GetSymbolString(
					rmii.Address,
					page);
				if(labelString != "" && !m_memoryLabels.ContainsKey(rmii.Address))
				{
					MemoryCell labelCell = new MemoryCell(m_controller.Properties);
					labelCell.SetMemoryLabel(rmii.Address, labelString);
					m_memoryLabels.Add(rmii.Address, labelCell);
				}

				// Create the new cell.
				MemoryCell cell = new MemoryCell(m_controller.Properties);

				// Get the memory cell.
				// Create font style.
				FontStyle cellFont = FontStyle.Regular;
				if(rmii.IsBold)
					cellFont = FontStyle.Bold;
				else if(rmii.IsItalic)
					cellFont = FontStyle.Italic;
				cell.SetMemory(rmii.Address, rmii.Value, rmii.BackgroundColor,
								rmii.TextColor, rmii.OutlineColor, cellFont, 
								rmii.OutlineBorderFlags);

				// Set the item depending on the insertion type.
				switch(insertionType)
				{
					case MemoryInsertionType.APPEND:
						// Add the new item.
						m_memoryVals[rmii.Address] = cell;
						break;
					case MemoryInsertionType.ADDNEW:
						// Check to see if the cell is different.
						MemoryCell oldCell = (MemoryCell)mvals[rmii.Address];
						if(oldCell != null && oldCell.Value != val)
						{
							if(updateColorIfChanged)
								cell.TextColor = ccsMemoryServer.ColorOfModifiedText;
						}
						if(!cell.IsEqual(oldCell))
						{
							isNew = true;
						}
						// Add the new item.
						m_memoryVals[rmii.Address] = cell;
						break;
					case MemoryInsertionType.REPLACE:
						// Add the new item.
						if(m_memoryVals[rmii.Address] != null)
						{
							MemoryCell oldMemoryCell = (MemoryCell)m_memoryVals[rmii.Address];
							if(oldMemoryCell.Value != val)
							{
								if(updateColorIfChanged)
									cell.TextColor = ccsMemoryServer.ColorOfModifiedText;
							}
						}
						if(mvals != null && !cell.IsEqual((MemoryCell)mvals[rmii.Address]))
						{
							isNew = true;
						}
						m_memoryVals[rmii.Address] = cell;
						break;
				}
			}

			// Labels were removed or added.
			if(hadLabels && m_memoryLabels.Count <= 0)
				isNew = true;
			else if(!hadLabels && m_memoryLabels.Count > 0)
				isNew = true;

			// Return the result.
			return isNew;
		}

		//
		// BlankRow - helper routine that blanks the specified row.
		//
		private void BlankRow(int row, int startCol, int endCol)
		{
			if(startCol >= m_cols || endCol > m_cols || row >= m_rows) return;
            
			for(int i=startCol; i<endCol; i++)
				m_memArray[row, i] = m_blankCell;
		}

	} // End of MemoryTable class.
}
