/*
 * Models one configurable address range of a target memory page, which the map classes keep sorted
 * by StartAdrs. A region starts as Uninitialized. A Config overload then sets its bounds, page,
 * view and level flags and marks it Configured and ReadyForUse. Address arithmetic (length in
 * MAUs, the end of a range, the next address) is delegated to the CcsTargetDeviceInfo passed to
 * the constructor, so that object must be non-null before any Config, length or neighbour call.
 * Release only raises OnRelease, leaving cleanup to whoever subscribed.
 */
using System;


namespace CcsMemoryServer.MemoryRegionClassesAndInterfaces
{
    /// <summary>
    /// Summary description for MemoryMapRegionClasses.
    /// </summary>
    public class CcsMemoryMapRegion : ICcsMemoryRegion, IComparable
    {
        //-------------------------------------------------------------------
        // Constructor(s) & Destructor(s)
        //-------------------------------------------------------------------
        public CcsMemoryMapRegion(CcsTargetDeviceInfo ccsTargetDeviceInfo, 
            CcsMemoryServer.TargetAbstractionClasses.CcsMemoryMapHandler memoryMapHandler)
        {
            // Both collaborators are only stored here. Status stays Uninitialized until a Config
            // overload runs.
            targetInfo = ccsTargetDeviceInfo;
            this.memoryMapHandler = memoryMapHandler;
            status = EnumMemoryRegionStatus.Uninitialized;
        }

        //-------------------------------------------------------------------
        // Private Member Variables
        //-------------------------------------------------------------------
        private CcsTargetDeviceInfo targetInfo = null;
        private CcsMemoryServer.TargetAbstractionClasses.CcsMemoryMapHandler memoryMapHandler = null;

        /// <summary>
        /// The line-alignment methods build a bit mask from this size, so it only aligns correctly
        /// while it is a power of two.
        /// </summary>
        private long MinimumMemoryRegionBlockSizeInMaus = 256;

        /// <summary>
        /// None sets neither protection bit, so a new region reports itself as readable, writeable
        /// and accessible.
        /// </summary>
        private EnumMemoryProtectionFlags memoryProtectionFlags = EnumMemoryProtectionFlags.None;
        private short memoryPageNum;
        private CcsMemoryServerCOMInterface.EnumMemoryViews memoryView = 0;

        private string lastError = "";
        private EnumMemoryRegionStatus status = EnumMemoryRegionStatus.Uninitialized;

        //-------------------------------------------------------------------
        // Public Member Variables
        //-------------------------------------------------------------------
        #region Properties
        //-------------------------------------------------------
        public EnumMemoryProtectionFlags MemoryProtectionFlags
        {
            get { return this.memoryProtectionFlags; }
            set { this.memoryProtectionFlags = value; }
        }

        public short MemoryPageNum
        {
            get { return this.memoryPageNum; }
            set { this.memoryPageNum = value; }
        }

        public CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
        {
            get { return this.memoryView; }
            set { this.memoryView = value; }
        }

        public string LastError
        {
            get{ return lastError; }
            set
            {
                lastError = value;
                // Every assignment is forwarded to TraceLog, with the first argument telling
                // whether the message is non-empty. Assigning null throws at lastError.Length,
                // after the field has already been stored.
                CcsMemoryServerMgr.TraceLog((lastError.Length>0), System.Diagnostics.TraceLevel.Error, false, lastError, ToString(), null, targetInfo.StrTargetProcessorId);
            }
        }

        //-------------------------------------------------------
        public EnumMemoryRegionStatus Status
        {
            get { return status; }
            set
            {
                status = value;
            }
        }

        //-------------------------------------------------------
        public bool IsWriteable
        {
            get
            {
                bool ret = true;
                // Only the WriteProtected bit matters here; ReadProtected alone leaves the region
                // writeable.
                if ( (this.MemoryProtectionFlags & EnumMemoryProtectionFlags.WriteProtected) != 0 )
                {
                    ret = false;
                }
                return ret;
            }
        }

        //-------------------------------------------------------
        public bool IsReadable
        {
            get
            {
                bool ret = true;
                if ( (this.MemoryProtectionFlags & EnumMemoryProtectionFlags.ReadProtected) != 0 )
                {
                    ret = false;
                }
                return ret;
            }
        }

        //-------------------------------------------------------
        public bool IsAccessible
        {
            get
            {   
                bool ret = true;
                // A region counts as inaccessible only when both the ReadProtected and
                // WriteProtected bits are set.
                if (!this.IsReadable && !this.IsWriteable)
                {
                    ret = false;
                }
                return ret;
            }
        }
        #endregion


