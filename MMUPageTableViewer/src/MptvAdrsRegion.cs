/*
 * Models one span of addresses, measured in MAUs, along with the page table handlers that lie
 * inside it. A region is created empty. Config then seeds it from a single page table handler, and
 * Merge or the merge list folds more handlers in. CompareTo orders regions by start address so a
 * list of them can be sorted. Release resets the region when its owner drops it.
 */
using System;
using System.Collections;

using MMUPageTableViewer.MMUHandlers;
using MMUPageTableViewer.Factories;

namespace MMUPageTableViewer
{
	/// <summary>
	/// Summary description for MptvAdrsRegion.
	/// </summary>
	public class MptvAdrsRegion : IComparable, IMptvFactoryObject
	{
		/// <summary>
		/// The region covers StartAdrs up to but not including StartAdrs + LengthInMAUs.
		/// </summary>
		ulong    startAdrs = 0;
		ulong    lengthInMAUs = 0;
		/// <summary>
		/// Stays -1 until set; nothing in this class reads it.
		/// </summary>
		long     requestId = -1;
		ArrayList	listOfPageTablesInThisRegion = null;
		bool     isLastInList = false;

		public MptvAdrsRegion(long id)
		{
			this.id = id;
			this.listOfPageTablesInThisRegion = new ArrayList();
			this.Status = EnumFactoryObjectStates.Created;
		}

		public ulong StartAdrs 
		{ 
			get 
			{ return startAdrs; }
			set 
			{ startAdrs = value; }
		}
		
		public ulong LengthInMAUs
		{ 
			get 
			{ return lengthInMAUs; } 
			set
			{ lengthInMAUs = value; }
		}

		public long RequestId
		{
			get
			{ return requestId; }
			set
			{ requestId = value; }
		}

		public ArrayList ListOfPageTablesInThisRegion
		{
			get
			{ return listOfPageTablesInThisRegion; }
		}

		public bool IsLastInList
		{
			get
			{ return isLastInList; }
			set
			{ isLastInList = value; }
		}

		/// <summary>
		/// Seeds the region from one page table. For example, 8 MAUs per entry times 512 entries
		/// gives a length of 4096 MAUs, starting at the table address.
		/// </summary>
		public void Config(MptvPageTableHdlr pageTableHdlr)
		{
			startAdrs = pageTableHdlr.TableAdrs;
			lengthInMAUs = pageTableHdlr.NumMausPerEntry * pageTableHdlr.NumEntries;
			this.ListOfPageTablesInThisRegion.Add(pageTableHdlr);
			this.Status = EnumFactoryObjectStates.Configured;
		}

		/// <summary>
		/// Keeps the lower start and sums the lengths, so the result is one contiguous span only if
		/// the two regions touch. The other region is left unchanged and is not released.
		/// </summary>
		public void Merge(MptvAdrsRegion adjacentAdrsRegion)
		{
			if (startAdrs > adjacentAdrsRegion.StartAdrs)
				startAdrs = adjacentAdrsRegion.StartAdrs;
			lengthInMAUs += adjacentAdrsRegion.LengthInMAUs;
			foreach(MptvPageTableHdlr pageTableHdlr in adjacentAdrsRegion.ListOfPageTablesInThisRegion)
			{
				this.ListOfPageTablesInThisRegion.Add(pageTableHdlr);
			}
		}

		// implement IComparable interface so MptvAdrsRegion objects can be sorted
		public int CompareTo(object obj)
		{
			int returnVal = 0;
			if (obj is MptvAdrsRegion)
			{
				MptvAdrsRegion compareToRegion = obj as MptvAdrsRegion;
				returnVal = this.StartAdrs.CompareTo(compareToRegion.StartAdrs);
			}
			else
			{
				throw new ArgumentException("object is not a MptvAdrsRegion");
			}

			return returnVal;
		}

		// implement IMptvFactoryObject interface
		protected long id = -1;
		public long Id
		{
			get
			{ return id; }
			set
			{ id = value; }
		}

		EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;
		public EnumFactoryObjectStates Status
		{
			get
			{ return status; }
			set
			{ status = value; }
		}

		/// <summary>
		/// Clears the handlers and address data but keeps Id and RequestId. It does not raise
		/// OnRelease, which fires only through OnReleased.
		/// </summary>
		public void Release()
		{
			this.listOfPageTablesInThisRegion.Clear();
			this.startAdrs = 0;
			this.lengthInMAUs = 0;
			this.isLastInList = false;
			this.status = EnumFactoryObjectStates.Released;
		}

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
