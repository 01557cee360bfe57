/*
 * Keeps one core's symbols in an ArrayList whose order comes from each CtrvSymbolInfo's own
 * comparison, which the parameterless ArrayList.Sort uses.
 */
using System;
using System.Collections;

namespace CacheTagRamViewer
{
	/// <summary>
	/// The program symbols of one core, kept sorted by address or by name.
	/// </summary>
	public class CtrvListOfSymbols : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private EnumSymbolSortOptions sortBy = EnumSymbolSortOptions.SortByAdrs;

		public CtrvListOfSymbols(CtrvDspTaskItem dspTaskItem)
		{
		}

		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public void Add(CtrvSymbolInfo symbol) { list.Add(symbol); }
		public void Clear() { list.Clear(); }
		public void Sort() { list.Sort(); }

		public EnumSymbolSortOptions SortBy
		{
			get { return sortBy; }
			set
			{
				sortBy = value;
				// Every symbol gets the new option before the re-sort, so the comparison uses one
				// key for the whole list. Symbols added later are ordered only when Sort is
				// called.
				foreach (CtrvSymbolInfo symbol in list) symbol.SortBy = value;
				list.Sort();
			}
		}
	}
}
