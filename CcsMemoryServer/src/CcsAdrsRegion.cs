/*
 * Models one contiguous address range on one memory page, inclusive at both ends, and drives its
 * read from the target through a debugger-side COM memory object. Config or ConfigExact sets the
 * range and creates or retargets that memory object. RequestInfoFromTarget then queues one read
 * descriptor and calls DoDspUserMemoryRead, which either places a non-blocking read or performs a
 * blocking one and raises the request-complete event itself. OnCcsMemoryRequestCompleteHandler
 * sets Status from the request's update info and notifies OnMemoryReadComplete subscribers.
 * Regions sort by start address and can absorb a following ready region with its client requests,
 * and Release tears down every queued descriptor, sub-region and subscriber.
 */
using System;
using System.Collections;
using System.Diagnostics;

using CodeComposer;

using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServer.TargetAbstractionClasses;

using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer
{
    /// <summary>
    /// holds the state for a contiguous region (in memory address space) designated by the Ti CCS debugger to be
    /// fulfilled by the C2000 processor (via the CcsMemoryServer).
    /// </summary>
    public class CcsAdrsRegion : ICcsMemoryRegion, ICcsMemoryRequestClient, IComparable
    {
        #region ============================= CcsAdrsRegion Constructors ==================================
        /// <summary>
        /// constructor
        /// </summary>
        public CcsAdrsRegion(CcsTargetHandler targetDevice, CcsRequestDescriptorQueue ccsTargetAccessRequestQueue, CcsMmuHandler mmuHdlr)
        {
            // Keeps the target handler, its device info and the debugger user object; the address
            // queries, trace calls and COM calls in the rest of the class go through these three.
            target = targetDevice;
            targetInfo = target.Info;
            dspUser = targetInfo.GetDspUser();
            // request descriptor shared references
            targetAccessRequestQueue = ccsTargetAccessRequestQueue;
            // The client request list belongs to this region alone; Release empties it and
            // MergeWithNextAdjacentRegion takes over another region's entries into it.
            originalClientRequestList = new CcsRequestList();
            this.mmuHdlr = mmuHdlr;

            // A new region has no range and no memory object yet, so it starts Uninitialized with
            // no outstanding target access until Config runs.
            status = EnumMemoryRegionStatus.Uninitialized;
            targetAccessRequestDescriptor = null;
            listOfDefraggedAdrsRegions = new ArrayList();
        }

        /// <summary>
        /// Drops the sub-region references and, when the memory object made by Config is a COM
        /// object, releases it so the COM reference is given back when the region is collected.
        /// </summary>
        ~CcsAdrsRegion()
        {
            listOfDefraggedAdrsRegions.Clear();
            if (dspMemoryObj != null)
                if (System.Runtime.InteropServices.Marshal.IsComObject(dspMemoryObj)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspMemoryObj);
        }
        #endregion

        #region ============================ ICcsMemoryClient Interface Implementation ===============================
        /// <summary>
        /// Raised last by Release, after all queued requests, sub-regions and read-complete
        /// subscribers are gone.
        /// </summary>
        public event OnReleaseEventHandler OnRelease;
        #endregion

        #region =================================== ICcsMemoryRegion Data Members ====================================
        /// <summary>
        /// Both bounds are inclusive (see isAdrsInRegion); the StartAdrs and EndAdrs setters round
        /// them to read-block boundaries and keep startAdrs no greater than endAdrs.
        /// </summary>
        ulong startAdrs							    = 0;
		ulong endAdrs								= 0;
		short memoryPageNum						    = 0;
        /// <summary>
        /// Given to the memory object as its MemoryAccessLevel; Config and DoDspUserMemoryRead turn
        /// 0 into -1 first, ConfigExact does not.
        /// </summary>
        ushort memoryHierarchyReadEnableFlags       = 0;
        /// <summary>
        /// Handed to the target access request descriptor when the read is queued in
        /// RequestInfoFromTarget.
        /// </summary>
        ushort memoryLevelEnableFlags				= 0;
        /// <summary>
        /// Used only by DoDspUserMemoryRead for views other than Source and LabelArray, to save,
        /// change and restore the MMU state around a blocking read.
        /// </summary>
        CcsMemoryServer.TargetAbstractionClasses.CcsMmuHandler mmuHdlr;
		EnumMemoryViews memoryView					= EnumMemoryViews.Source;
		/// <summary>
		/// Created once by Config or ConfigExact and retargeted on later calls; it receives the
		/// data read from the target and is released in the finalizer.
		/// </summary>
		CodeComposer.DspMemory dspMemoryObj	= null;
		/// <summary>
		/// Opaque value for callers; nothing in this class reads it.
		/// </summary>
		object tagObject							= null;
		/// <summary>
		/// Written through LastError to trace a message; Release clears the field directly, so
		/// clearing it there writes no trace.
		/// </summary>
		string lastError							= "";
		EnumMemoryRegionStatus status				= EnumMemoryRegionStatus.Uninitialized;
		/// <summary>
		/// The one read request outstanding for this region, or null when idle;
		/// RequestInfoFromTarget will not create a second while this is set.
		/// </summary>
		CcsMemoryRequestDescriptor targetAccessRequestDescriptor = null;
		CcsRequestList originalClientRequestList    = null;
        /// <summary>
        /// Sub-regions whose lifetime is tied to this one: Release releases each of them and then
        /// empties the list.
        /// </summary>
        protected ArrayList listOfDefraggedAdrsRegions = null;
        #endregion

        #region ============================= ICcsMemoryRegion Interface Implementation ==================================
        /// <summary>
        /// Raised when a read finishes, fails or is aborted; Release removes every subscriber.
        /// </summary>
        public event EventHandler OnMemoryReadComplete;
        #region ICcsMemoryRegion Data members
		#region ICcsMemoryRegion properties
		#region Nontrivial ICcsMemoryRegion Properies
		/// <summary>
		/// Smallest read block of the target in MAUs, or 1 without a target handler; the rounding
		/// helpers build a bit mask from it, so rounding is only exact when it is a power of two.
		/// </summary>
		public ulong MinimumMemoryRegionBlockSizeInMaus
		{ 
			get
			{
				ulong tmpSize = 1;
				if (target != null)
				{
					tmpSize = target.Info.MinNumMausPerMemoryRead;
				}
				return(tmpSize);
			}
		}
		public short MemoryPageNum
        {
            get
            {
                return memoryPageNum;
            }
            set
            {
                memoryPageNum = value;
            }
        }
        public ushort MemoryHierarchyReadEnableFlags
        {
            get
            {
                return memoryHierarchyReadEnableFlags;
            }
            set
            {
                memoryHierarchyReadEnableFlags = value;
            }
        }
        public ushort MemoryLevelEnableFlags
        {
            get
            {
                return memoryLevelEnableFlags;
            }
            set
            {
                memoryLevelEnableFlags = value;
            }
        }
		public DspMemory DspMemoryObj
		{
			get
			{
				return dspMemoryObj;
			}
		}
        public ArrayList ListOfDefraggedAdrsRegions
        {
            get
            {
                return listOfDefraggedAdrsRegions;
            }
        }

		public object TagObject
		{
			get
			{
				return tagObject;
			}
			set
			{
				tagObject = value;
			}
		}
		public string LastError
		{
			get
			{
				return lastError;			}
			set
			{
				// Every assignment goes to TraceLog at error level, with a flag telling whether
				// the new text is non-empty.
				lastError = value;
				CcsMemoryServerMgr.TraceLog(lastError.Length > 0, TraceLevel.Error, false, lastError, "CcsAdrsRegion.LastError", null, target.Info.StrTargetProcessorId);
			}
		}
		public EnumMemoryRegionStatus Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}
		public CcsMemoryRequestDescriptor TargetAccessRequestDescriptor
		{
			get
			{
				return targetAccessRequestDescriptor;
			}
			set
			{
				targetAccessRequestDescriptor = value;
			}
		}
		#endregion // Nontrivial ICcsMemoryRegion Properies
		#endregion // ICcsMemoryRegion properties
		#endregion // ICcsMemoryRegion Data members

		#region ICcsMemoryRegion Methods
		/// <summary>
		/// Returns the region to Uninitialized and drops everything attached to it: the outstanding
		/// target access, each original client request, every sub-region (released recursively) and
		/// every read-complete subscriber, so a late completion notifies nobody. OnRelease is
		/// raised last, when the region is already empty.
		/// </summary>
		public void Release()
		{
			// Delete any pending/active target accesses
			if (TargetAccessRequestDescriptor != null)
			{
				TargetAccessRequestDescriptor.ReleaseAndDequeue();
				targetAccessRequestDescriptor = null;
			}
            foreach (CcsMemoryRequestDescriptor clientRequest in OriginalClientRequestList)
            {
                clientRequest.ReleaseAndDequeue();
            }
            OriginalClientRequestList.Clear();
			lastError = "";
			status = EnumMemoryRegionStatus.Uninitialized;
            if (listOfDefraggedAdrsRegions.Count > 0)
            {
                foreach (CcsAdrsRegion defragmentedRegion in listOfDefraggedAdrsRegions)
                {
                    defragmentedRegion.Release();
                }
                listOfDefraggedAdrsRegions.Clear();
            }
			OnMemoryReadComplete = null;
			OnReleased(EventArgs.Empty);
		}
		/// <summary>
		/// Extends this region to end where nextAdjacentRegion ends and takes over its data and
		/// client requests, returning true; it returns false and changes nothing unless both
		/// regions are ReadyForUse and the other ends beyond this one. Only end addresses are
		/// compared; adjacency itself is not checked here. Example: ready regions 0x100-0x10F and
		/// 0x110-0x11F merge into 0x100-0x11F.
		/// </summary>
		public bool MergeWithNextAdjacentRegion(CcsAdrsRegion nextAdjacentRegion)
		{
			bool retVal = false;
			if(this.endAdrs < nextAdjacentRegion.EndAdrs && status == EnumMemoryRegionStatus.ReadyForUse && nextAdjacentRegion.Status == EnumMemoryRegionStatus.ReadyForUse)
			{
				// Assigned to the field, bypassing the EndAdrs setter, so the other region's end
				// is taken as is without rounding.
				endAdrs = nextAdjacentRegion.EndAdrs;
				if (dspMemoryObj != null)
				{
					// The buffer is grown to the merged length first so the other region's data
					// has room when it is copied into the overlapping part.
					dspMemoryObj.Length = (int)this.LengthInMAUs;
					dspMemoryObj.CopyOverlappingMemory(nextAdjacentRegion.DspMemoryObj);
				}
				foreach(CcsRequestDescriptorBaseClass clientRequest in nextAdjacentRegion.OriginalClientRequestList)
				{
                    // Any client request still attached to the other region is reported as an
                    // error when error tracing is on, but is still moved into this region's list.
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "CcsAdrsRegion.MergeWithNextAdjacentRegion - attempting to merge with a region that has "
                            + nextAdjacentRegion.OriginalClientRequestList.Count
                            + " outstanding client requests: this=" + this.ToString()
                            + ",nextAdjacentRegion=" + nextAdjacentRegion.ToString(), "CcsMapClass.MergeWithNextAdjacentRegion", null, target.Info.StrTargetProcessorId);    
                    }
					this.originalClientRequestList.Add(clientRequest);
				}
				// Emptied so that releasing the absorbed region later does not release the
				// requests that now belong to this region.
				nextAdjacentRegion.OriginalClientRequestList.Clear();
				retVal = true;
			}
			return retVal;			
		}
		/// <summary>
		/// Acts only while a read is outstanding: marks the region AbortPending and notifies
		/// subscribers at once; the descriptor itself stays in place and is not dequeued here.
		/// </summary>
		public void AbortPendingRequests()
		{
			// Delete any pending/active target accesses
			if (TargetAccessRequestDescriptor != null)
			{
				Status = EnumMemoryRegionStatus.AbortPending;
                // This trace runs only when info tracing is on and someone is subscribed.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && OnMemoryReadComplete != null)
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CcsAdrsRegion.AbortPendingRequests - targetAccessRequestDescriptor = " + TargetAccessRequestDescriptor.ToString(), ToString(), null, target.Info.StrTargetProcessorId );
				OnMemoryReadCompleted(EventArgs.Empty);
			}
		}
		#endregion
		#endregion // ICcsMemoryRegion Interface Implementation

		#region ==================================== CcsAdrsRegion Class Implementation ==========================================
		#region CcsAdrsRegion Class Virtual Methods
		/// <summary>
		/// Starts the read of this region into dspMemoryObj. Source and LabelArray views use a
		/// non-blocking request; every other view reads blocking, sets Status from the result and
		/// raises the request-complete event before returning.
		/// </summary>
		protected virtual void DoDspUserMemoryRead(DspMemory dspMemoryObj)
		{
			bool readAvoidingCache=false;
            int accessLevel = MemoryHierarchyReadEnableFlags;
            // A flags value of 0 reaches the memory object as -1; any other value is passed
            // unchanged.
            if (accessLevel == 0)
            {
                accessLevel = -1;              
            }
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "MemoryHierarchyReadEnableFlags = " + "0x" + accessLevel.ToString("X")
                    + ", MemoryView = " + MemoryView.ToString()
                    + ", mapOn = " + dspUser.MapOn.ToString()
                    + ", IsRegionReadable = " + IsRegionReadable().ToString(),
                    "CcsAdrsRegion.DoDspUserMemoryRead", null, target.Info.StrTargetProcessorId);
            }
			dspMemoryObj.MemoryAccessLevel = accessLevel;
			if(MemoryView == EnumMemoryViews.Source || MemoryView == EnumMemoryViews.LabelArray)
			{
				// With the memory map off every address counts as readable; with it on,
				// IsRegionReadable asks the debugger about the whole range.
				if(dspUser.MapOn == false || IsRegionReadable() == true)
				{
					// Returns once the request is placed; Status stays MemoryRequestPending as set
					// by RequestInfoFromTarget.
					dspUser.RequestMemoryRead(dspMemoryObj, readAvoidingCache);
				}
				else
				{	// the memory map is on and the region is not readable - the access is rejected due to memory not being resident
					// so generate a request complete event indicating failure.
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "The memory map is on and the region is not readable. Invoking OnRequestCompleteEvent." + ToString(),
                            "CcsAdrsRegion.DoDspUserMemoryRead", null, target.Info.StrTargetProcessorId);
                    }
					Status = EnumMemoryRegionStatus.MemoryRequestFailed;
					target.EventHandler.DspUserEvent1.InvokeOnRequestCompleteEvent(MemoryPageNum, (long) StartAdrs, (int) LengthInMAUs);
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    { 
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "After OnRequestCompleteEvent invoked:" + this.targetAccessRequestQueue.RequestDescriptorFactory.Status,
                            "CcsAdrsRegion.DoDspUserMemoryRead", null, target.Info.StrTargetProcessorId);
                    }
				}
			}
			else
            {
                bool mmuEnableContext;
                #region Call Disable Map
                bool wasMapOn = false;
                // For the Physical view the memory map is switched off for the read, and wasMapOn
                // records this so it is switched back on afterwards. Because IsRegionReadable
                // returns true whenever the map is off, a Physical read with the map on always
                // passes the readability check below.
                if (MemoryView == EnumMemoryViews.Physical && dspUser.MapOn)
                {
                    wasMapOn = true;
                    dspUser.EnableMemoryMap(false);
                }
                #endregion

                if (IsRegionReadable())
                {
                    // If the MMU enable context comes back false no read is made and the region
                    // fails.
                    mmuEnableContext = mmuHdlr.GetMmuEnableContext(); 
                    if (mmuEnableContext)
                    {
                        switch (MemoryView)
                        {
                            // Only the Virtual view disables the MMU; other views read with the
                            // MMU state unchanged, but the context is still restored afterwards.
                            case EnumMemoryViews.Virtual:
                                {
                                    mmuHdlr.DisableMmu(false);
                                }
                                break;
                        }

                        // A second descriptor is queued for the blocking read and configured with
                        // this region and its outstanding descriptor, tying the two together.
                        CcsMemoryRequestDescriptor mmuReadRequestDescriptor = targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;
                        targetAccessRequestQueue.AddRequest(mmuReadRequestDescriptor, true);
                        mmuReadRequestDescriptor.Config(this, null, targetAccessRequestDescriptor);

                        // Blocks until the data is in dspMemoryObj.
                        dspUser.BlockingMemoryRead(dspMemoryObj, false);

                        // Restored before the result is inspected, so the MMU goes back to its
                        // saved state whether the read succeeded or not.
                        mmuHdlr.RestoreMmuEnableContext();

                        // Only the error code at index 0 is checked; any value other than
                        // MemAccessOK fails the region.
                        EnumGtiMemResult result = (EnumGtiMemResult)dspMemoryObj.get_errorCode(0);
                        switch (result)
                        {
                            case EnumGtiMemResult.MemAccessOK:
                                {
                                    Status = EnumMemoryRegionStatus.ReadyForUse;
                                }
                                break;

                            default:
                                {
                                    Status = EnumMemoryRegionStatus.MemoryRequestFailed;
                                }
                                break;
                        }
                    }
                    else
                    {
                        Status = EnumMemoryRegionStatus.MemoryRequestFailed;
                    }
                }
                else
                {
                    Status = EnumMemoryRegionStatus.MemoryRequestFailed;
                }

                // The map is re-enabled on every outcome of the checks above, not only after a
                // successful read.
                if (wasMapOn)
                {
                    dspUser.EnableMemoryMap(true);
                }

				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose)
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Invoking OnRequestCompleteEvent:" + targetAccessRequestQueue.RequestDescriptorFactory.Status,
						"CcsAdrsRegion.DoDspUserMemoryRead", null, target.Info.StrTargetProcessorId);
				}
				// Unlike the Source path, this path raises the request-complete event in every
				// case, success or failure, once the blocking work is done.
				target.EventHandler.DspUserEvent1.InvokeOnRequestCompleteEvent(MemoryPageNum, (long) StartAdrs, (int) LengthInMAUs);
			}
		}
        /// <summary>
        /// True when there is no debugger user object or its memory map is off; otherwise the
        /// debugger decides whether the range from StartAdrs for LengthInMAUs on this page is
        /// readable.
        /// </summary>
        public virtual bool IsRegionReadable()
        {
            bool retVal = true;
            if (dspUser != null)
            {
                if (dspUser.MapOn)
                {
                    DspValue startAdrsDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageSpecificAddress, (int)StartAdrs);

                    // map was returning location 0 for adrs 0x1e0001000
                    if (startAdrsDspValue.SizeOf() == 0)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(startAdrsDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(startAdrsDspValue);    // cleanup old marshalling
                        startAdrsDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageIndependentAddress, (int)StartAdrs);
                    }

                    DspValue lengthDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueSizeUnspecifiedUnsigned, (int)LengthInMAUs);
                    retVal = dspUser.get_MemoryReadable(MemoryPageNum, startAdrsDspValue, lengthDspValue);
                    // The temporary address and length values are COM objects and are released
                    // once the query returns, whichever address form the fallback above produced.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(startAdrsDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(startAdrsDspValue);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(lengthDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(lengthDspValue);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Same checks as IsRegionReadable, asking about write access instead; ToString calls both.
        /// </summary>
        public virtual bool IsRegionWritable()
        {
            bool retVal = true;
            if (dspUser != null)
            {
                if (dspUser.MapOn)
                {

                    DspValue startAdrsDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageSpecificAddress, (int)StartAdrs);

                    // map was returning location 0 for adrs 0x1e0001000
                    if (startAdrsDspValue.SizeOf() == 0)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(startAdrsDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(startAdrsDspValue);    // cleanup old marshalling
                        startAdrsDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageIndependentAddress, (int)StartAdrs);
                    }

                    DspValue lengthDspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueSizeUnspecifiedUnsigned, (int)LengthInMAUs);
                    retVal = dspUser.get_MemoryWritable(MemoryPageNum, startAdrsDspValue, lengthDspValue);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(startAdrsDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(startAdrsDspValue);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(lengthDspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(lengthDspValue);
                }
            }
            return retVal;
        }
		#endregion // CcsAdrsRegion Class Virtual Methods

		#region CcsAdrsRegion Class Methods

		#region CcsAdrsRegion Public Methods
		/// <summary>
		/// Rounds down to the start of the read block holding adrs by clearing its low bits.
		/// Example: with block size 8, 0x1005 becomes 0x1000.
		/// </summary>
		public ulong GetStartAddressOfLineContainingAdrs(ulong adrs)
		{
			ulong tmpMask = ~(MinimumMemoryRegionBlockSizeInMaus-1);
			ulong retVal = adrs & tmpMask;
			return retVal;
		}
		/// <summary>
		/// Rounds up to the last address of the read block holding adrs. Example: with block size
		/// 8, 0x1005 becomes 0x1007; with block size 1 the address comes back unchanged.
		/// </summary>
		public ulong GetEndAddressOfLineContainingAdrs(ulong adrs)
		{
			ulong tmpMask = ~(MinimumMemoryRegionBlockSizeInMaus-1);
			ulong retVal = (adrs & tmpMask) + (MinimumMemoryRegionBlockSizeInMaus - 1);
			return retVal;
		}

		#endregion // CcsAdrsRegion Public Methods

		#region CcsAdrsRegion Class Properties
		#region NonTrivial CcsAdrsRegion Class Properties
		public ulong StartAdrs
		{
			get
			{
				return startAdrs;
			}
			set
			{
				// round the assigned startAdrs to the address of the beginning of a cache line boundary
				startAdrs = GetStartAddressOfLineContainingAdrs(value);
				// A start past the current end drags the end up to it, giving a one-address region
				// until EndAdrs is set.
				if (endAdrs < startAdrs)
				{
					endAdrs = startAdrs;
				}
			}
		}
		public ulong EndAdrs
		{
			get
			{
				return endAdrs;
			}
			set
			{
				// round the assigned endAdrs to the address of the ending of a cache line boundary
				endAdrs = GetEndAddressOfLineContainingAdrs(value); 
				// Likewise an end below the current start drags the start down to it.
				if (startAdrs > endAdrs)
				{
					startAdrs = endAdrs;
				}
			}
		}
        /// <summary>
        /// Computed by the device info from the two inclusive bounds on this page; the setter moves
        /// only endAdrs and does not round it to a block boundary.
        /// </summary>
        public ulong LengthInMAUs
        {
            get
            {
                return targetInfo.GetNumMausInAddressRange(startAdrs, endAdrs, memoryPageNum);
            }
            set
            {
                endAdrs = targetInfo.GetEndAdrsInRange(startAdrs, value, memoryPageNum);
            }
        }

		public EnumMemoryViews MemoryView
		{
			get
			{
				return memoryView;
			}
			set
			{
				memoryView = value;
			}
		}
        /// <summary>
        /// Returns the live list, so whatever callers add here is what Release will release and
        /// what a merge moves.
        /// </summary>
        public CcsRequestList OriginalClientRequestList
        {
            get
            {
                return originalClientRequestList;
            }
        }
		#endregion // NonTrivial CcsAdrsRegion Class Properties
        #endregion CcsAdrsRegion Class Properties

		#region CcsAdrsRegion Protected Methods and member variables
		// Released events
		public delegate void OnReleaseEventHandler(object sender, EventArgs e);
		CcsTargetHandler target = null;
        DspUser dspUser = null;
        CcsRequestDescriptorQueue targetAccessRequestQueue = null;
        CcsTargetDeviceInfo targetInfo = null;

		/// <summary>
		/// Called at the end of Release; an override that does not call this base method keeps
		/// OnRelease from being raised.
		/// </summary>
		protected virtual void OnReleased(EventArgs e)
		{
			if (OnRelease != null)
			{
				OnRelease(this, e);
			}
		}

		/// <summary>
		/// Converts an inclusive start/end pair to a MAU count and hands over to the count-based
		/// overload, which rounds the range out to whole read blocks.
		/// </summary>
		public void Config(ulong startAddress, ulong endAddress, short memoryPageNumber, EnumMemoryViews memoryView, ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags)
		{
			// This is used for configuring from the auto-update structure
			this.memoryView = memoryView;
			ulong numMAUs = targetInfo.GetNumMausInAddressRange(startAddress, endAddress, memoryPageNumber);
			Config(startAddress, memoryPageNumber, memoryView, numMAUs, memoryHierarchyReadEnableFlags, memoryLevelEnableFlags);
		}
		/// <summary>
		/// Sets range, page, view and flags, then creates or retargets the COM memory object to
		/// match. Status becomes Configured only when a debugger user object exists; otherwise no
		/// memory object is made and Status is left as it was.
		/// </summary>
		public void Config(ulong startAddress, short memoryPageNumber, EnumMemoryViews memoryView, ulong numMAUs, ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags)
		{
            // Both bounds go through the rounding setters: the start is rounded down and the end,
            // computed from the unrounded startAddress and numMAUs, is rounded up. Example with
            // block size 4: startAddress 0x1002 and an end of 0x1004 from the device info give the
            // region 0x1000-0x1007.
            StartAdrs = startAddress;
            EndAdrs = targetInfo.GetEndAdrsInRange(startAddress, numMAUs, memoryPageNumber);

			// Set before LengthInMAUs is read below, since that length is computed for the current
			// page.
			memoryPageNum = memoryPageNumber;
			this.memoryView = memoryView;
			this.memoryHierarchyReadEnableFlags = memoryHierarchyReadEnableFlags;
			this.memoryLevelEnableFlags = memoryLevelEnableFlags;
			// Any earlier outstanding descriptor is forgotten here without being released or
			// dequeued.
			targetAccessRequestDescriptor = null;
			if (dspUser != null)
			{
                DspValue dspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageSpecificAddress, (int)StartAdrs);

                // map was returning location 0 for adrs 0x1e0001000
                if (dspValue.SizeOf() == 0)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspValue);    // cleanup old marshalling
                    dspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageIndependentAddress, (int)StartAdrs);
                }

				// An existing memory object is reused: its start is moved, and its length and page
				// are written only when they differ.
				if (dspMemoryObj != null)
				{
                    dspMemoryObj.ChangeStartAddress(dspValue);
					if (dspMemoryObj.Length != (int)LengthInMAUs)
					{
						dspMemoryObj.Length = (int)LengthInMAUs;
					}
					if (dspMemoryObj.PageNumber != memoryPageNum)
					{
						dspMemoryObj.PageNumber = memoryPageNum;
					}
				}
				else
				{
                    dspMemoryObj = dspUser.CreateDspMemory(dspValue, (int)LengthInMAUs, memoryPageNumber);
				}
                int accessLevel = MemoryHierarchyReadEnableFlags;
                if (accessLevel == 0)
                {
                    accessLevel = -1;
                }
                // As in DoDspUserMemoryRead, a flags value of 0 is stored as -1.
                dspMemoryObj.MemoryAccessLevel = accessLevel;
                // With warnings traced, the start is read back from the memory object and compared
                // with StartAdrs as a 32-bit int; a mismatch is only logged.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                {
                    dspMemoryObj.GetStartAddress(dspValue);
                    int checkValue = dspValue.ToLong();
                    if (checkValue != (int)StartAdrs)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, "Setting dspAdrs to 0x" + ((int)StartAdrs).ToString("X8") + ", check value = 0x" + checkValue.ToString("X8"),
                            "CcsAdrsRegion.Config", null, targetInfo.StrTargetProcessorId);
                    }
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspValue);    // cleanup marshalled value
				Status = EnumMemoryRegionStatus.Configured;
			}
		}
		/// <summary>
		/// Same as the count-based Config but without rounding: bounds are stored exactly as given
		/// and computed, and the read-enable flags reach the memory object unchanged, 0 included.
		/// Example with block size 4: startAddress 0x1002 stays 0x1002.
		/// </summary>
		public void ConfigExact(ulong startAddress, short memoryPageNumber, EnumMemoryViews memoryView, ulong numMAUs, ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags)
		{
			startAdrs = startAddress;
			endAdrs = targetInfo.GetEndAdrsInRange(startAddress, numMAUs, memoryPageNumber);
			memoryPageNum = memoryPageNumber;
			this.memoryView = memoryView;
			this.memoryHierarchyReadEnableFlags = memoryHierarchyReadEnableFlags;
			this.memoryLevelEnableFlags = memoryLevelEnableFlags;
			targetAccessRequestDescriptor = null;
			if (dspUser != null)
			{
                DspValue dspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageSpecificAddress, (int)startAdrs);

                // map was returning location 0 for adrs 0x1e0001000
                if (dspValue.SizeOf() == 0)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspValue);    // cleanup old marshalling
                    dspValue = dspUser.CreateDspValue(enumDspValueType.enumDspValueCpuPageIndependentAddress, (int)startAdrs);
                }

				if (dspMemoryObj != null)
				{
                    dspMemoryObj.ChangeStartAddress(dspValue);
					if (dspMemoryObj.Length != (int)LengthInMAUs)
					{
						dspMemoryObj.Length = (int)LengthInMAUs;
					}
					if (dspMemoryObj.PageNumber != memoryPageNum)
					{
						dspMemoryObj.PageNumber = memoryPageNum;
					}
				}
				else
				{
                    dspMemoryObj = dspUser.CreateDspMemory(dspValue, (int)LengthInMAUs, memoryPageNumber);
				}
				dspMemoryObj.MemoryAccessLevel = MemoryHierarchyReadEnableFlags;
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                {
                    dspMemoryObj.GetStartAddress(dspValue);
                    int checkValue = dspValue.ToLong();
                    if (checkValue != (int)StartAdrs)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, "Setting dspAdrs to 0x" + ((int)StartAdrs).ToString("X8") + ", check value = 0x" + checkValue.ToString("X8"),
                            "CcsAdrsRegion.Config", null, targetInfo.StrTargetProcessorId);
                    }
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dspValue);    // cleanup marshalled value
				Status = EnumMemoryRegionStatus.Configured;
			}
		}
		#region Initiate Target Access Commands
		/// <summary>
		/// Reads the whole region: creates one descriptor, queues it, configures it as a Read of
		/// StartAdrs for LengthInMAUs with this region as owner and completion client, attaches
		/// dspMemoryObj and calls DoDspUserMemoryRead. dspMemoryObj is whatever Config last set. A
		/// call while a descriptor is outstanding only logs an error and starts nothing.
		/// </summary>
		public void RequestInfoFromTarget()
		{
			// These two checks only trace; they do not stop the method.
			if (targetAccessRequestQueue.RequestDescriptorFactory == null)
			{
				CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
					"CcsAdrsRegion configuration error: RequestDescriptorFactory == null",
					"CcsAdrsRegion.RequestInfoFromTarget", null, targetInfo.StrTargetProcessorId);
			}
			if (TargetAccessRequestDescriptor != null)
			{
				CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
					"TargetAccessRequestDescriptor is not null : " + TargetAccessRequestDescriptor.ToString(),
					"CcsAdrsRegion.RequestInfoFromTarget", null, targetInfo.StrTargetProcessorId);
			}
			if (targetAccessRequestQueue != null)
			{
				if (TargetAccessRequestDescriptor != null)
				{
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
                            "Attempt to assign targetAccessRequestDescriptor to an address region that already has one assigned:\n" + targetAccessRequestDescriptor.ToString()
                            + "\n AdrsRegion.Status = " + Status.ToString(),
                            "CcsAdrsRegion.RequestInfoFromTarget", null, targetInfo.StrTargetProcessorId);
                    }
				}
				else
				{
					TargetAccessRequestDescriptor = targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;
					// Checks that the factory handed out a descriptor not already used by this
					// region or the queue; both checks only trace.
					if (this.OriginalClientRequestList.Contains(TargetAccessRequestDescriptor))
					{
						CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
							"new clientRequest already exists in OriginalClientRequestList", 
							"CcsAdrsRegion.RequestInfoFromTarget", null, target.Info.StrTargetProcessorId);
					}
					if (targetAccessRequestQueue.ContainsRequest(TargetAccessRequestDescriptor))
					{
						CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
							"new clientRequest already exists in TargetAccessRequestQueue", 
							"CcsAdrsRegion.RequestInfoFromTarget", null, target.Info.StrTargetProcessorId);
					}
					// Pending is set before queuing and reading, so a blocking read inside
					// DoDspUserMemoryRead replaces it with the final status.
					Status = EnumMemoryRegionStatus.MemoryRequestPending;
					targetAccessRequestQueue.AddRequest(targetAccessRequestDescriptor);	// this fills out the requestID
					targetAccessRequestDescriptor.Config(this, EnumCcsMemoryRequestTypes.Read, DSP_VALUE_FMT.FMT_CSTYLEHEX, enumDspValueType.enumDSP_SHORT, memoryPageNum, memoryLevelEnableFlags, 0, null, null,
						(long) StartAdrs, (long) LengthInMAUs, MemoryView,this, this);
					// Attached after Config so the descriptor carries the buffer the read fills.
					targetAccessRequestDescriptor.DspMemoryObj = dspMemoryObj;
					if (TargetAccessRequestDescriptor != null && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "targetAccessRequestDescriptor created and configured: " + targetAccessRequestDescriptor.ToString() 
							+ "\n" + targetAccessRequestQueue.RequestDescriptorFactory.Status,
							"CcsAdrsRegion.RequestInfoFromTarget", null, targetInfo.StrTargetProcessorId);
					}
					// An exception from the read undoes the request: the descriptor is dequeued
					// and dropped, the region fails and subscribers are notified, so they hear of
					// the failure too.
					try
					{
						DoDspUserMemoryRead(dspMemoryObj);
					}
					catch(Exception ex)
					{
						CcsMemoryServerMgr.TraceLog(true, TraceLevel.Warning, true, ex.Message, 
							"CcsAdrsRegion.RequestInfoFromTarget", ex, targetInfo.StrTargetProcessorId);
						targetAccessRequestDescriptor.ReleaseAndDequeue();
						targetAccessRequestDescriptor = null;
						Status = EnumMemoryRegionStatus.MemoryRequestFailed;
						OnMemoryReadCompleted(EventArgs.Empty);
					}
				}
			}
		}
		#endregion // Target Access Commands
        /// <summary>
        /// Gives the address just below the region and true, or the region's own start and false
        /// when the start is not above minAdrs. Example: start 0x100 with minAdrs 0xFF gives 0xFF;
        /// with minAdrs 0x100 it gives false. This steps back by plain subtraction, not through the
        /// device info.
        /// </summary>
        public bool getPreceedingAdrs(ulong minAdrs, out ulong preceedingAdrs)
        {
            bool retVal = true;
            preceedingAdrs = startAdrs;
            if (startAdrs > minAdrs)
                preceedingAdrs -= 1;
            else
                retVal = false;
            return retVal;
        }
        /// <summary>
        /// Gives the address after endAdrs, as computed by the device info for this page, and true;
        /// or endAdrs itself and false when endAdrs is not below maxAdrs.
        /// </summary>
        public bool getFollowingAdrs(ulong maxAdrs, out ulong followingAdrs)
        {
            bool retVal = true;
            followingAdrs = endAdrs;
            if (endAdrs < maxAdrs)
                followingAdrs = targetInfo.GetNextAdrs(followingAdrs, 1, memoryPageNum);
            else
                retVal = false;
            return retVal;
        }
        /// <summary>
        /// Inclusive at both ends: a region 0x100-0x10F contains 0x10F.
        /// </summary>
        public bool isAdrsInRegion(ulong adrs)
        {
            if (adrs >= StartAdrs && adrs <= EndAdrs)
                return true;
            return false;
        }
		#region CcsAdrsRegion Class Optional Event Handlers
		/// <summary>
		/// Logs whether anyone is subscribed, then raises OnMemoryReadComplete;
		/// AbortPendingRequests, the failure path of RequestInfoFromTarget and the completion
		/// handler all notify through here.
		/// </summary>
		public virtual void OnMemoryReadCompleted(EventArgs e)
		{
			if (OnMemoryReadComplete == null)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "TargetMemory: OnMemoryReadComplete == null (nobody to notify)"
					,"CcsAdrsRegion.OnMemoryReadCompleted", null, targetInfo.StrTargetProcessorId);
			}
			else
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "TargetMemory: invoking the OnMemoryReadComplete function: " + OnMemoryReadComplete.ToString()
					,"CcsAdrsRegion.OnMemoryReadCompleted", null, targetInfo.StrTargetProcessorId);
			}

			if (OnMemoryReadComplete != null)
			{
				OnMemoryReadComplete(this, e);
			}
		}
		#endregion // CcsAdrsRegion Class Optional Event Handlers

		#region CcsAdrsRegion ToString
		/// <summary>
		/// Also asks the debugger about readability and writability when the memory map is on, so
		/// building this string makes COM calls.
		/// </summary>
		public override string ToString()
		{
			string retVal = "CcsAdrsRegion address region";
			retVal += (" LevelEnableFlags=0x" + MemoryLevelEnableFlags.ToString("X"));
			retVal += (" GTIReadEnableFlags=0x" + memoryHierarchyReadEnableFlags.ToString("X"));
			retVal += (" PageNum=" + MemoryPageNum.ToString());
			retVal += (" Start=0x" + StartAdrs.ToString("X") + " End=0x" + EndAdrs.ToString("X"));
			bool readable = IsRegionReadable();
            bool writeable = IsRegionWritable();
			retVal += (" Readable=" + readable.ToString() + " Writeable=" + writeable.ToString());
			retVal += (" Status=" + status.ToString());
			if ( OnMemoryReadComplete != null )
			{
				retVal += (" OnMemoryReadComplete target=" + OnMemoryReadComplete.Target);   // Mono: no Target on a combined delegate
			}
			return retVal;
		}
		#endregion // CcsAdrsRegion ToString
		#endregion
        #endregion // CcsAdrsRegion Class Methods

        #region ============================= IComparable Interface Implementation ===============================
        /// <summary>
        /// Orders regions by start address only; two regions with the same start compare equal
        /// whatever their ends. obj must implement ICcsMemoryRegion or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            int compareResult = 0;
            ICcsMemoryRegion comparedObject = (ICcsMemoryRegion)obj;
            if (StartAdrs > comparedObject.StartAdrs)
            {
                compareResult = 1;
            }
            else if (StartAdrs < comparedObject.StartAdrs)
            {
                compareResult = -1;
            }
            return compareResult;
        }
        #endregion

        /// <summary>
        /// Handles completion of a read request: Status ends as ReadyForUse, or MemoryRequestFailed
        /// when the update info is aborted or missing, subscribers are notified and the outstanding
        /// descriptor is cleared. A missing or mismatched descriptor is traced but does not stop
        /// processing.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
            CcsMemoryRequestDescriptor request = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            // Reset first so an earlier result never shows through; each branch below sets it
            // again.
            Status = EnumMemoryRegionStatus.Uninitialized;
            if (targetAccessRequestDescriptor == null)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "targetAccessRequestDescriptor == null",
                "CcsAdrsRegion.OnCcsMemoryRequestCompleteHandler", null, targetInfo.StrTargetProcessorId);
            }
            if (ccsMemoryRequestDescriptor == null)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "ccsMemoryRequestDescriptor == null",
                "CcsAdrsRegion.OnCcsMemoryRequestCompleteHandler", null, targetInfo.StrTargetProcessorId);
            }

            if (targetAccessRequestDescriptor != null && ccsMemoryRequestDescriptor != null
                && ccsMemoryRequestDescriptor != targetAccessRequestDescriptor)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                    "Mismatched target access request descriptor: Expected: " + targetAccessRequestDescriptor.ToString() + "\nReceived:" + ccsMemoryRequestDescriptor.ToString(),
                    "CcsAdrsRegion.OnCcsMemoryRequestCompleteHandler", null, targetInfo.StrTargetProcessorId);
            }
            // Without update info the region fails, and OnMemoryReadComplete is not raised on this
            // path.
            if (request.MemoryUpdateInfo == null)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                    "CcsMemoryRequestDescriptor.MemoryUpdateInfo == null for request " + ccsMemoryRequestDescriptor.ToString(),
                    "CcsAdrsRegion.OnCcsMemoryRequestCompleteHandler", null, targetInfo.StrTargetProcessorId);
                Status = EnumMemoryRegionStatus.MemoryRequestFailed;
                // don't touch the client requests themselves - they will be released at the end of serving the memory read lists
            }
            else
            {
                #region indicate whether the memory request was successful and invoke OnMemoryReadComplete
                if (request.MemoryUpdateInfo.Aborted)
                {
                    Status = EnumMemoryRegionStatus.MemoryRequestFailed;
                }
                else
                {
                    Status = EnumMemoryRegionStatus.ReadyForUse;
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                    "TargetMemory: Status = " + Status.ToString() + ", reqID=" + request.RequestIdStr
                    + ", req.MemoryUpdateInfo = " + request.MemoryUpdateInfo.ToString()
                    + ", invoking the OnMemoryReadComplete function.",
                    "CcsAdrsRegion.OnMemoryReadCompleteHandler", null, targetInfo.StrTargetProcessorId);
                OnMemoryReadCompleted(EventArgs.Empty);
                #endregion
            }
            // Cleared without being released or dequeued, which lets RequestInfoFromTarget start a
            // new read.
            TargetAccessRequestDescriptor = null;
        }

        /// <summary>
        /// Expression-evaluation completions are ignored by this region.
        /// </summary>
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
        }

        #endregion // ==================================== CcsAdrsRegion Class Implementation ==========================================
    }
}