        #region Methods
        //-------------------------------------------------------
        public UInt64 GetStartAddressOfLineContainingAdrs(UInt64 adrs)
        {
            // Rounds down to a block boundary by clearing the low bits. With size 256 the mask is
            // ~0xFF, so 0x1234 maps to 0x1200.
            UInt64 size = (UInt64)MinimumMemoryRegionBlockSizeInMaus;
            UInt64 sizeMask = ~(size-1);
            return (adrs & sizeMask);   
        }

        //-------------------------------------------------------
        public UInt64 GetEndAddressOfLineContainingAdrs(UInt64 adrs)
        {
            UInt64 size = (UInt64)MinimumMemoryRegionBlockSizeInMaus;
            UInt64 sizeMask = ~(size-1);
            // Same mask as the start method plus size-1, so 0x1234 maps to 0x12FF, the last
            // address of its 256-MAU block.
            return ((adrs & sizeMask) + (size-1));   
        }

        //-------------------------------------------------------
        public void Release()
        {
            // Raises OnRelease and nothing more: addresses, status and flags remain as they were.
            this.OnReleased(EventArgs.Empty);
        }

        //-------------------------------------------------------
        public void AbortPendingRequests()
        {
        }

        //-------------------------------------------------------
        public void Config(UInt64 startAddress, UInt64 endAddress, short memoryPageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView)
        {
            // Forwards to the six-argument overload with both flag words set to zero.
            Config(startAddress, endAddress, memoryPageNumber, memoryView, 0, 0);
        }

        //-------------------------------------------------------
        public void Config(UInt64 startAddress, UInt64 endAddress, 
            short memoryPageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, 
            ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags)
        {
            // Turns the end address into a MAU count for the page and delegates to the
            // length-based overload. That overload recomputes EndAdrs from start plus length, so
            // the stored end comes from the target's arithmetic rather than the caller's value.
            UInt64 lengthInMAUs = targetInfo.GetNumMausInAddressRange(startAddress, endAddress, memoryPageNumber);
            Config(startAddress, memoryPageNumber, memoryView, lengthInMAUs, memoryHierarchyReadEnableFlags, memoryLevelEnableFlags);
        }

        //-------------------------------------------------------
        public void Config(UInt64 startAddress, 
            short memoryPageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, UInt64 numMAUs,
            ushort memoryHierarchyReadEnableFlags, ushort memoryLevelEnableFlags)
        {
            // Start is assigned before end. The StartAdrs setter may first pull the old end up to
            // the new start; the EndAdrs assignment below then overwrites it. If the computed end
            // were below the start, the EndAdrs setter would pull the start down to it.
            this.StartAdrs = startAddress;
            this.EndAdrs = targetInfo.GetEndAdrsInRange(startAddress, numMAUs, memoryPageNumber);
            this.memoryPageNum = memoryPageNumber;
            this.memoryView = memoryView;
            this.memoryLevelEnableFlags = memoryLevelEnableFlags;

            // Status is a flag combination, so callers testing it with a bitwise AND, as the map's
            // range filter does, match on either bit.
            this.Status = EnumMemoryRegionStatus.Configured | EnumMemoryRegionStatus.ReadyForUse;
        }

        //-------------------------------------------------------
        public void Config(ICcsMemoryRegion regionToCopy)
        {
            // Copies bounds, page, view and level flags only. Protection flags, status history and
            // event subscribers of the source are not carried over.
            this.StartAdrs = regionToCopy.StartAdrs;
            this.EndAdrs = regionToCopy.EndAdrs;
            this.MemoryPageNum = regionToCopy.MemoryPageNum;
            this.memoryView = regionToCopy.MemoryView;
            this.memoryLevelEnableFlags = regionToCopy.MemoryLevelEnableFlags;

            this.Status = EnumMemoryRegionStatus.Configured | EnumMemoryRegionStatus.ReadyForUse;
        }

        #endregion

        #region Message Response

        //-------------------------------------------------------
        // ICcsMemoryServerClient Message Response
        //-------------------------------------------------------

        //-------------------------------------------------------
        public event System.EventHandler OnMemoryReadComplete;

