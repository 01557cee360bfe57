using System;
using System.Collections;
using System.Collections.Generic;

namespace MMUPageTableViewer.MMUHandlers
{
	/// <summary>
	/// The display handlers of every page table entry read for one core, in display (sort) order.
	/// </summary>
	public class MptvListOfPteDisplayHdlrs : IEnumerable
	{
		private List<MptvPteDisplayHdlr> list = new List<MptvPteDisplayHdlr>();
		private MptvCoreHdlr owner = null;
		private EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;

		public MptvListOfPteDisplayHdlrs(MptvCoreHdlr owner)
		{
			this.owner = owner;
		}

		public MptvPteDisplayHdlr this[int index] { get { return list[index]; } }
		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public void Add(MptvPteDisplayHdlr hdlr) { list.Add(hdlr); }

		/// <summary>Empties the list, giving the handlers back to their factory.</summary>
		public void Clear()
		{
			foreach (MptvPteDisplayHdlr hdlr in list) hdlr.Release();
			list.Clear();
		}

		/// <summary>Removes and releases the display handlers of the given page table entries.</summary>
		public void Remove(ICollection<MptvPageTableEntryHdlr> pteHdlrs)
		{
			list.RemoveAll(hdlr =>
			{
				if (!pteHdlrs.Contains(hdlr.PageTableEntryHdlr)) return false;
				hdlr.Release();
				return true;
			});
		}

		public EnumSortOptions SortBy
		{
			get { return sortBy; }
			set { sortBy = value; }
		}

		public void Sort()
		{
			foreach (MptvPteDisplayHdlr hdlr in list) hdlr.SortBy = sortBy;
			list.Sort();
		}

		/// <summary>Numbers the displayable entries 0..n-1 in list order (the others get -1).</summary>
		public void AssignGridRowNumbers()
		{
			int row = 0;
			foreach (MptvPteDisplayHdlr hdlr in list) hdlr.GridRowNumber = hdlr.IsDisplayable ? row++ : -1;
		}

		/// <summary>The first displayable entry at or after the grid row (its row in gridRowNumber), or null.</summary>
		public MptvPteDisplayHdlr GetPageTableEntryHdlrForRowNumber(int rowNumber, out int gridRowNumber)
		{
			gridRowNumber = -1;
			if (rowNumber < 0) return null;
			foreach (MptvPteDisplayHdlr hdlr in list)
			{
				if (hdlr.IsDisplayable && hdlr.GridRowNumber >= rowNumber)
				{
					gridRowNumber = hdlr.GridRowNumber;
					return hdlr;
				}
			}
			return null;
		}

		/// <summary>
		/// The entry whose logical range holds adrs, searching all entries or only the displayable ones;
		/// index is its place in the list (-1 when none).
		/// </summary>
		public MptvPteDisplayHdlr GetPteDisplayHdlrForAdrs(ulong adrs, bool isSearchAllEntries, out int index)
		{
			for (index = 0; index < list.Count; index++)
			{
				MptvPteDisplayHdlr hdlr = list[index];
				if ((isSearchAllEntries || hdlr.IsDisplayable) && hdlr.LogicalStartAdrs <= adrs && adrs - hdlr.LogicalStartAdrs < (hdlr.IsSubPageDisplay ? hdlr.LengthOfSubPage : hdlr.PageTableEntryHdlr.NumMausInFrame))
					return hdlr;
			}
			index = -1;
			return null;
		}

		public int NumDisplayablePageTableEntries
		{
			get { return list.FindAll(hdlr => hdlr.IsDisplayable).Count; }
		}

		/// <summary>The number of page tables the entries point to.</summary>
		public int NumPageTables
		{
			get { return list.FindAll(hdlr => hdlr.IsPageTablePointer && hdlr.IsPageTablePointerValid).Count; }
		}

		/// <summary>The number of pointed-to page tables whose entries have been read.</summary>
		public int NumPageTablesReadFromTarget
		{
			get
			{
				List<MptvPageTableHdlr> tables = new List<MptvPageTableHdlr>();
				foreach (MptvPteDisplayHdlr hdlr in list)
					if (!hdlr.IsL1PageTableEntry && hdlr.PageTableHdlr != null && !tables.Contains(hdlr.PageTableHdlr)) tables.Add(hdlr.PageTableHdlr);
				return tables.Count;
			}
		}
	}
}
