using System;
using System.Collections;

namespace MMUPageTableViewer.MMUHandlers
{
	/// <summary>
	/// The display handlers of every page table entry read for one core, in display (sort) order.
	/// </summary>
	public class MptvListOfPteDisplayHdlrs : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;

		public MptvListOfPteDisplayHdlrs(MptvCoreHdlr owner)
		{
		}

		public MptvPteDisplayHdlr this[int index] { get { return (MptvPteDisplayHdlr)list[index]; } }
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
		public void Remove(ArrayList pteHdlrs)
		{
			ArrayList kept = new ArrayList();
			foreach (MptvPteDisplayHdlr hdlr in list)
			{
				if (pteHdlrs.Contains(hdlr.PageTableEntryHdlr))
					hdlr.Release();
				else
					kept.Add(hdlr);
			}
			list = kept;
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
				MptvPteDisplayHdlr hdlr = (MptvPteDisplayHdlr)list[index];
				if ((isSearchAllEntries || hdlr.IsDisplayable) && hdlr.LogicalStartAdrs <= adrs && adrs - hdlr.LogicalStartAdrs < (hdlr.IsSubPageDisplay ? hdlr.LengthOfSubPage : hdlr.PageTableEntryHdlr.NumMausInFrame))
					return hdlr;
			}
			index = -1;
			return null;
		}

		public int NumDisplayablePageTableEntries
		{
			get
			{
				int n = 0;
				foreach (MptvPteDisplayHdlr hdlr in list) if (hdlr.IsDisplayable) n++;
				return n;
			}
		}

		/// <summary>The number of page tables the entries point to.</summary>
		public int NumPageTables
		{
			get
			{
				int n = 0;
				foreach (MptvPteDisplayHdlr hdlr in list) if (hdlr.IsPageTablePointer && hdlr.IsPageTablePointerValid) n++;
				return n;
			}
		}

		/// <summary>The number of pointed-to page tables whose entries have been read.</summary>
		public int NumPageTablesReadFromTarget
		{
			get
			{
				ArrayList tables = new ArrayList();
				foreach (MptvPteDisplayHdlr hdlr in list)
					if (!hdlr.IsL1PageTableEntry && hdlr.PageTableHdlr != null && !tables.Contains(hdlr.PageTableHdlr)) tables.Add(hdlr.PageTableHdlr);
				return tables.Count;
			}
		}
	}
}
