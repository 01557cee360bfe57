/*
 * Pairs one symbol with one cache line's inclusive address range and turns that pairing into a
 * text label for display. A caller sets it up through either Config overload, which stores the
 * range, the symbol and a line number, then builds the label and marks the object Configured. The
 * Is...InThisCacheLine checks decide which form the label takes. CompareTo orders handlers by
 * symbol name or by start address according to SortBy. Release clears the symbol and label, marks
 * the object Released and raises OnRelease, so a factory can track the object by Id and status.
 */
using System;
using CacheTagRamViewer.Factories;

namespace CacheTagRamViewer
{
	public class CtrvSymbolDisplayHdlr : IComparable, ICtrvFactoryObject
	{

		#region Member Variables

		private CtrvSymbolInfo symbolInfo = null;
		private EnumSymbolSortOptions sortBy = EnumSymbolSortOptions.SortByAdrs;
		private string strDisplay = "";
		private int cacheLineNumber = 0;
		private long cacheLineStartAdrs = 0;
		private long cacheLineEndAdrs = 0;
		private long id = -1;
		private EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;

		#endregion

		public CtrvSymbolDisplayHdlr( long id )
		{
			this.id = id;
			Status = EnumFactoryObjectStates.Created;
		}

		#region Misc Properties

		public CtrvSymbolInfo SymbolInfo
		{
			get
			{
				return symbolInfo;
			}
			set
			{
				symbolInfo = value;
			}
		}

		public EnumSymbolSortOptions SortBy
		{
			get
			{
				return sortBy;
			}
			set
			{
				sortBy = value;
			}
		}

		public string StrDisplay
		{
			get { return strDisplay; }
		}

		public bool IsEntirelyInThisCacheLine
		{
			get
			{
				bool ret = false;

				// If the start and end adrs are in this cache line, then the entire symbol is in this cache line.
				if( IsStartAdrsInThisCacheLine && IsEndAdrsInThisCacheLine  )
				{
					ret = true;
				}

				return ret;
			}
		}

		public bool IsStartAdrsInThisCacheLine
		{
			get
			{
				bool ret = false;

				// Both bounds are inclusive, so a start equal to cacheLineEndAdrs still counts as
				// inside; with no symbol the answer is false.
				if ( symbolInfo != null && cacheLineStartAdrs <= (long)symbolInfo.StartAdrs && cacheLineEndAdrs >= (long)symbolInfo.StartAdrs )
				{
					ret = true;
				}

				return ret;
			}
		}

		public bool IsEndAdrsInThisCacheLine
		{
			get
			{
				bool ret = false;

				if (symbolInfo != null && cacheLineStartAdrs <= (long)symbolInfo.EndAdrs && cacheLineEndAdrs >= (long)symbolInfo.EndAdrs)
				{
					ret = true;
				}

				return ret;
			}
		}

		public int CacheLineNumber
		{
			get { return cacheLineNumber; }
			set { cacheLineNumber = value; }
		}

		public long CacheLineStartAdrs
		{
			get { return cacheLineStartAdrs; }
			set { cacheLineStartAdrs = value; }
		}

		public long CacheLineEndAdrs
		{
			get { return cacheLineEndAdrs; }
			set { cacheLineEndAdrs = value; }
		}

		#endregion

		#region Methods

		public void Config( long cacheLineStartAdrs, long cacheLineEndAdrs, CtrvSymbolInfo symbolInfo, int lineNumber )
		{
			this.cacheLineStartAdrs = cacheLineStartAdrs;
			this.cacheLineEndAdrs = cacheLineEndAdrs;

			SymbolInfo = symbolInfo;
			cacheLineNumber = lineNumber;

			CreateDisplayString();
			Status = EnumFactoryObjectStates.Configured;
		}

		public void Config(long cacheLineStartAdrs, long cacheLineLength, CtrvSymbolInfo symbolInfo )
		{
			this.cacheLineStartAdrs = cacheLineStartAdrs;
			this.cacheLineEndAdrs = cacheLineStartAdrs + cacheLineLength - 1;

			SymbolInfo = symbolInfo;
			long cacheLineNumberOfSymbolStart = (long)symbolInfo.StartAdrs / cacheLineLength;
			long cacheLineNumberOfCacheLineStart = cacheLineStartAdrs / cacheLineLength;
			cacheLineNumber = (int)(cacheLineNumberOfCacheLineStart - cacheLineNumberOfSymbolStart);

			CreateDisplayString();
			Status = EnumFactoryObjectStates.Configured;
		}

		public void CreateDisplayString()
		{
			strDisplay = "";
			if (symbolInfo != null)
			{
				strDisplay = symbolInfo.Name;
				// A line holding the symbol's start shows the start address. A later line shows
				// its offset in lines from the start, plus the end address once the end falls
				// inside it, e.g. "name (+ 2 Lines, End: 0x15F)".
				if (IsStartAdrsInThisCacheLine)
				{
					strDisplay += " (0x" + symbolInfo.StartAdrs.ToString("X") + ")";
				}
				else
				{
					strDisplay += " (+ " + cacheLineNumber.ToString() + " Line";
					if (cacheLineNumber > 1)
					{
						strDisplay += "s";
					}

					if (IsEndAdrsInThisCacheLine)
					{
						strDisplay += ", End: 0x" + symbolInfo.EndAdrs.ToString("X");
					}

					strDisplay += ")";
				}
			}
		}

		#endregion

		#region IComparable Members
		public int CompareTo(object obj)
		{
			int ret = 0;
			CtrvSymbolDisplayHdlr obj2 = null;

			if(obj is CtrvSymbolDisplayHdlr)
			{
				obj2 = obj as CtrvSymbolDisplayHdlr;

				//If we're sorting by name, order the symbols alphabetically; empty names sort as "z".
				if (sortBy == EnumSymbolSortOptions.SortByName)
				{
					string s1 = "z";
					string s2 = "z";
					if (this.SymbolInfo.Name.Length > 0) { s1 = this.SymbolInfo.Name; }
					if (obj2.SymbolInfo.Name.Length > 0) { s2 = obj2.SymbolInfo.Name; }

					ret = s1.CompareTo(s2);
				}

				// Address order applies in address mode and also breaks ties in name mode. Equal
				// start addresses leave ret as it is, and an argument of another type compares as
				// equal (0).
				if (sortBy == EnumSymbolSortOptions.SortByAdrs || ret == 0)
				{
					if (this.SymbolInfo.StartAdrs < obj2.SymbolInfo.StartAdrs)
					{
						ret = -1;
					}
					if (this.SymbolInfo.StartAdrs > obj2.SymbolInfo.StartAdrs)
					{
						ret = 1;
					}
				}
			}

			return ret;
		}

		#endregion

		#region ICtrvFactoryObject Members

		//The factory gives each object an id so that the object can find itself in collections.
		public long Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		//A property for an object to keep track of its current status.
		public EnumFactoryObjectStates Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		#endregion

		public void Release()
		{
			symbolInfo = null;
			strDisplay = "";
			sortBy = EnumSymbolSortOptions.SortByAdrs;
			// Status is set before the event fires so handlers already see Released; the cache
			// line range, line number and Id are kept.
			Status = EnumFactoryObjectStates.Released;
			OnReleased( System.EventArgs.Empty );
		}

		//Raised when this object is released.
		public event EventHandler OnRelease;
		public void OnReleased(EventArgs e)
		{
			if (OnRelease != null)
			{
				OnRelease(this, e);
			}
		}
	}



}
