/*
 * Interprets one MMU page table entry by running the decoders held by its owning MptvPageTableHdlr
 * over the entry's raw data word. Config links the entry to its owner and records its L1 or L2
 * table address. It then derives the entry's index in the table and finally stores the data, whose
 * setter picks the physical page address and size decoders used by later lookups. Logical
 * addresses come from the index and the owner's span per entry, physical addresses from the chosen
 * decoders, and sub-page values split the frame evenly. Instances are pooled through Release and
 * Reset, and CompareTo orders entries by the key in SortBy, then by a chain of tie-breakers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using MMUPageTableViewer.Factories;
using MMUPageTableViewer.MMUHandlers;

using CcsMemoryServer;
using CcsMemoryServer.TargetAbstractionClasses;

namespace MMUPageTableViewer.MMUHandlers
{
	/// <summary>
	/// Handler that interprets a single page table entry of a page table of the MMU, using the decoders of the page table that owns it.
	/// </summary>	
	public class MptvPageTableEntryHdlr : IMptvFactoryObject, IComparable 
	{
		/// <summary>
		/// Chosen by the PageTableEntryData setter from the owner's list of physical page address
		/// decoders; GetPhysicalPageFrameStartAdrs uses it only for physical page pointers and
		/// returns 0 while it is null.
		/// </summary>
		CcsRegisterDecoder physicalPageAdrsDecoder    = null;
		/// <summary>
		/// Chosen alongside the address decoder, from the owner's size decoder list; while it is
		/// null, NumMausInFrame falls back to the owner's per-entry span.
		/// </summary>
		CcsRegisterDecoder physicalPageSizeDecoder    = null;
		/// <summary>
		/// The table whose decoders give the entry data its meaning; most getters return a fixed
		/// default while it is null, and Reset clears it.
		/// </summary>
		MptvPageTableHdlr pageTableHdlrThatOwnsThisPte = null;
		MptvPteDisplayHdlr pteDisplayHdlr              = null;
		int gridRowNumber          = 0;
		/// <summary>
		/// Raw word read for this entry; the public getter may return a synthesized value instead
		/// when fake data is switched on, so read it through PageTableEntryData.
		/// </summary>
		long pageTableEntryData    = 0;
		/// <summary>
		/// For an L1 entry this is its own address; for an L2 entry Config copies in the parent L1
		/// entry's address, so sorting on this key keeps child entries next to their parent.
		/// </summary>
		ulong pageTableEntryAdrs_L1 = 0;
		/// <summary>
		/// Zero for L1 entries; set to the entry's own address only when it sits in a second-level
		/// table.
		/// </summary>
		ulong pageTableEntryAdrs_L2 = 0;
		/// <summary>
		/// Seen by DomainId only when there is no owning table.
		/// </summary>
		uint domainId              = 0;
		/// <summary>
		/// Slot number within the owning table, derived in Config; it scales the logical start
		/// address and selects the slot of the fake data pattern.
		/// </summary>
		uint indexIntoPageTable    = 0;
		bool isPageTablePointerValid = false;
		MptvPageTableHdlr hdlrForPageTablePointedToByThisPte = null;
		/// <summary>
		/// Each instance carries its own key, and CompareTo reads only the key of the entry it is
		/// called on, so every entry in a list should be given the same value before sorting.
		/// </summary>
		EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;	// default sort



		/// <summary>
		/// A null owner is logged as an error but construction still finishes; the id is kept for
		/// trace messages and Reset leaves it unchanged.
		/// </summary>
		public MptvPageTableEntryHdlr(MptvPageTableHdlr pageTableHdlrThatOwnsThisPte, long id) 
		{
			if (pageTableHdlrThatOwnsThisPte == null)
				CcsMemoryServerMgr.TraceLog
					(true, TraceLevel.Error, false,
					 "Attempting to create an MptvPageTableEntryHdlr with pageTableHdlrThatOwnsThisPte == null.  " + "id = " + id.ToString(),
					 "MptvPageTableEntryHdlr constructor", null, "");
			this.pageTableHdlrThatOwnsThisPte = pageTableHdlrThatOwnsThisPte;
			this.id = id;
		}

		/// <summary>
		/// An entry counts as L1 unless its owner exists and reports that its table address came
		/// from a parent entry, so an entry without an owner is treated as L1.
		/// </summary>
		public bool IsL1PageTableEntry
		{
			get
			{
				bool result = true;
				if (pageTableHdlrThatOwnsThisPte != null &&
					pageTableHdlrThatOwnsThisPte.IsTableAdrsAParentPageTableEntry == true)
				{
					result = false;
				}
				return result;
			}
		}


		//----------------------------------------------------------------------
		/// <summary>
		/// Configures the entry from its owning page table, its data and its address.
		/// </summary>
		//----------------------------------------------------------------------
		public void Config(MptvPageTableHdlr pageTableHdlrThatOwnsThisPte, long pageTableEntryData, ulong pageTableEntryAdrs)
		{
			// The owner must be stored before IsL1PageTableEntry is read below, since that test is
			// made against the new owner.
			this.pageTableHdlrThatOwnsThisPte = pageTableHdlrThatOwnsThisPte;
			if (IsL1PageTableEntry)
			{
				pageTableEntryAdrs_L1 = pageTableEntryAdrs;
				pageTableEntryAdrs_L2 = 0;
			}
			else
			{
				pageTableEntryAdrs_L2 = pageTableEntryAdrs;
				if (PageTableHdlrThatOwnsThisPte != null)
				{
					if (this.pageTableHdlrThatOwnsThisPte.ParentPteHdlr != null)
					{
						// An L2 entry borrows the L1 address of the entry that points to its
						// table: every entry in a table reached from the L1 entry at 0x4008 gets
						// 0x4008 as its L1 address.
						pageTableEntryAdrs_L1 = pageTableHdlrThatOwnsThisPte.ParentPteHdlr.PageTableEntryAdrs_L1;
					}
					else
					{
						// A missing parent is only logged; the L1 address keeps whatever value it
						// held before.
						if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError == true)
						{
							CcsMemoryServerMgr.TraceLog
								(true, TraceLevel.Error, true,
								 "this.IsL1PageTableEntry == false, but pageTableHdlrThatOwnsThisPte.ParentPteHdlr == null" +
								 "[GridRowNumber = " + this.GridRowNumber.ToString() + 
								 ", Logical Address = " + GetLogicalStartAdrs().ToString("X8") + 
								 ", Id = " + Id.ToString() + "]",
								 "MptvPageTableEntryHdlr.Config", null, "");
						}
					}
				}
			}

			if (PageTableHdlrThatOwnsThisPte != null)
			{
				// Offset from the table base divided by the entry width: an entry at 0x1010 in a
				// table at 0x1000 with 4 MAUs per entry gets index 4. The index must be set before
				// the data, because the fake data and the logical start address both depend on it.
				IndexIntoPageTable = (uint) (pageTableEntryAdrs - this.pageTableHdlrThatOwnsThisPte.TableAdrs) / pageTableHdlrThatOwnsThisPte.NumMausPerEntry;
			}

			// Storing the data last runs the setter, which selects the page address and size
			// decoders from the now complete state.
			PageTableEntryData = pageTableEntryData;
			// The missing owner is reported here after the steps above have skipped their
			// owner-dependent work.
			if (PageTableHdlrThatOwnsThisPte == null)
				CcsMemoryServerMgr.TraceLog
					(false, TraceLevel.Error, true,
					 "Attempting to configure MptvPageTableEntryHdlr with PageTableHdlrThatOwnsThisPte == null", 
					 "MptvPageTableEntryHdlr.Config", null, "");
		}	// End of Config()


		public MptvPageTableHdlr PageTableHdlrThatOwnsThisPte
		{
			get
			{
				return this.pageTableHdlrThatOwnsThisPte;
			}
			set
			{
				this.pageTableHdlrThatOwnsThisPte = value;
			}
		}

		public MptvPteDisplayHdlr PteDisplayHdlr 
		{
			get 
			{ 
				return this.pteDisplayHdlr;	
			}
			set
			{
				this.pteDisplayHdlr = value;	
			}
		}


		public int GridRowNumber 
		{
			get 
			{
				// Negative rows are clamped to 0 on both read and write, so the getter never
				// returns a negative row number.
				if (this.gridRowNumber < 0) 
				{
					this.gridRowNumber = 0;
				}
				return this.gridRowNumber;	
			}
			set 
			{
				this.gridRowNumber = value;	
				if (this.gridRowNumber < 0) 
				{
					this.gridRowNumber = 0;
				}
			}
		} // End of GridRowNumber

		/// <summary>
		/// Shared by every instance: when true, the PageTableEntryData getter ignores the stored
		/// word and returns a pattern built from the entry's position, with FakePageTableEntryData
		/// filling one slot of the L1 pattern.
		/// </summary>
		private static bool useFakePageTableEntryData = false;
		public static long FakePageTableEntryData = 0x00500022;
		public static bool UseFakePageTableEntryData
		{
			get
			{
				return useFakePageTableEntryData;
			}
			set
			{
				if (value == true)
				{
					useFakePageTableEntryData = true;
				}
				else
				{
					useFakePageTableEntryData = false;
				}
			}
		}

		public long PageTableEntryData 
		{
			get 
			{
				long result = this.pageTableEntryData;

				// The pattern repeats every four entries, chosen by the low two bits of the index;
				// slot 0 is an empty word for L1 entries, while L2 entries still get the high bits
				// added below.
				if (UseFakePageTableEntryData)
				{
					if (IsL1PageTableEntry)
					{
						// The logical start is shifted right by 20 and scaled by 0x4000: a start
						// of 0x00300000 gives 3 and then 0xC000, which is ORed with the slot's low
						// bits.
						ulong L1Adrs = GetLogicalStartAdrs() >> 20;			// Convert to index into table: 20 bit offset within page (1 meg page)
						ulong pageTablePointerToL2 = L1Adrs * 0x4000;
						switch (indexIntoPageTable & 0x03)
						{
							case 0x00 : result = 0x00000000; break;
							case 0x01 : result = (long) pageTablePointerToL2 | 0x00000081; break;				// Page Table Pointer 
							case 0x02 : result = FakePageTableEntryData; break;							// fake Page size
							case 0x03 : result = (long) pageTablePointerToL2 | 0x00000043; break;					// Page Table Pointer 
						}
					}
					else
					{
						switch (indexIntoPageTable & 0x03)
						{
							case 0x00 : result = 0x00000000; break;
							// L2 patterns use the L2 entry address shifted left by 10 as their
							// high part, so 0x1004 becomes 0x401000 before the low bits are ORed
							// in.
							case 0x01 : result = (((long) pageTableEntryAdrs_L2 << 10) ) | 0x00000081; break;		// Small pages pointer 
							case 0x02 : result = (((long) pageTableEntryAdrs_L2 << 10) ) | 0x00000022; break;		// Large pages
							case 0x03 : result = (((long) pageTableEntryAdrs_L2 << 10) ) | 0x00000043; break;		// Tiny pages
						}

						// The extra high bits depend only on whether the owning table is named
						// exactly "Fine"; any other name, or no owner, takes the second value.
						if (PageTableHdlrThatOwnsThisPte != null && PageTableHdlrThatOwnsThisPte.Name.Equals("Fine"))
						{
							result |= 0x00F00000;
						}
						else
						{
							result |= 0x00C00000;
						}
					}
				}

				return result;
			}
			set 
			{
				// The raw word is stored first, then the decoders are reselected by decoding
				// through the getter, so with fake data on the selection follows the fake word
				// rather than the stored one.
				this.pageTableEntryData = value;	
				if (pageTableHdlrThatOwnsThisPte != null)
				{
					try
					{
						// The owner's index decoder yields a position in its address decoder list;
						// a decoded 1 with three decoders in the list selects the second one.
						int index = (int) pageTableHdlrThatOwnsThisPte.Decoder_GetIndexOfPhysicalPageAdrsDecoder.Decode(PageTableEntryData);
						if (index >= 0 && index < pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageAdrsDecoders.Count)
						{
							physicalPageAdrsDecoder = pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageAdrsDecoders[index] as CcsRegisterDecoder;
						}
						else
						{
							// An out-of-range index is logged as a table definition error, and the
							// first decoder in the list is used, or none when the list is empty.
							CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
								"Incorrect Page table xml file for " + PageTableHdlrThatOwnsThisPte.Name + 
								" table: index = " + index.ToString() + ", PhysicalPageAdrsDecoders.Count = " + 
								pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageAdrsDecoders.Count.ToString(),
								"MptvPageTableEntryHdlr.set_PageTableEntryData", null, "");
							if (pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageAdrsDecoders.Count > 0)
							{
								physicalPageAdrsDecoder = pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageAdrsDecoders[0] as CcsRegisterDecoder;
							}
							else
							{
								physicalPageAdrsDecoder = null;
							}
						}

						// The size decoder is chosen by the same rule from its own list,
						// independently of the address decoder.
						index = (int) pageTableHdlrThatOwnsThisPte.Decoder_GetIndexOfPhysicalPageSizeDecoder.Decode(PageTableEntryData);
						if (index >= 0 && index < pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageSizeDecoders.Count)
						{
							physicalPageSizeDecoder = pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageSizeDecoders[index] as CcsRegisterDecoder;
						}
						else
						{
							CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
								"Incorrect Page table xml file for " + PageTableHdlrThatOwnsThisPte.Name + 
								" table: index = " + index.ToString() + ", PhysicalPageSizeDecoders.Count = " + 
								pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageSizeDecoders.Count.ToString(),
								"MptvPageTableEntryHdlr.set_PageTableEntryData", null, "");
							if (pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageSizeDecoders.Count > 0)
							{
								physicalPageSizeDecoder = pageTableHdlrThatOwnsThisPte.ListOfDecoders_PhysicalPageSizeDecoders[0] as CcsRegisterDecoder;
							}
							else
							{
								physicalPageSizeDecoder = null;
							}
						}
					}
					catch (Exception e)
					{
						// Any exception, such as from a null index decoder, is logged as a
						// warning; a decoder not yet reassigned when it occurs keeps its earlier
						// value.
						CcsMemoryServerMgr.TraceLog(true, TraceLevel.Warning, false, "invalid decoder specified: " + e.Message,
							"MptvPageTableEntryHdlr.set_PageTableEntryData", e, "");
					}
				}
			}
		} // End of PageTableEntryData

		public bool IsDisplayable
		{
			get 
			{
				// Entries that point to another page table are not displayable; every other entry,
				// including faults, is.
				bool result = !this.IsPageTablePointer;
				return result;
			}
		}	// End of IsDisplayable

		public ulong PageTableEntryAdrs_L1
		{
			get { return this.pageTableEntryAdrs_L1; }
		}

		public ulong PageTableEntryAdrs_L2
		{
			get { return this.pageTableEntryAdrs_L2; }
		}

		public uint DomainId 
		{
			get 
			{
				// Three sources in rising priority: the stored field, the owning table's domain
				// id, then the domain decoder run on the entry data; the stored field is returned
				// only when there is no owner.
				uint result = this.domainId;
				if (PageTableHdlrThatOwnsThisPte != null)
				{
					result = PageTableHdlrThatOwnsThisPte.DomainIdForThisPageTable;
					if (PageTableHdlrThatOwnsThisPte.Decoder_GetDomainId != null)
					{
						result = (uint) PageTableHdlrThatOwnsThisPte.Decoder_GetDomainId.Decode(PageTableEntryData);
					}
				}
				return result;	
			}
			set 
			{
				this.domainId = value;
				if (PageTableHdlrThatOwnsThisPte != null && PageTableHdlrThatOwnsThisPte.Decoder_GetDomainId != null)
				{
					PageTableHdlrThatOwnsThisPte.Decoder_GetDomainId.Encode(pageTableEntryData, true);
				}
			}
		}	// End of DomainId


		// Process id's are not encoded into the memory map file.  The process id is based upon a specific MMU
		public ulong ProcessId
		{
			get
			{
				// Returns 0 unless the MMU supports process ids, derives them from logical
				// addresses and has a decoder for them; that decoder is run on this entry's
				// logical start address.
				ulong result = 0;
				if (pageTableHdlrThatOwnsThisPte != null && this.PageTableHdlrThatOwnsThisPte.MmuHdlr != null)
				{
					MptvMmuHdlr mmuHdlr = this.PageTableHdlrThatOwnsThisPte.MmuHdlr;
					if (mmuHdlr.IsProcessIdSupported == true && mmuHdlr.IsProcessIdDecodedFromLogicalAdrs == true)
					{
						long mausInLogicalAdrs = (long) GetLogicalStartAdrs();
						if (mmuHdlr.LogicalAdrsDecoder_ProcessId != null)
						{
							result = (ulong) mmuHdlr.LogicalAdrsDecoder_ProcessId.Decode(mausInLogicalAdrs);
						}
					}
				}
				return result;

			}
		}

		public uint IndexIntoPageTable 
		{
			get 
			{
				return this.indexIntoPageTable;	
			}
			set 
			{
				this.indexIntoPageTable = value;	
			}
		}	// End of IndexIntoPageTable



		public ulong NumMausInFrame
		{
			get 
			{
				ulong result = 0;
				if (PageTableHdlrThatOwnsThisPte != null)
				{
					// Defaults to the span each entry of the owning table covers, or 0 without an
					// owner; a physical page pointer with a size decoder reports the decoded page
					// size instead.
					result = this.PageTableHdlrThatOwnsThisPte.NumMausEachPteRepresents;	// Simple page table pointer, no sub-page concept
				}

				if (IsPhysicalPagePointer == true && this.physicalPageSizeDecoder != null)
				{
					result = (ulong) this.physicalPageSizeDecoder.Decode(this.PageTableEntryData);
				}

				return result;	
			}
		}	// End of NumMausInFrame



		public int NumSubPagesInFrame
		{
			get 
			{
				// Simple Page Table Pointer = 1 sub-page in a frame
				int result = 1;

				if (IsPhysicalPagePointer == true && PageTableHdlrThatOwnsThisPte != null && 
					PageTableHdlrThatOwnsThisPte.Decoder_GetNumSubPages != null)
				{
					// The decoded count is taken as is; a count of 0 or less is tolerated by
					// NumMausInSubPage, which then skips the division.
					result = (int) PageTableHdlrThatOwnsThisPte.Decoder_GetNumSubPages.Decode(PageTableEntryData);
				}

				return result;	
			}
		}	// End of NumSubPagesInFrame


		public ulong NumMausInSubPage
		{
			get 
			{
				// The frame is split evenly: 0x10000 MAUs with 4 sub-pages gives 0x4000 each, and
				// a non-positive count leaves the whole frame size.
				ulong result = this.NumMausInFrame;
				if (NumSubPagesInFrame > 0)
				{
					result /= (ulong) NumSubPagesInFrame;	
				}
				return result;	
			}
		}	// End of NumMausInSubPage


		public bool IsPageFault 
		{
			get 
			{
				// Without an owner an entry is treated as faulting; with one, the owner's fault
				// decoder is required, as it is called without a null check.
				bool result = true;
				if (pageTableHdlrThatOwnsThisPte != null)
				{
					result = this.PageTableHdlrThatOwnsThisPte.Decoder_IsEntryFaultPage.Decode_Bool(PageTableEntryData);
				}
				return result;
			}
		}	// End of IsPageFault

		public bool IsPageTablePointer
		{
			get 
			{
				// Without an owner the entry is not a pointer, which also makes IsDisplayable
				// true.
				bool result = false;
				if (pageTableHdlrThatOwnsThisPte != null)
				{
					result = this.PageTableHdlrThatOwnsThisPte.Decoder_IsEntryPageTablePointer.Decode_Bool(PageTableEntryData);
				}
				return result;
			}
		}	// End of IsPageTablePointer


		// Initial status is false
		public bool IsPageTablePointerValid
		{
			get 
			{
				return this.isPageTablePointerValid;	
			}
			set 
			{
				this.isPageTablePointerValid = value;	
			}
		}	// End of IsPageTablePointerValid


		// Value = where to go next if looking for more data
		public long PageTablePointerValue
		{
			get 
			{
				long result = 0;
				// Decoded only for pointer entries and 0 otherwise, so 0 alone does not tell a
				// non-pointer entry from a pointer to address 0.
				if (pageTableHdlrThatOwnsThisPte != null && IsPageTablePointer == true)
				{
					result = this.PageTableHdlrThatOwnsThisPte.Decoder_GetPageTablePointer.Decode(PageTableEntryData);
				}
				return result;
			}
		}	// End of PageTablePointerValue

		// Handler for the child page table that this entry points to
		public MptvPageTableHdlr HdlrForPageTablePointedToByThisPte
		{
			get 
			{
				return this.hdlrForPageTablePointedToByThisPte;	
			}
			set 
			{
				this.hdlrForPageTablePointedToByThisPte = value;	
			}
		}	// End of HdlrForPageTablePointedToByThisPte

		public bool IsPhysicalPagePointer
		{
			get 
			{
				bool result = false;
				// False when the owner or its physical page decoder is missing; the physical
				// address and size lookups below all depend on this gate.
				if (pageTableHdlrThatOwnsThisPte != null && this.pageTableHdlrThatOwnsThisPte.Decoder_IsEntryPhysicalPagePointer != null)
				{
					result = this.pageTableHdlrThatOwnsThisPte.Decoder_IsEntryPhysicalPagePointer.Decode_Bool(PageTableEntryData);
				}
				return result;
			}
		}	// End of IsPhysicalPagePointer

		public EnumSortOptions SortBy
		{
			get 
			{
				return this.sortBy;	
			}
			set 
			{
				this.sortBy = value;	
			}
		}	// End of SortBy

		// If the status word does not specify a valid page (i.e. not a page table pointer, not a physical page pointer) then this function is not used, except for debugging.
		public ulong GetPhysicalPageFrameStartAdrs()
		{
			// Unmapped entries, and entries without an address decoder, report a physical frame
			// start of 0.
			ulong physicalPageFrameStartAdrs = 0;
			if (this.IsPhysicalPagePointer == true && this.physicalPageAdrsDecoder != null)
			{
				physicalPageFrameStartAdrs = (ulong) this.physicalPageAdrsDecoder.Decode(this.PageTableEntryData);
			}
			return physicalPageFrameStartAdrs;
		}	// End of GetPhysicalPageFrameStartAdrs


		public ulong GetPhysicalPageFrameEndAdrs()
		{
			// Inclusive end: a frame at 0x80000000 of 0x10000 MAUs ends at 0x8000FFFF.
			ulong physicalPageFrameEndAdrs = this.GetPhysicalPageFrameStartAdrs() + (this.NumMausInFrame - 1);
			return physicalPageFrameEndAdrs;
		}	// End of GetPhysicalPageFrameEndAdrs


		public ulong GetPhysicalSubPageStartAdrs(int subPageIndex)
		{
			// The sub-page's offset from the logical frame start is applied to the physical frame
			// start: sub-page 2 of 0x4000 MAUs, with the logical start on the frame start, lands
			// 0x8000 past the physical frame start.
			ulong subPageOffset = (this.GetLogicalSubPageStartAdrs(subPageIndex) - this.GetLogicalPageFrameStartAdrs());
			ulong physicalSubPageStartAdrs = this.GetPhysicalPageFrameStartAdrs() + subPageOffset;
			return physicalSubPageStartAdrs;
		}	// End of GetPhysicalSubPageStartAdrs


		public ulong GetPhysicalSubPageEndAdrs(int subPageIndex)
		{
			// Inclusive end, one sub-page length minus one past the sub-page start.
			ulong physicalSubPageEndAdrs = this.GetPhysicalSubPageStartAdrs(subPageIndex) + this.NumMausInSubPage - 1;
			return physicalSubPageEndAdrs;
		}	// End of GetPhysicalSubPageEndAdrs


		/// <summary>
		/// Cached physical start that the getter uses when nonzero; zero means compute it, and
		/// Reset returns it to zero.
		/// </summary>
		private ulong physicalStartAdrs = 0;
	
		public ulong GetPhysicalStartAdrs()
		{
			ulong result = physicalStartAdrs;	// sub pages with cycles don't always start at the address of the frame

			if (result == 0)
			{
				// Keeps the entry's offset within its frame: logical start 0x12345000 in a frame
				// beginning at 0x12340000 maps to the physical frame start plus 0x5000.
				ulong logicalOffset = this.GetLogicalStartAdrs() - this.GetLogicalPageFrameStartAdrs();
				result = this.GetPhysicalPageFrameStartAdrs() + logicalOffset;
			}

			return result;
		}// End of GetPhysicalStartAdrs


		public ulong GetPhysicalEndAdrs()
		{
			ulong result = 0;

			if (this.PageTableHdlrThatOwnsThisPte != null)
			{
				// With an owner, the end is the start plus the per-entry MAU count; without one,
				// the logical start is returned in its place.
				result = this.GetPhysicalStartAdrs() + this.PageTableHdlrThatOwnsThisPte.NumMausPerEntry;
			}
			else
			{
				result = this.GetLogicalStartAdrs();
			}

			return result;
		}	// End of GetPhysicalEndAdrs


		// Logical Start Adrs defined by Index into Page Table X NumMausInEachPte
		private ulong logicalStartAdrs   = 0;
		public ulong GetLogicalStartAdrs()
		{
			ulong result = logicalStartAdrs;	// sub pages with cycles don't always start at the address of the frame

			// Index times span per entry plus the table's logical base: index 3, span 0x100000 and
			// base 0 give 0x300000. Without an owner the result stays 0.
			if (result == 0 && this.PageTableHdlrThatOwnsThisPte != null)
			{
				result = (this.IndexIntoPageTable * this.PageTableHdlrThatOwnsThisPte.NumMausEachPteRepresents) + this.PageTableHdlrThatOwnsThisPte.LogicalStartAdrs;
			}

			return result;

		}	// End of GetLogicalStartAdrs


		public ulong GetLogicalEndAdrs()
		{
			ulong result = 0;
			if (this.PageTableHdlrThatOwnsThisPte != null)
			{
				// Start plus the per-entry MAU count, or 0 without an owner.
				result = this.GetLogicalStartAdrs() + this.PageTableHdlrThatOwnsThisPte.NumMausPerEntry;
			}
			return result;
		}	// End of GetLogicalEndAdrs


		// Returns the start of the entire memory block that begins the page table entry, by masking out the lower bits of the logical start address.
		public ulong GetLogicalPageFrameStartAdrs()
		{
			// Relies on a power-of-two frame size: 0x10000 gives mask ~0xFFFF, so 0x12345678
			// becomes 0x12340000. A size of 0 wraps to a mask of 0 and yields 0.
			ulong mask = ~(this.NumMausInFrame - 1);	// Invert mask for AND operation to select only the high-order bits for mask operation
			ulong result = this.GetLogicalStartAdrs() & mask;
			return result;
		}	// End of GetLogicalPageFrameStartAdrs

		public ulong GetLogicalPageFrameEndAdrs()
		{
			// Inclusive end, frame start plus frame size minus one.
			ulong result = this.GetLogicalPageFrameStartAdrs() + this.NumMausInFrame - 1;
			return result;
		}	// End of GetLogicalPageFrameEndAdrs

		// Returns logical start address of sub-page within a frame
		public ulong GetLogicalSubPageStartAdrs(int subPageIndex)
		{
			// Sub-pages are laid out from the entry's own logical start, not the frame start:
			// sub-page 1 of 0x4000-MAU sub-pages begins 0x4000 past it.
			ulong result = this.GetLogicalStartAdrs() + ((ulong) subPageIndex * this.NumMausInSubPage);
			return result;
		}	// End of GetLogicalSubPageStartAdrs


		public ulong GetLogicalSubPageEndAdrs(int subPageIndex)
		{
			ulong result = this.GetLogicalSubPageStartAdrs(subPageIndex) + this.NumMausInSubPage - 1;
			return result;
		}	// End of GetLogicalSubPageEndAdrs


		public bool ConvertLogicalAdrsToPhysicalAdrs(ulong logicalAdrs, out ulong physicalAdrs)
		{
			bool result = false;
			physicalAdrs = 0;

			// Only physical page pointers translate; the address keeps its offset from the logical
			// start, so 0x12345010 with logical start 0x12345000 and physical start 0x80005000
			// gives 0x80005010.
			if (this.IsPhysicalPagePointer == true)
			{
				result = true;
				physicalAdrs = logicalAdrs - this.GetLogicalStartAdrs() + this.GetPhysicalStartAdrs();
				// A result past the inclusive frame end still leaves physicalAdrs set but returns
				// false.
				if (physicalAdrs > this.GetPhysicalPageFrameEndAdrs())
				{
					result = false;
				}
			}
			return result;

		}	// End of ConvertLogicalAdrsToPhysicalAdrs


		public int GetIndexOfPageTableHandler()
		{
			int result = 0;
			// Any entry that is not a page table pointer returns 0, the same as a decoded index of
			// 0.
			if (this.IsPageTablePointer == true && this.pageTableHdlrThatOwnsThisPte != null)
			{
				result = (int) this.pageTableHdlrThatOwnsThisPte.Decoder_GetIndexOfPageTableHandler.Decode(PageTableEntryData);
			}
			return result;
		}	// End of GetIndexOfPageTableHandler

			
		// Sub page #, Access Permissions.  PTE can have multiple sub page access permissions.  
		public long GetSubPageAccessPermissionStatus(int subPageIndex)
		{
			long result = 0;

			// Returns 0 unless this is a physical page pointer and the index is below both the
			// decoder count and NumSubPagesInFrame; each sub-page has its own decoder in the
			// owner's list.
			if (this.IsPhysicalPagePointer && this.PageTableHdlrThatOwnsThisPte != null)
			{
				ArrayList listOfDecoders = this.PageTableHdlrThatOwnsThisPte.ListOfDecoders_GetSubPageAccessPermission;
				if (listOfDecoders != null && subPageIndex < listOfDecoders.Count && subPageIndex < this.NumSubPagesInFrame)
				{
					CcsRegisterDecoder decoder = listOfDecoders[subPageIndex] as CcsRegisterDecoder;
					result = decoder.Decode(PageTableEntryData);
				}
			}
			return result;
		}	// End of GetSubPageAccessPermissionStatus

		public string GetAttributes()
		{
			string attributes = "";
			string address = "";
			if (this.IsPhysicalPagePointer && this.PageTableHdlrThatOwnsThisPte != null)
			{
				// The index for getting the list of fields of attribute list may change at any time, so always get it for the entry before obtaining the attribute list
				ArrayList listOfAttributeLists = this.PageTableHdlrThatOwnsThisPte.ListOfAttributeLists;
				if (listOfAttributeLists != null)
				{
					// The attribute list is chosen by an index decoded on every call; an index at
					// or past the list count gives an empty result.
					int indexIntoAttributeLists = (int) this.PageTableHdlrThatOwnsThisPte.Decoder_GetListOfAttributeListsIndex.Decode();
					if (indexIntoAttributeLists < listOfAttributeLists.Count)
					{
						// Get the list of attributes for this particular page table entry
						ArrayList decoders = listOfAttributeLists[indexIntoAttributeLists] as ArrayList;
						if (decoders != null)
						{
							// Iterate through all the attributes for this page table entry
							foreach (CcsRegisterDecoder decoder in decoders)
							{
								// Decoded strings are joined with single spaces, with no space
								// added at the start or before an empty string: "C", "" and "B"
								// give "C B".
								address = decoder.Decode_String(PageTableEntryData);
								if (address.Length > 0 && attributes.Length > 0)
								{
									attributes += " ";
								}
								attributes += address;
							}
						}
					}
				}
			}
			return attributes;
		}	// End of GetAttributes


		public bool AreAllSubPageAccessPermissionsTheSame
		{
			get
			{
				// Sub-pages are compared pairwise, stopping at the first mismatch: statuses 3, 3,
				// 1 fail at the pair (0, 2). One sub-page or fewer counts as uniform.
				bool result = true;

				int numSubPages = NumSubPagesInFrame;
				if (numSubPages > 1)
				{
					long accessPermissionStatus0 = 0;
					long accessPermissionStatus1 = 0;

					for (int i = 0; i < numSubPages; i++)
					{
						accessPermissionStatus0 = GetSubPageAccessPermissionStatus(i);
						for (int j = i+1; j < numSubPages; j++)
						{
							accessPermissionStatus1 = GetSubPageAccessPermissionStatus(j);

							if (accessPermissionStatus0 != accessPermissionStatus1)
							{
								result = false;
								break;
							}
						}
						if (result == false)
						{
							break;
						}
					}
				}
				return result;
			}
		}	// End of AreAllSubPageAccessPermissionsTheSame


		/// <summary>
		/// Identifier given at construction and shown in trace messages.
		/// </summary>
		private long id = 0;
		public long Id 
		{
			get 
			{
				return this.id;	
			}
			set 
			{
				this.id = value;	
			}
		}	// End of Id


		//---------------------------------------
		// Management methods
		//---------------------------------------
		EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;
		/// <summary>
		/// Reset sets this to Released; the class itself assigns no other state besides the initial
		/// Created.
		/// </summary>
		public EnumFactoryObjectStates Status
		{
			get 
			{
				return this.status;	
			}
			set 
			{
				this.status = value;	
			}
		}	// End of Status


		//----------------------------------------------------------------------
		// Method:  Release   - IFacotryObject implementation 
		//----------------------------------------------------------------------
		// This method is called any time you wish to release and return an
		// object back to the free pool.  All state variables will be set 
		// back to their default values.
		//----------------------------------------------------------------------
		public void Release()
		{
			// Reset runs before OnRelease is raised, so listeners see the entry already detached
			// from its table.
			this.Reset();
			this.OnReleased(EventArgs.Empty);
		} // End of Release


		public void Reset() 
		{
			// Clears links and cached addresses only; entry data, index, table addresses, id and
			// sort key stay as they were until the next Config or assignment.
			this.status = EnumFactoryObjectStates.Released;
			logicalStartAdrs     = 0;
			physicalStartAdrs    = 0;
			pageTableHdlrThatOwnsThisPte = null;
			isPageTablePointerValid = false;

			pteDisplayHdlr = null;
			hdlrForPageTablePointedToByThisPte = null;
		} // End of Reset



		public event EventHandler OnRelease;

		/// <summary>
		/// The event is raised with EventArgs.Empty whatever argument is passed in.
		/// </summary>
		public void OnReleased(EventArgs e)
		{
			if (this.OnRelease != null)
			{
				this.OnRelease(this, EventArgs.Empty);
			}
		}  // End of OnReleased


		public int CompareTo(Object obj) 
		{
			int result = 0;
			if (obj is MptvPageTableEntryHdlr)
			{
				MptvPageTableEntryHdlr handlerToCompareWith = obj as MptvPageTableEntryHdlr;
				try
				{
					// Each case compares a primary key and then falls through fixed tie-breakers
					// until one differs, so a result of 0 means every listed key matched.
					switch (this.sortBy)
					{
						case EnumSortOptions.ProcessId :
						{
							result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
							if (result == 0)
							{
								result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
							}
							if (result == 0)
							{
								result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
							}
							break;
						}
						case EnumSortOptions.LogicalAdrs :
						{
							result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
							if (result == 0)
							{
								result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
							}
							if (result == 0)
							{
								result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
							}
							if (result == 0)
							{
								result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
							}
							if (result == 0)
							{
								result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
							}
							break;
						}
						case EnumSortOptions.PhysicalAdrs :
						{
							// A faulting entry is keyed by its logical start when paired with a
							// mapped entry; two faulting entries leave the primary result at 0 and
							// go straight to the tie-breakers.
							if (this.IsPageFault == false && handlerToCompareWith.IsPageFault == false)
							{
								result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
							}
							else if (this.IsPageFault == false && handlerToCompareWith.IsPageFault == true)
							{
								result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
							}
							else if (this.IsPageFault == true && handlerToCompareWith.IsPageFault == false)
							{
								result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
							}

							if (result == 0)
							{
								result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
							}
							if (result == 0)
							{
								result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
							}
							if (result == 0)
							{
								result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
							}
							if (result == 0)
							{
								result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
							}
							break;
						}
						case EnumSortOptions.PageSize :
						{
							result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
							if (result == 0)
							{
								result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
							}
							if (result == 0)
							{
								result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
							}
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
							}
							if (result == 0)
							{
								result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
							}
							break;
						}
						case EnumSortOptions.DomainId :
						{
							result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
							if (result == 0)
							{
								result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
								if (result == 0)
								{
									result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
									if (result == 0)
									{
										result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
										if (result == 0)
										{
											result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
											if (result == 0)
											{
												result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
											}
										}
									}
								}
							}
							break;
						}
						case EnumSortOptions.L1TableAdrs :
						{
							// L1 then L2 addresses group each L2 entry under the L1 entry it
							// descends from, since Config copies the parent's L1 address into it.
							result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L2.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L2);
								if (result == 0)
								{
									result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
								}
								if (result == 0)
								{
									result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
								}
								if (result == 0)
								{
									result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
								}
								if (result == 0)
								{
									result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
								}
								if (result == 0)
								{
									result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
								}
							}
							break;
						}
						case EnumSortOptions.L2TableAdrs :
						{
							result = this.PageTableEntryAdrs_L2.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L2);
							if (result == 0)
							{
								result = this.PageTableEntryAdrs_L1.CompareTo(handlerToCompareWith.PageTableEntryAdrs_L1);
								if (result == 0)
								{
									result = this.ProcessId.CompareTo(handlerToCompareWith.ProcessId);
								}
								if (result == 0)
								{
									result = this.GetLogicalStartAdrs().CompareTo(handlerToCompareWith.GetLogicalStartAdrs());
								}
								if (result == 0)
								{
									result = this.GetPhysicalStartAdrs().CompareTo(handlerToCompareWith.GetPhysicalStartAdrs());
								}
								if (result == 0)
								{
									result = this.DomainId.CompareTo(handlerToCompareWith.DomainId);
								}
								if (result == 0)
								{
									result = this.NumMausInSubPage.CompareTo(handlerToCompareWith.NumMausInSubPage);
								}
							}
							break;
						}
					}
				}
				catch (Exception e)
				{
					// An exception is logged, and the result reached so far is returned instead of
					// being rethrown.
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "Exception while sorting Page Table Entry Handler with Logical Adrs = 0x" + 
						this.GetLogicalStartAdrs().ToString("X8") + ", SortBy = " + this.sortBy.ToString(),
						"MptvPageTableEntryHdlr.CompareTo", e, "");
				}
			}
			else
			{
				// Comparing with any other type, or with null, throws.
				throw new ArgumentException("object is not a MptvPteDisplayHdlr");
			}
			return result;
		} // End of CompareTo

	} // End of class MptvPageTableEntryHdlr
} // End of namespace MMUPageTableViewer.MMUHandlers
