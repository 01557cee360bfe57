/*
 * Holds a list of address regions and keeps the IsLastInList flag correct. Add, Sort and
 * MergeAdjacentRegions each recompute the flag so that only the final entry carries it.
 * MergeAdjacentRegions sorts by start address and folds each region into its predecessor when it
 * begins exactly where the predecessor ends, releasing the absorbed region.
 */
using System;
using System.Collections;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer
{
	/// <summary>
	/// Summary description for MptvAdrsRegionMergeList.
	/// </summary>
	public class MptvAdrsRegionMergeList : IEnumerator, IEnumerable
	{
		ArrayList list = null;

		public MptvAdrsRegionMergeList()
		{
			list = new ArrayList();
		}

		public ArrayList List
		{ 
			get
			{ return list; }
		}

		public MptvAdrsRegion this[int itemIndex]
		{ 
			get
			{
				if (itemIndex >= list.Count || itemIndex < 0)
					throw new IndexOutOfRangeException();	
				return (MptvAdrsRegion)list[itemIndex];
			}
		}
		public int Count 
		{ 
			get 
			{ return list.Count; }
		}

		public void Add(MptvAdrsRegion newRegion)
		{
			list.Add(newRegion);
			this.UpdateLastRegionInListFlag();
		}

		/// <summary>
		/// Ranges are half-open: a region at 0x1000 with length 0x100 holds 0x10FF but not 0x1100.
		/// Returns the first match in list order, or null if none matches.
		/// </summary>
		public MptvAdrsRegion GetAdrsRegionForAdrs(ulong adrs)
		{
			MptvAdrsRegion adrsRegion = null;
			foreach(MptvAdrsRegion reqRegion in list)
			{
				if ((adrs >= reqRegion.StartAdrs) && (adrs < (reqRegion.StartAdrs + reqRegion.LengthInMAUs)))
				{
					adrsRegion = reqRegion;
					break;
				}
			}
			return adrsRegion;
		}

		/// <summary>
		/// The region leaves the list before it is released, so the released object is no longer
		/// reachable through the list.
		/// </summary>
		public void RemoveAndRelease(MptvAdrsRegion region)
		{                    
			list.Remove(region);
			region.Release();
		}

		public void Clear()
		{
			foreach(MptvAdrsRegion reqRegion in list)
			{
				reqRegion.Release();
			}
			list.Clear();
		}
		
		public void Sort()
		{
			list.Sort();
			this.UpdateLastRegionInListFlag();
		}

		public void UpdateLastRegionInListFlag()
		{
			int i = 0;
			foreach (MptvAdrsRegion reqRegion in this)
			{
				if (i < this.Count - 1)
					reqRegion.IsLastInList = false;
				else
					reqRegion.IsLastInList = true;
				i += 1;
			}
		}

		public void MergeAdjacentRegions()
		{
			// sort so regions are in ascending address order
			this.Sort();

			MptvAdrsRegion region1 = null;
			MptvAdrsRegion region2 = null;
			ulong region1EndAdrs = 0;
			bool mergedRegionsStillAdjacent = false;

			// Trace with sorted regions [0x0,0x100), [0x100,0x200) and [0x300,0x400). At i = 0 the
			// second region is absorbed (length becomes 0x200) and removed, so the third moves to
			// index 1. Its start, 0x300, differs from 0x200, so the inner loop stops. Only exact
			// end-equals-start pairs merge; overlapping regions stay separate.
			for (int i = 0; i < this.list.Count; i++)
			{
				region1 = (MptvAdrsRegion)this.list[i];
				mergedRegionsStillAdjacent = true;
				while (mergedRegionsStillAdjacent && (i + 1 < this.list.Count))
				{
					region1EndAdrs = region1.StartAdrs + region1.LengthInMAUs;
					region2 = (MptvAdrsRegion)this.list[i+1];
					if (region2.StartAdrs == region1EndAdrs)
					{	// merge list2 into list1
						region1.LengthInMAUs += region2.LengthInMAUs;
						foreach(MptvPageTableHdlr pageTableHdlr in region2.ListOfPageTablesInThisRegion)
						{
							region1.ListOfPageTablesInThisRegion.Add(pageTableHdlr);
						}
						this.RemoveAndRelease(region2);
					}
					else
					{
						mergedRegionsStillAdjacent = false;
					}
				}
			}
			this.UpdateLastRegionInListFlag();
		}

		#region IEnumerator Members

		/// <summary>
		/// Used only by Reset, MoveNext and Current. A foreach goes through GetEnumerator, which
		/// hands out a separate iterator, so currentIndex does not follow it.
		/// </summary>
		int currentIndex = -1;
		public void Reset()
		{
			currentIndex = -1;
		}

		public object Current
		{
			get {
				object currentObj = null;
				if (this.list.Count > currentIndex)
					currentObj = this.list[currentIndex];
				return currentObj;
			}
		}

		public bool MoveNext()
		{
			bool moveNextOk = false;
			if (currentIndex + 1 < this.list.Count)
			{
				currentIndex++;
				moveNextOk = true;
			}
			return moveNextOk;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			this.Reset();
			return EnumerateRegions();
		}

		/// <summary>
		/// Reads Count on every step, so it sees changes made to the list while iterating.
		/// </summary>
		private System.Collections.IEnumerator EnumerateRegions()
		{
			for (int i = 0; i < this.list.Count; i++)
				yield return this.list[i];
		}

		#endregion

	}
}
