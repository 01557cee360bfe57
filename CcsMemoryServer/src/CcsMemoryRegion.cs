/*
 * Defines the contract for a target memory region, identified by an address range, a memory page
 * and a view, and a factory that creates regions. A caller configures a region with one of the two
 * Config overloads and then calls RequestInfoFromTarget. OnMemoryReadComplete announces
 * completion, and Status holds the region's EnumMemoryRegionStatus flags.
 */
using System;
using CodeComposer;
using CcsEventLog;
using CcsMemoryServer.MemoryAnalyzers;

namespace CcsMemoryServer
{
	public interface ICcsMemoryRegion : IComparable
	{
		void Config(ulong startAddress, short memoryPageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, ulong lengthInMAUs, ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags);
		/// <summary>
		/// This overload takes an end address where the other takes a length in MAUs; both also set
		/// the page, the view and the two enable-flag words.
		/// </summary>
		void Config(ulong startAddress, ulong endAddress, short memoryPageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags);
		void RequestInfoFromTarget();
		ulong StartAdrs
		{
			set;
			get;
		}

		ulong EndAdrs
		{
			set;
			get;
		}

		ulong LengthInMAUs
		{
			set;
			get;
		}

		short MemoryPageNum
		{
			set;
			get;
		}

		CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
		{
			set;
			get;
		}

		ushort MemoryLevelEnableFlags
		{
			set;
			get;
		}

		bool getPreceedingAdrs(ulong minAdrs, out ulong preceedingAdrs);
		bool getFollowingAdrs(ulong maxAdrs, out ulong followingAdrs);
		bool isAdrsInRegion(ulong adrs);

		CcsRequestList OriginalClientRequestList
		{
			get;
		}

		void Release();
		void AbortPendingRequests();
		event EventHandler OnMemoryReadComplete;

		EnumMemoryRegionStatus Status
		{
			set;
			get;
		}
	}

	public interface ICcsMemoryRegionClassFactory
	{
		ICcsMemoryRegion CreateInstance();
		void Release();
	}
}
