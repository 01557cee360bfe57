using System;
using System.Collections;

namespace MMUPageTableViewer.MMUHandlers
{
	/// <summary>
	/// The entry handlers of one page table.
	/// </summary>
	public class MptvListOfPageTableEntryHdlrs : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private MptvPageTableHdlr owner = null;
		private EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;

		public MptvListOfPageTableEntryHdlrs(MptvPageTableHdlr owner)
		{
			this.owner = owner;
		}

		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public void Add(MptvPageTableEntryHdlr hdlr) { list.Add(hdlr); }

		/// <summary>Releases the entries to their factory, with their display handlers still on the core's display list.</summary>
		public void Clear()
		{
			if (list.Count > 0 && owner.MmuHdlr != null && owner.MmuHdlr.ListOfPteDisplayHdlrs != null)
				owner.MmuHdlr.ListOfPteDisplayHdlrs.Remove(list);
			foreach (MptvPageTableEntryHdlr hdlr in list) hdlr.Release();
			list.Clear();
		}

		/// <summary>Forgets the entries (the factory takes them all back itself).</summary>
		public void Flush()
		{
			list.Clear();
		}

		public EnumSortOptions SortBy
		{
			get { return sortBy; }
			set { sortBy = value; }
		}

		public void Sort()
		{
			foreach (MptvPageTableEntryHdlr hdlr in list) hdlr.SortBy = sortBy;
			list.Sort();
		}

		public int NumPtesThatPointToPageTables
		{
			get
			{
				int n = 0;
				foreach (MptvPageTableEntryHdlr hdlr in list) if (hdlr.IsPageTablePointer && hdlr.IsPageTablePointerValid) n++;
				return n;
			}
		}

		/// <summary>The number of entries of the page tables the entries point to.</summary>
		public int NumL2PtesInPointedToPageTables
		{
			get
			{
				ulong n = 0;
				foreach (MptvPageTableEntryHdlr hdlr in list)
				{
					if (hdlr.IsPageTablePointer && hdlr.IsPageTablePointerValid)
						n += ((MptvPageTableHdlr)owner.MmuHdlr.ListOfPageTableHdlrTemplates[hdlr.GetIndexOfPageTableHandler()]).NumEntries;
				}
				return (int)n;
			}
		}
	}
}
