/*
 * Holds one core's cache line handlers in the order they were added and answers counts and lookups
 * by scanning the whole list. Every handler added takes the list's current sort option, and
 * changing SortBy passes the new option to all handlers held, so they share one sort key. Clear
 * releases each handler before dropping the references. Range queries leave the address test to
 * the core's symbol manager.
 */
using System;
using System.Collections;
using CcsMemoryServer.MemoryAttributeHandlers;

namespace CacheTagRamViewer
{
	/// <summary>
	/// The cache line handlers read for one core.
	/// </summary>
	public class CtrvListOfCacheLineHdlrs : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private CtrvDspTaskItem dspTaskItem = null;
		private EnumSortOptions sortBy = EnumSortOptions.LineAddress;

		public CtrvListOfCacheLineHdlrs(CtrvDspTaskItem dspTaskItem, CtrvCoreHdlr coreHdlr)
		{
			this.dspTaskItem = dspTaskItem;
		}

		public CtrvCacheLineHdlr this[int index] { get { return (CtrvCacheLineHdlr)list[index]; } }
		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

		public void Add(CtrvCacheLineHdlr hdlr)
		{
			// Setting the option here keeps a handler added after a SortBy change in step with the
			// handlers already in the list.
			hdlr.SortBy = sortBy;
			list.Add(hdlr);
		}

		/// <summary>Empties the list, giving the handlers back to their factory.</summary>
		public void Clear()
		{
			// Each handler is released while the list still holds it, and only then are the
			// references dropped.
			foreach (CtrvCacheLineHdlr hdlr in list) hdlr.Release();
			list.Clear();
		}

		public EnumSortOptions SortBy
		{
			get { return sortBy; }
			set
			{
				sortBy = value;
				foreach (CtrvCacheLineHdlr hdlr in list) hdlr.SortBy = value;
			}
		}

		public int NumDirtyCacheLines
		{
			get
			{
				int n = 0;
				// A line counts only if it is both valid and dirty, so a dirty flag on an invalid
				// line is ignored.
				foreach (CtrvCacheLineHdlr hdlr in list) if (hdlr.IsValid && hdlr.IsDirty) n++;
				return n;
			}
		}

		public int NumDisplayableCacheLines
		{
			get
			{
				int n = 0;
				foreach (CtrvCacheLineHdlr hdlr in list) if (hdlr.IsDisplayable) n++;
				return n;
			}
		}

		public CtrvCacheLineHdlr GetCtrvCacheLineHdlrForAdrs(ulong adrs, CcsMemoryTypeDescriptor memType)
		{
			// The memory type descriptor must be the same reference, the line must be valid and
			// the address must match exactly. The first match is returned, or null if there is
			// none.
			foreach (CtrvCacheLineHdlr hdlr in list) if (hdlr.MemType == memType && hdlr.IsValid && hdlr.Adrs == adrs) return hdlr;
			return null;
		}

		public CtrvCacheLineHdlr GetCtrvCacheLineHdlrForPreviousLineAdrs(ulong previousLineAdrs, CcsMemoryTypeDescriptor memType)
		{
			foreach (CtrvCacheLineHdlr hdlr in list) if (hdlr.MemType == memType && hdlr.PreviousIsValid && hdlr.PreviousLineAdrs == previousLineAdrs) return hdlr;
			return null;
		}

		/// <summary>Adds to listOfHdlrs every cache line (or its previous line) that holds part of startAdrs..endAdrs.</summary>
		public void GetListOfCacheLinesForAdrsRange(ArrayList listOfHdlrs, ulong startAdrs, ulong endAdrs, bool isData, bool isCode, bool usePreviousLineAdrs)
		{
			foreach (CtrvCacheLineHdlr hdlr in list)
			{
				// With usePreviousLineAdrs, the line's previous contents (PreviousIsValid) are
				// tested instead of its current ones. Whether the line overlaps startAdrs..endAdrs
				// is decided by the symbol manager.
				if ((usePreviousLineAdrs ? hdlr.PreviousIsValid : hdlr.IsValid) &&
					dspTaskItem.CacheSymbolMgr.IsSymbolInCacheLine(hdlr, startAdrs, endAdrs, isData, isCode, usePreviousLineAdrs))
				{
					listOfHdlrs.Add(hdlr);
				}
			}
		}
	}
}
