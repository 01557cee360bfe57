using System;
using System.Windows.Forms;

namespace CacheTagRamViewer.VirtualGrid
{
	public class CtrvVirtualGridEventArgs: EventArgs
	{
		#region Events globals
		//vars for the event
		private CtrvVirtualGrid virtualGrid = null;

		// virtual row number in the virtual grid
		private int virtualRowNumber = 0; 

		// actual number of the row in the grid control
		private int realRowNumber = 0; 

		// total rows to display
		private int numRows = 0;
		#endregion Events globals

		#region Event Functions
		/// ****************************************************************************
		/// CtrvVirtualGridEventArgs(grid, virtualRowNumber, realRowNumber, numRows);
		/// 
		/// <summary>
		/// Set the grid, virtual row, real row numbers and number of rows of the object.
		/// </summary>
		/// <param name="CtrvVirtualGrid: grid, int virtualRowNumber, int realRowNumber, int numRows"></param>
		/// <returns>void</returns>
		/// ****************************************************************************
		public CtrvVirtualGridEventArgs(CtrvVirtualGrid grid, int virtualRowNumber, int realRowNumber, int numRows)
		{
			virtualGrid = grid;
			this.virtualRowNumber = virtualRowNumber;
			this.realRowNumber = realRowNumber;
			this.numRows = numRows;
		}
		#endregion Event Functions

		#region Event Properties
		/// ****************************************************************************
		/// VirtualGrid
		/// 
		/// <summary>
		/// Get accessor for the virtual grid object
		/// </summary>
		/// <param name="Get"></param>
		/// <returns>CtrvVirtualGrid</returns>
		/// ****************************************************************************
		public CtrvVirtualGrid VirtualGrid
		{
			get
			{
				return this.virtualGrid;
			}
		}

		/// ****************************************************************************
		/// VirtualRowNumber
		/// 
		/// <summary>
		/// Get/Set accessors for the virtual row number (virtual refers to the fact 
		///     that the grid is displaying more rows than it's RowCount) 
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int VirtualRowNumber
		{
			get
			{
				return this.virtualRowNumber;
			}
			set
			{
				virtualRowNumber = value;
			}
		}

		/// ****************************************************************************
		/// RealRowNumber
		/// 
		/// <summary>
		/// Get/Set accessors for real row number (real refers to the acual grid rows count.)
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int RealRowNumber
		{
			get
			{
				return this.realRowNumber;
			}
			set
			{
				realRowNumber = value;
			}
		}

		/// ****************************************************************************
		/// NumRows
		/// 
		/// <summary>
		/// Get/Set accessors for the number of rows to display
		/// </summary>
		/// <param name="Get"></param>
		/// <param name="Set"></param>
		/// <returns>int</returns>
		/// ****************************************************************************
		public int NumRows
		{
			get
			{
				return this.numRows;
			}
			set
			{
				numRows = value;
			}
		}
		#endregion Event Properties
	}
}
