using System.Collections;
using System.Collections.Specialized;

namespace SeltaRia
{
	/// <summary>
	/// The strings a combobox property offers, with the index of the one selected.
	/// </summary>
	public class CcsStringList : StringCollection
	{
		private int m_selectedIndex = 0;

		public CcsStringList(bool editable) {}

		public CcsStringList(bool editable, bool hasFixedItems, IList items)
		{
			if (items != null)
				foreach (object item in items)
					Add(item.ToString());
		}

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set { m_selectedIndex = value; }
		}
	}

	/// <summary>
	/// A list of property specs, as the property bag collects them.
	/// </summary>
	public class CcsPropertySpecCollection : CollectionBase
	{
		public int Add(CcsPropertySpec spec)
		{
			return List.Add(spec);
		}

		public CcsPropertySpec this[int index]
		{
			get { return (CcsPropertySpec)List[index]; }
		}
	}

	/// <summary>
	/// Sorts specs by rank, then by name.
	/// </summary>
	public class CcsPropertySpecComparor : IComparer
	{
		public int Compare(object x, object y)
		{
			CcsPropertySpec a = (CcsPropertySpec)x, b = (CcsPropertySpec)y;
			if (a.Rank != b.Rank)
				return a.Rank.CompareTo(b.Rank);
			return string.Compare(a.Name, b.Name);
		}
	}

	/// <summary>
	/// Sorts categories by the rank, then the name, of their category row.
	/// </summary>
	public class CcsCategoryComparor : IComparer
	{
		private CcsPropertySpecComparor m_specComparor = new CcsPropertySpecComparor();

		public int Compare(object x, object y)
		{
			return m_specComparor.Compare(((CcsCategory)x).CategoryInfo, ((CcsCategory)y).CategoryInfo);
		}
	}
}