        /// <summary>
        /// Raises OnMemoryReadComplete synchronously on the caller's thread, and does nothing when
        /// no handler is attached.
        /// </summary>
        public void RequestInfoFromTarget()
        {
            if (OnMemoryReadComplete != null)
            {
                OnMemoryReadComplete(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Orders regions by StartAdrs alone, which is what ArrayList.Sort in the map relies on.
        /// Regions with equal starts compare as 0 whatever their ends. A non-region argument throws
        /// InvalidCastException, and null throws when StartAdrs is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            int ret = 0;
            ICcsMemoryRegion item = (ICcsMemoryRegion)obj;
            if (this.StartAdrs > item.StartAdrs)
            {
                ret = 1;
            }
            else
            {
                if (this.StartAdrs < item.StartAdrs)
                {
                    ret = -1;
                }
            }
            return ret;
        }


        #region Properties
            //-------------------------------------------------------------------
            // Public Member Properties
            //-------------------------------------------------------------------
            #region Region Exploration Properties
            //-------------------------------------------------------
            public UInt64 StartAdrs
            {
                get { return this.startAdrs; }
                set 
                { 
                    // Keeps start <= end. For example, with end 0x80, setting start to 0x100 also
                    // moves end to 0x100, making a one-address region.
                    this.startAdrs = value;
                    if (this.endAdrs < this.startAdrs)
                        this.endAdrs = this.startAdrs;
                }
            }

            //-------------------------------------------------------
            public UInt64 EndAdrs
            {
                get { return this.endAdrs; }
                set 
                { 
                    // The mirror rule: with start 0x100, setting end to 0x80 drags start down to
                    // 0x80.
                    this.endAdrs = value;
                    if (this.startAdrs > this.endAdrs)
                        this.startAdrs = this.endAdrs;
                }
            }

            //-------------------------------------------------------
            public UInt64 LengthInMAUs
            {
                // Length is not stored. Reading it asks the target to count MAUs between the
                // current bounds; writing it keeps StartAdrs and recomputes endAdrs directly,
                // bypassing the EndAdrs clamp.
                get
                { return targetInfo.GetNumMausInAddressRange(startAdrs, endAdrs, memoryPageNum); }
                set
                { endAdrs = targetInfo.GetEndAdrsInRange(startAdrs, value, memoryPageNum); }
            }

            //-------------------------------------------------------
            public ushort MemoryLevelEnableFlags
            {
                get
                { return this.memoryLevelEnableFlags; }
                set
                { this.memoryLevelEnableFlags = value; }
            }
            #endregion


                //-------------------------------------------------------------------
                // Private Member Variables
                //-------------------------------------------------------------------
                #region Properties
                private UInt64 startAdrs = 0;
                private UInt64 endAdrs;
                private ushort memoryLevelEnableFlags = 0;
                private CcsRequestList originalClientRequestList = null;
                #endregion
        #endregion


        #region Methods
            
            #region Properties
            #region Region Exploration Methods
            //-------------------------------------------------------
            public bool getPreceedingAdrs(UInt64 minAdrs, out UInt64 preceedingAdrs)
            {
                bool ret = true;
                // Returns StartAdrs - 1 and true when the start lies above minAdrs. For example,
                // start 0x100 with min 0 yields 0xFF. At or below minAdrs it returns StartAdrs
                // itself and false, so a caller using only the out value receives an address
                // inside the region.
                preceedingAdrs = startAdrs;
                if (startAdrs > minAdrs)
                    preceedingAdrs = preceedingAdrs - 1;
                else
                    ret = false;
                return ret;
            }
            //-------------------------------------------------------
            public bool getFollowingAdrs(UInt64 maxAdrs, out UInt64 followingAdrs)
            {
                bool ret = true;
                // Asks the target for the address one step past EndAdrs on this page.
                // DefragmentMap compares that value with the next region's start to detect
                // adjacency. At or beyond maxAdrs it returns EndAdrs and false.
                followingAdrs = endAdrs;
                if (endAdrs < maxAdrs)
                    followingAdrs =  targetInfo.GetNextAdrs(followingAdrs, 1, memoryPageNum);
                else
                    ret = false;
                return ret;
            }
            //-------------------------------------------------------
            public bool isAdrsInRegion(UInt64 adrs)
            {
                // Both bounds are inclusive, so a region with start 0x100 and end 0x1FF contains
                // 0x1FF but not 0x200.
                if ((adrs >= StartAdrs) && (adrs <= EndAdrs))
                    return true;
                else
                    return false;
            }
            //-------------------------------------------------------
            public CcsRequestList OriginalClientRequestList
            {
                get { return originalClientRequestList;  }
            }
            #endregion
            #endregion
        #endregion


        #region Event Handlers

        //-------------------------------------------------------------------
        // Event Handler(s)
        //-------------------------------------------------------------------
        #region Member Variables
        public delegate void OnReleaseEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Raised only through OnReleased, which Release calls.
        /// </summary>
        public event OnReleaseEventHandler OnRelease;
        #endregion

        //-------------------------------------------------------
        protected virtual void OnReleased(System.EventArgs e) 
        {
            // Protected and virtual so a subclass can extend release handling. A subclass that
            // overrides it without calling the base stops OnRelease from firing.
            if (this.OnRelease != null)
                this.OnRelease(this, e);
        }
        #endregion
    }
}
