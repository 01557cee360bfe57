using System;
using MMUPageTableViewer.Factories;

namespace MMUPageTableViewer.MMUHandlers
{
	/// <summary>
	/// This class provides all of the high-level display functions need by the MMUPageTableViewerForm
	/// class.  It is keyed out of the desired sort column and determines the correct text output for 
	/// each of the columns in the viewer.
	/// 
	/// It serves as a bridge between the viewer and the MmuPageTableEntryHdlr, getting information from 
	/// the MmuPageTableEntryHdlr and translating it into the correct text format for the viewer.
	/// 
	/// This class also contains key information about a database entry, such as whether or not it 
	/// is a page fault, it's page size, it's starting point, wherther or not it is a page table link,
	/// or if it's an actual translation.
	/// 
	/// It also holds information needed by the MMUPageTableViewerForm class when it goes to print 
	/// out the Page Table.  Things such as the display order, does this entry count against the total
	/// number of entries the user specified, what cell number to print the data in, etc.
	/// 
	/// The biggest difference between this class and the MmuPageTableEntryHdlr class, is that there is  
	/// one instance of the MmuPageTableEntryHdlr per PTE, while there can be as much as three instances of 
	/// MptvPteDisplayHdlr per PTE.  There is two instances of MptvPteDisplayHdlr when the associated PTE 
	/// points to another page table either through a first level link or a second level link, and there is ther
	/// instances of MptvPteDisplayHdlr when the associated PTE points to a memory region that uses subpages.
	/// </summary>
    public class MptvPteDisplayHdlr : IComparable, IMptvFactoryObject
    {
        // Member variables.
        bool isPropertyCacheingEnabled = true;

        // Instance variables.
        // A pointer to the MptvPageTableEntryHdlr instance that contains all the raw data for the PTE, which is
        // what this class is built out of.  This is the main engine for determining all of the 
        // Display* properties for this PTE.
        MptvPageTableEntryHdlr pageTableEntryHdlr = null;

        // CachDirty variables.
        bool isCacheValid_PageTableHdlr = false;
        MptvPageTableHdlr cache_PageTableHdlr = null;

        bool isCacheValid_IsPageTablePointer = false;
        bool cache_IsPageTablePointer = false;

        bool isCacheValid_IsPageTablePointerValid = false;
        bool cache_IsPageTablePointerValid = false;

        // True when this PTE is supposed to get displayed by MMUPageTableViewerForm.
        bool isDisplayable = true;

        // If this PTE is printed into the Grid, this is the row number the data went into.
        int gridRowNumber = 0;

        // Set to true when this PTE is being used to viewed a portion of itself because it's 
        // SubPages can be accessed differently than the page as a whole.
        bool isSubPageDisplay = false;
        int subPageIndex = 0;

        bool isCacheValid_ProcessId = false;
        ulong cache_ProcessId = 0;

        bool isCacheValid_LogicalStartAdrs = false;
        ulong cache_LogicalStartAdrs = 0;

        bool isCacheValid_PhysicalStartAdrs = false;
        ulong cache_PhysicalStartAdrs = 0;

        bool isCacheValid_LengthOfSubPage = false;
        ulong cache_LengthOfSubPage = 0;

        bool isCacheValid_L1TableAdrs = false;
        ulong cache_L1TableAdrs = 0;

        bool isCacheValid_L2TableAdrs = false;
        ulong cache_L2TableAdrs = 0;

        // Interface variables.
        long id = -1;
        EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;
        EventHandler h;
        EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;

        /// <summary>
        /// Constructor.  Does nothing but store the factory id.  Must call 
        /// the Config function to bind this to an MptvPageTableEntryHdlr instance.
        /// </summary>
        public MptvPteDisplayHdlr(long id)
        {
            // This member variable can be passed into our release function to return us to 
            // our factory.
            this.id = id;

            this.Status = EnumFactoryObjectStates.Created;

            // A new PTE is never going to be using its subpages to make a display decision until
            // it is binded to a MptvPageTableEntryHdlr that indicates it is accessing subpages and 
            // the data is set after that with the Config function.
            isSubPageDisplay = false;
        }

        /// <summary>
        /// Allows to dynamically tell this class to cache all it's getter properties.
        /// This class does this by default, but this allows a user to prevent this.
        /// </summary>
        public bool IsPropertyCacheingEnabled
        {
            get { return isPropertyCacheingEnabled; }
            set { isPropertyCacheingEnabled = value; }
        }

        /// <summary>
        /// Provides access to this page's PageTableEntryHdlr instance.
        /// </summary>
        public MptvPageTableEntryHdlr PageTableEntryHdlr
        {
            get { return pageTableEntryHdlr; }
        }

        /// <summary>
        /// Provides access to this page's PageTableHdlr instance.
        /// </summary>
        public MptvPageTableHdlr PageTableHdlr
        {
            get
            {
                MptvPageTableHdlr ret = cache_PageTableHdlr;
                if (false == isCacheValid_PageTableHdlr || false == isPropertyCacheingEnabled)
                {
                    if (null != pageTableEntryHdlr)
                    {
                        isCacheValid_PageTableHdlr = IsPropertyCacheingEnabled;
                        ret = pageTableEntryHdlr.PageTableHdlrThatOwnsThisPte;
                        cache_PageTableHdlr = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Tells the caller if the PageTableEntryHdlr instance this class is bound to is 
        /// pointing to another page table.
        /// </summary>
        public bool IsPageTablePointer
        {
            get
            {
                bool ret = cache_IsPageTablePointer;
                if (false == isCacheValid_IsPageTablePointer || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_IsPageTablePointer = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.IsPageTablePointer;
                        cache_IsPageTablePointer = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// If the PageTableEntryHdlr class this class is bound to is pointing to another page table,
		/// this function tells the caller if the address the PTE is poiting to is readable and matches
		/// the address being pointed to in the PTE.  Returns false if the PTE does not point to 
		/// another page table.
        /// </summary>
        public bool IsPageTablePointerValid
        {
            get
            {
                bool ret = cache_IsPageTablePointerValid;
                if (false == isCacheValid_IsPageTablePointerValid || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_IsPageTablePointerValid = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.IsPageTablePointerValid;
                        cache_IsPageTablePointerValid = ret;
                    }
                }
                return ret;
            }
            set
            {
                if (null != PageTableEntryHdlr)
                {
                    PageTableEntryHdlr.IsPageTablePointerValid = value;
                    cache_IsPageTablePointerValid = value;
                    isCacheValid_IsPageTablePointerValid = IsPropertyCacheingEnabled;
                }
            }
        }

        /// <summary>
        /// Returns false if the PTE reports an invalid (zero) size.
        /// </summary>
        public bool IsPageSizeValid
        {
            get
            {
                bool ret = true;
                ulong size = 0;
                if( null != PageTableEntryHdlr )
                {
                    if( false == isSubPageDisplay )
                    {
                        size = PageTableEntryHdlr.NumMausInFrame;
                    }
                    else
                    {
                        size = PageTableEntryHdlr.NumMausInSubPage;
                    }
                    if( size == 0 )
                    {
                        ret = false;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns true if this instance of MptvPteDisplayHdlr is suppose to be displayed.  The MMUPageTableViewer 
		/// allows filters to be set to only display certain PTEs, as opposed to displaying an entry for every PTE.
		/// When filters are set, this instance of MptvPteDisplayHdlr is bound to the PTE the filters find, and
		/// IsDisplayable is set to true.  When no filters are set, an instance of MptvPteDisplayHdlr is bound to 
		/// every PTE in the Page Table and IsDisplayable is true in every instance.  For most of the 'data' MMUPageTableViewerForm 
		/// collects through these classes, if IsDisplayable is false it doesn't get collected.
        /// </summary>
        public bool IsDisplayable
        {
            get { return isDisplayable; }
            set { isDisplayable = value; }
        }

        /// <summary>
        /// Allows the caller to difference normal PTE display from Page Fault PTE displays.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get
            {
				// Default Color.
                System.Drawing.Color ret = System.Drawing.SystemColors.ControlText;
                if (IsPageFault)
                {
                    ret = System.Drawing.SystemColors.GrayText;
                }
                return ret;
            }
        }

        /// <summary>
        /// Allows the caller to difference normal PTE display from bad PTE display.
        /// </summary>
        public bool IsBoldText
        {
            get
            {
				// Default Bold Text Display.
                bool ret = false;
                if (IsPageTablePointer && false == IsPageTablePointerValid)
                {
                    ret = true;
                }
                if ( false == IsPageSizeValid )
                {
                    ret = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// Tells the caller if this PTE is an L1 PTE.
        /// </summary>
        public bool IsL1PageTableEntry
        {
            get
            {
				// Default.
                bool ret = false;
                if (null != PageTableEntryHdlr)
                {
                    ret = PageTableEntryHdlr.IsL1PageTableEntry;
                }
                return ret;
            }
        }

        /// <summary>
        /// Tells the caller if this PTE contains a page fault.
        /// </summary>
        public bool IsPageFault
        {
            get
            {
				// Default.
                bool ret = true;
                if (null != PageTableEntryHdlr)
                {
                    ret = PageTableEntryHdlr.IsPageFault;
                }
                return ret;
            }
        }

        /// <summary>
        /// This helper function creates a unique display string suitable for a Grid Row Header for 
        /// this MPTV.  This function handles plugging in the grid row headers for entries that actually
        /// hold the display data for this row, as well as entries that point to other page tables.
        /// </summary>
        public string GridRowHeader
        {
            get
            {
				// Default.
                string ret = GetDisplayText_L1TableIndex();
                string l2 = GetDisplayText_L2TableIndex();
                if (l2.Length > 0)
                {
                    ret = ret + " : " + l2; 
                }
                // If page table doesn't have a 2nd level table, use the 1st level index.
                return ret;
            }
        }

        /// <summary>
        /// Allows SpreadSheetForm to temporarily mark a row number into the PTE associated with this class.
        /// </summary>
        public int GridRowNumber
        {
            get { return gridRowNumber; }
            set { gridRowNumber = value; }
        }

        /// <summary>
        /// If the user has the MMU in subpage mode, the MMUPageTableViewerForm will create MptvPteDisplayHdlr
        /// instances that are bound to the overall memory chunk, and ones that are bound to the subpage.
        /// When an instance of this class is being used tp display the sub pages for a memory chunk 
        /// the IsSubPageDisplay member should be set to true.
        /// </summary>
        public bool IsSubPageDisplay
        {
            get { return isSubPageDisplay; }
            set { isSubPageDisplay = value; }
        }

        /// <summary>
        /// If this display handler is being used to represent the subpage table for this PTE,
        /// this tells the overall table what subpage index this represents.
        /// </summary>
        public int SubPageIndex
        {
            get { return subPageIndex; }
            set { subPageIndex = value; }
        }

        /// <summary>
        /// Provides access to the PTE's Process Id.
        /// </summary>
        public ulong ProcessId
        {
            get
            {
                ulong ret = cache_ProcessId;
                if (false == isCacheValid_ProcessId || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_ProcessId = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.ProcessId;
                        cache_ProcessId = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Tells the caller the starting address of the pointed to region according 
        /// to THIS pte.  When multiple PTEs can access this and a physical memory 
        /// location, this is intended to provide their different interpretations 
        /// of where this region starts in memory.
        /// </summary>
        public ulong LogicalStartAdrs
        {
            get
            {
                ulong ret = cache_LogicalStartAdrs;
                if (false == isCacheValid_LogicalStartAdrs || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_LogicalStartAdrs = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.GetLogicalStartAdrs();
                        if (true == IsSubPageDisplay)
                        {
                            ret = ret + (((ulong)subPageIndex) * PageTableEntryHdlr.NumMausInSubPage);
                        }

                        cache_LogicalStartAdrs = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Tells the caller the starting address of the pointed to region according 
        /// to THIS pte.  When multiple PTEs can access this and a physical memory 
        /// location, this is intended to provide their different interpretations 
        /// of where this region starts in memory.
        /// </summary>
        public ulong PhysicalStartAdrs
        {
            get
            {
                ulong ret = cache_PhysicalStartAdrs;
                if (false == isCacheValid_PhysicalStartAdrs || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_PhysicalStartAdrs = IsPropertyCacheingEnabled;
                        ret =  PageTableEntryHdlr.GetPhysicalStartAdrs();
                        if( true == IsSubPageDisplay )
                        {
                            ret = ret + (((ulong)subPageIndex) * LengthOfSubPage);
                        }

                        cache_PhysicalStartAdrs = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Supplies the caller the size of the memory mapping region according to this PTE.  This
        /// is intended to provide caller different interpretations of memory regions that point to
        /// the same physical locations.
        /// </summary>
        public ulong LengthOfSubPage
        {
            get
            {
                ulong ret = cache_LengthOfSubPage;
                if (false == isCacheValid_LengthOfSubPage || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_LengthOfSubPage = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.NumMausInSubPage;
                        cache_LengthOfSubPage = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Provides access to this PTE's L1TableAdrs.
        /// </summary>
        public ulong L1TableAdrs
        {
            get
            {
                ulong ret = cache_L1TableAdrs;
                if (false == isCacheValid_L1TableAdrs || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_L1TableAdrs = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.PageTableEntryAdrs_L1;
                        cache_L1TableAdrs = ret;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Provides access to this PTE's L2TableAdrs.
        /// </summary>
        public ulong L2TableAdrs
        {
            get
            {
                ulong ret = cache_L2TableAdrs;
                if (false == isCacheValid_L2TableAdrs || false == isPropertyCacheingEnabled)
                {
                    if (null != PageTableEntryHdlr)
                    {
                        isCacheValid_L2TableAdrs = IsPropertyCacheingEnabled;
                        ret = PageTableEntryHdlr.PageTableEntryAdrs_L2;
                        cache_L2TableAdrs = ret;
                    }
                }
                return ret;
            }
        }
        #region Config Functions
        /// <summary>
        /// Configures this instance to be bound to the input PageTableEntryHdlr instance, so that
        /// the getter properties can be used to access that instances data through this one.
        /// </summary>
        /// <param name="pteHdlr">MptvPageTableEntryHdlr instance that holds the PTE data being 
		/// displayed by this instance of MptvPteDisplayHdlr.</param>
        /// <param name="isDisplayable">True if thiscPTE is suppose to be displayed by MMUPageTableViewer. 
		/// The MMUPageTableViewer provides filters to only display a subset of the total PTEs.  When no filters
		/// are used isDisplayable is true for all entries.</param>
        /// <param name="isSubPageDisplay">True if this instance of MptvPteDisplayHdlr is displaying PTE data
		/// set by the user to the MMU for subpage accessing.</param>
        /// <param name="subPageIndex">The index of the subpage this instance of MptvPteDisplayHdlr is dispalying.</param>
        public void Config(MptvPageTableEntryHdlr pteHdlr, EnumSortOptions sortBy, bool isDisplayable,
                                bool isSubPageDisplay, int subPageIndex)
        {
            this.sortBy = sortBy;
            this.isDisplayable = isDisplayable;
            pageTableEntryHdlr = pteHdlr;
            pteHdlr.PteDisplayHdlr = this;
            this.subPageIndex = subPageIndex;
            this.isSubPageDisplay = isSubPageDisplay;

            this.Status = EnumFactoryObjectStates.Configured;
            #region clear out cache.
            cache_IsPageTablePointer = false;
            cache_LengthOfSubPage = 0;
            cache_LogicalStartAdrs = 0;
            cache_PageTableHdlr = null;
            cache_PhysicalStartAdrs = 0;
            cache_ProcessId = 0;
            cache_L1TableAdrs = 0;
            cache_L2TableAdrs = 0;
            #endregion clear out cache.
        }
        #endregion Config Functions

        #region Get DisplayText String functions
        /// <summary>
        /// Provides the display string for the name of the PageTable this instance of MptvPteDisplayHdlr.
        /// </summary>
        public string GetDisplayText_PageTableName()
        {
            string ret = "";
            if (null != this.PageTableHdlr)
            {
                ret = this.PageTableHdlr.Name;
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable processId to display text
        /// </summary>
        public string GetDisplayText_ProcessId()
        {
            string ret = " ";
            ret = this.ProcessId.ToString();
            return ret;
        }

        /// <summary>
        /// Converts the member variable logicalAdrs to display text.
        /// </summary>
        public string GetDisplayText_LogicalAdrs()
        {
            string ret = " ";
            ret = "0x" + this.LogicalStartAdrs.ToString("X8");
            return ret;
        }

        /// <summary>
        /// Converts the member variable physicalAdrs to display text.
        /// </summary>
        public string GetDisplayText_PhysicalAdrs()
        {
            string ret = " ";
            if (true == this.IsPageFault)
            {
                ret = "----------";
            }
            else
            {
                ret = "0x" + this.PhysicalStartAdrs.ToString("X8");
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable size to display text.
        /// </summary>
        public string GetDisplayText_Size()
        {
            string ret = " ";
            ulong size = 0;
            ulong kbyteSize = 0;
            ulong mbyteSize = 0;

            if ( null != this.PageTableEntryHdlr )
            {
                if (false == isSubPageDisplay)
                {
                    size = PageTableEntryHdlr.NumMausInFrame;
                }
                else
                {
                    size = PageTableEntryHdlr.NumMausInSubPage;
                }
                // Size 0 indicates an invalid entry.
                if (size == 0)
                {
                    ret = "Invalid";
                }
                else
                {
                    kbyteSize = size >> 10;
                    mbyteSize = size >> 20;
                    if (mbyteSize > 0)
                    {
                        ret = mbyteSize.ToString() + " MB";
                    }
                    else
                    {
                        ret = kbyteSize.ToString() + " KB";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable DomainId to display text.
        /// </summary>
        public string GetDisplayText_DomainId()
        {
            string ret = "0";
            if( null != PageTableEntryHdlr )
            {
                ret = PageTableEntryHdlr.DomainId.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable AccessPermission to display text.
        /// </summary>
        public string GetDisplayText_AccessPermission()
        {
            string ret = "";
            if( null != PageTableEntryHdlr && null != PageTableHdlr )
            {
                EnumDomainAccessControlPrivilege access = PageTableHdlr.MmuHdlr.GetAccessPrivilegeForDomain((int)PageTableEntryHdlr.DomainId);
                switch (access)
                {
                    case EnumDomainAccessControlPrivilege.NoAccess:
                        ret = "NoAccess";
                        break;
                    case EnumDomainAccessControlPrivilege.Reserved:
                        ret = "Reserved";
                        break;
                    case EnumDomainAccessControlPrivilege.Client:
                        if( null != PageTableEntryHdlr )
                        {
                            ret = "Client: " + PageTableEntryHdlr.GetSubPageAccessPermissionStatus( SubPageIndex).ToString();
                        }
                        break;
                    case EnumDomainAccessControlPrivilege.Manager:
                        ret = "Manager";
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Provides the text representation of the user access permissions.
        /// </summary>
        public string GetDisplayText_UserAccessPermissions()
        {
            string ret = "";
            if (null != PageTableHdlr)
            {
                MptvMmuHdlr mmu = PageTableHdlr.MmuHdlr;
                if (null != mmu && null != PageTableEntryHdlr)
                {
					// get the domain privilege for this PTE/domain
                    EnumDomainAccessControlPrivilege enumPrivilege = mmu.GetAccessPrivilegeForDomain((int)PageTableEntryHdlr.DomainId);
                    if (EnumDomainAccessControlPrivilege.Client == enumPrivilege)
                    {
						// Check to see if read-only access is enabled.
                        bool isReadOnlyEnabled = PageTableEntryHdlr.PageTableHdlrThatOwnsThisPte.MmuHdlr.IsReadOnlyAccessEnabled;

						// convert entry access permissions into string.
						long accessPriv = 0;
						if ( null != PageTableEntryHdlr )
							accessPriv = PageTableEntryHdlr.GetSubPageAccessPermissionStatus( SubPageIndex);
                        if ( accessPriv > 3 || accessPriv < 0)
                        {
                            // Leave return alone, if the access integer is bad.
                        }
                        else
                        {
                            switch ((int)accessPriv)
                            {
                                case 0:
                                    ret = "--";
                                    if (true == isReadOnlyEnabled)
                                    {
										// If read only enabled set the UP to Read.
                                        ret = "R";
                                    }
                                    break;
                                case 1:
                                    ret = "--";
                                    break;
                                case 2:
                                    ret = "R";
                                    break;
                                case 3:
                                    ret = "RW";
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
						// Only matters if there is a client, if the domain is a manging domain for this PTE, 
						// system permissions are irrelevant.
                        ret = "--";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable SystemAccessPermissions to display text.
        /// </summary>
        public string GetDisplayText_SystemAccessPermissions()
        {
            string ret = "";
            if (null != PageTableHdlr)
            {
                MptvMmuHdlr mmu = PageTableHdlr.MmuHdlr;
                if (null != mmu && null != PageTableEntryHdlr)
                {
					// Check the domain privileges.
                    EnumDomainAccessControlPrivilege enumPrivilege = mmu.GetAccessPrivilegeForDomain((int)PageTableEntryHdlr.DomainId);
                    if (EnumDomainAccessControlPrivilege.Client == enumPrivilege)
                    {
						// If the current domain is a domain crrtied by this PTE, the system permissions are derrived.
						// from the privileges of the Client Domain and whether or not the Read_Only and System_Read 
						// bits are set in the MMU_CNTL register.
                        bool isSysReadEnabled = mmu.IsSystemReadAccessEnabled;
                        bool isReadOnlyEnabled = mmu.IsReadOnlyAccessEnabled;

						// Get the client privileges
						long accessPriv = 0;
						if ( null != PageTableEntryHdlr)
							accessPriv =PageTableEntryHdlr.GetSubPageAccessPermissionStatus( SubPageIndex);
                        if (accessPriv == 0)
                        {
                            ret = "--";
                            if (true == isReadOnlyEnabled || true == isSysReadEnabled)
                            {
								// If at least one is enabeld, then SP has read.
                                ret = "R";
                            }
                            if (isReadOnlyEnabled)
                            {
                                if (true == isSysReadEnabled)
                                {
									// if both things are enabled, the output will be "??"
                                    ret = "??";
                                }
                            }
                        }
                        else
                        {
							// If the client has at least RW, then the system permissions should be RW.
                            ret = "RW";
                        }
                    }
                    else
                    {
                        if (EnumDomainAccessControlPrivilege.Manager == enumPrivilege)
                        {
							// PTE belongs to this domain, supervisor has RW privileges.
                            ret = "RW";
                        }
                        else
                        {
                            ret = "--";
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Provides the address of L1 table that owns this PTE.
        /// </summary>
        public string GetDisplayText_L1TableAdrs()
        {
            string ret = "";
            if (null != PageTableEntryHdlr)
            {
                ret = "0x" + PageTableEntryHdlr.PageTableEntryAdrs_L1.ToString("X8");
            }
            return ret;
        }

        /// <summary>
        /// Provides the string containing the adrs of the L2 table that owns this PTE.
        /// </summary>
        public string GetDisplayText_L2TableAdrs()
        {
            // Default.
            string ret = "----------";
            if ((null != PageTableEntryHdlr) && (false == PageTableEntryHdlr.IsL1PageTableEntry))
            {
                // Overwitre the default.
                ret = "0x" + PageTableEntryHdlr.PageTableEntryAdrs_L2.ToString("X8");
            }
            return ret;
        }

        /// <summary>
        /// Determines the index for the PTE this instance of MptvPteDisplayHdlr is bound to, and 
		/// bases that number off of the L1TableAdrs the PTE is in.  This will be no longer relevant when 
		/// tables with different number of entries are available.
        /// </summary>
        public string GetDisplayText_L1TableIndex()
        {
            string ret = "";
            ulong location = 0;
            int loc = 0;
            if ((null != PageTableHdlr) && (null != PageTableEntryHdlr))
            {
                if (PageTableEntryHdlr.IsL1PageTableEntry)
                {
                    location = PageTableEntryHdlr.PageTableEntryAdrs_L1 - PageTableHdlr.TableAdrs;
                }
                else
                {
                    location = PageTableEntryHdlr.PageTableEntryAdrs_L2 - PageTableHdlr.TableAdrs;
                }
                loc = (int)(location / PageTableHdlr.NumMausPerEntry);
                if (PageTableEntryHdlr.IsL1PageTableEntry)
                {
                    ret = loc.ToString();
                }
                else
                {
                    ret = PageTableHdlr.ParentPteHdlr.PteDisplayHdlr.GridRowHeader;
                }
            }
            return ret;
        }
        /// <summary>
        /// Determines the L2 index of the PTE bound to this instance of 
        /// MptvPteDisplayHdlr based on the number of Maus per entry in the Page Table 
        /// this PTE is contained in.  This will be no longer relevant if we start 
        /// displaying Tables of differing numbers of entries.  However, the MMU's 
        /// present page tables are all the exact same size.
        /// </summary>
        public string GetDisplayText_L2TableIndex()
        {
            string ret = "";
            if ( (null != PageTableEntryHdlr) && 
                 (false == PageTableEntryHdlr.IsL1PageTableEntry) )
            {
                ulong location = 0;
                int loc = 0;
                if ((null != PageTableHdlr) && (null != PageTableEntryHdlr))
                {
                    if (PageTableEntryHdlr.IsL1PageTableEntry)
                    {
                        location = PageTableEntryHdlr.PageTableEntryAdrs_L1 - PageTableHdlr.TableAdrs;
                    }
                    else
                    {
                        location = PageTableEntryHdlr.PageTableEntryAdrs_L2 - PageTableHdlr.TableAdrs;
                    }
                    loc = (int)(location / PageTableHdlr.NumMausPerEntry);
                    ret = loc.ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable TableType to display text.
        /// </summary>
        public string GetDisplayText_TableType()
        {
            string ret = "";
            if (null != PageTableHdlr)
            {
                ret = PageTableHdlr.Name;
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable Attributes to display text.
        /// </summary>
        public string GetDisplayText_Attributes()
        {
            string ret = "";
            if (null != PageTableEntryHdlr)
            {
                ret = PageTableEntryHdlr.GetAttributes();
            }
            return ret;
        }

        /// <summary>
        /// Converts the member variable PteData to display text.
        /// </summary>
        public string GetDisplayText_PteData()
        {
            long output = 0;
            if (null != PageTableEntryHdlr)
            {
				// This masks out the upper 32 bits.
                output = PageTableEntryHdlr.PageTableEntryData & 0xffffffff;
            }
            string ret = "0x" + output.ToString("X8");
            return ret;
        }

        /// <summary>
        /// Translates the raw data from the PageTableEntryHdlr instance this class is bound 
		/// to into the three different kinds of Entry Types.  The three types are Page Faults, 
		/// Entries that link to other page tables, and entries that map to physical addresses.
        /// </summary>
        public string GetDisplayText_EntryType()
        {
            string ret = "Page Fault";
            long data = 0;
            if (false == this.IsPageFault)
            {
                if (true == this.IsPageTablePointer)
                {
                    if (true == IsPageTablePointerValid)
                    {
                        ret = "Table Adrs";
                    }
                    else
                    {
                        data = PageTableEntryHdlr.PageTableEntryData & 0xffffffff;
                        ret = "Bad Table Adrs (0x" + data.ToString("X8") + ") points to Unreadable Memory)";
                    }
                }
                else if (PageTableEntryHdlr.IsPhysicalPagePointer)
                {
                    ret = "Physical Adrs";
                    if (false == PageTableEntryHdlr.AreAllSubPageAccessPermissionsTheSame)
                    {
                        ret = "SubPage " + (subPageIndex).ToString();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Determines based on Attribute bits and Access Bits if the PTE is a page fault.
        /// </summary>
        public string GetDisplayText_IsPageFault()
        {
            string ret = "-";
            if (true == IsPageFault)
            {
                ret = "Page Fault";
            }
            return ret;
        }
        /// <summary>
        /// Returns a string that is an in-memory XML representation of this object 
		/// that can be used to persist the data.
        /// </summary>
        /// <returns>The XML attribute string that represents this object.</returns>
        public string GetXmlAttributeString()
        {
            string ret = "";
			
			ret = 	"<PageTableEntry ProcessID=\"" + GetDisplayText_ProcessId() + "\"" 
					+ " LogicalAdrs=\"" + GetDisplayText_LogicalAdrs() + "\""
					+ " PhysicalAdrs=\"" + GetDisplayText_PhysicalAdrs() + "\""
					+ " Size=\"" + GetDisplayText_Size() + "\""
					+ " DomainID=\"" + GetDisplayText_DomainId() + "\""
					+ " AccessPermission=\"" + GetDisplayText_AccessPermission() + "\""
					+ " UserPermissions=\"" + GetDisplayText_UserAccessPermissions() + "\""
					+ " SystemPermissions=\"" + GetDisplayText_SystemAccessPermissions() + "\""
					+ " Attributes=\"" + GetDisplayText_Attributes() + "\""
					+ " SubPageIndex=\"" + SubPageIndex.ToString() + "\""
					+ " TableType=\"" + GetDisplayText_TableType() + "\""
					+ " EntryType=\"" + GetDisplayText_EntryType() + "\""
					+ " L1TableAdrs=\"" + GetDisplayText_L1TableAdrs() + "\""
					+ " L2TableAdrs=\"" + GetDisplayText_L2TableAdrs() + "\""
					+ " PageTableEntryData=\"" + GetDisplayText_PteData() + "\""
					+ " />";
						 
            return ret;
        }
        #endregion Get DisplayText String functions



        #region IMptvFactoryObject Members

        /// <summary>
        /// Provides access to the interface variable Id.  This is a way for external 
		/// classes to identify which factory allocated id's belong to them.
        /// </summary>
        public long Id
        {
            get { return id; }
			set { id = value; }
        }

        /// <summary>
        /// Provides access to the interface variable status.  This is a way for the classes that
		/// consume instances of this class to ensure that the instance they are ready to use.
        /// </summary>
        public EnumFactoryObjectStates Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// This function is intended to reset the current instance and re-queue it for use 
		/// by the original factory that produced it.
        /// </summary>
        public void Release()
        {
            Reset();
            this.OnReleased(EventArgs.Empty);
        }

        /// <summary>
        /// This Function clears out the data member variables so that when the current instance
		/// is re-registered with the original factory, it is ready to be used by another 
		/// consumer from a clean slate.
        /// </summary>
        public void Reset()
        {
            isCacheValid_IsPageTablePointer = false;
            isCacheValid_IsPageTablePointerValid = false;
            isCacheValid_LengthOfSubPage = false;
            isCacheValid_LogicalStartAdrs = false;
            isCacheValid_PageTableHdlr = false;
            isCacheValid_PhysicalStartAdrs = false;
            isCacheValid_ProcessId = false;
            isCacheValid_L1TableAdrs = false;
            isCacheValid_L2TableAdrs = false;

            isSubPageDisplay = false;
            pageTableEntryHdlr = null;

            status = EnumFactoryObjectStates.Released;
        }

        /// <summary>
        /// This event allows the original factory that created instances of this class to hold
		/// on to released instances so they can be re-configured with new data at a later time.
        /// </summary>
        public event EventHandler OnRelease
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { h += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { h -= value; }
        }

        public void OnReleased(EventArgs e)
        {
            if (null != h)
            {
                h(this, e);
            }
        }

        #region SortBy member variable properties
        /// <summary>
        /// This function allows the base Mmu Handler to tell the display handler class intended 
        /// for viewing, what column it is being sorted by.  This limits the number of hits the 
        /// display uopdate functions have to take, and limits the amount of data collected
        /// to only what is needed for speed sake.
        /// </summary>
        public EnumSortOptions SortBy
        {
            get { return sortBy; }
            set { sortBy = value; }
        }
        #endregion SortBy member variable properties

        /// <summary>
        /// This is a diagnostic function that should output how the individual handler 
        /// classes should look if they get dumped to string.
        /// </summary>
        public override string ToString()
        {
            string ret = "Id " + this.id.ToString() + ": status = " + this.Status.ToString();
            return ret;
        }
        #endregion IMptvFactoryObject Members

        #region IComparable Members
        /// <summary>
        /// This function sorts this class into lists and table classes (like what the 
        /// MMUPageTableViewer uses) based off the desired sort column (member variable).
        /// </summary>
        public int CompareTo(object obj)
        {
            int ret = 0;
            int enumerate = 0;
            if (obj is MptvPteDisplayHdlr)
            {
                MptvPteDisplayHdlr param = obj as MptvPteDisplayHdlr;
                try
                {
                    switch (sortBy)
                    {
                        case EnumSortOptions.ProcessId:
                            if (null != PageTableEntryHdlr)
                            {
                                ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                            }
                            if ((ret == 0) && (null != PageTableHdlr))
                            {
                                ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                            }
							if (0 == ret)
							{
							    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
								if (0 == ret)
								{
									ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
									if (0 == ret)
									{
										ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
										if (0 == ret)
										{
											ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
											if (0 == ret)
											{
												ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
												if (0 == ret)
												{
													ret = this.subPageIndex.CompareTo(param.SubPageIndex);
												}
											}
										}
									}
								}
							}
                            break;
                        case EnumSortOptions.LogicalAdrs:
                            ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if ((ret == 0) && (null != PageTableHdlr))
                                {
                                    ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                }
                                if (0 == ret)
                                {
                                    ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                if (0 == ret)
                                                {
                                                    ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.PhysicalAdrs:
                            // Sorting a list with ulong.MaxValue values in it isn't working in 
							// .NET 2005.  CompareTo fails and causes the binary search not to 
							// function properly.  This is a band-aid.
                            if ((false == this.IsPageFault) && (false == param.IsPageFault))
                            {
                                // 1.06GB doesn't ever have these values so sorting is normal.
                                ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                            }
                            else if ((false == this.IsPageFault) && (true == param.IsPageFault))
                            {
                                // if this is showing 'valid' memory, and the param is having 
								// it's sort index manually set to ulong.MaxValue, always sort 
								// it before the param.
                                ret = -1;
                            }
                            else if ((true == this.IsPageFault) && (false == param.IsPageFault))
                            {
                                // if this is intended to sort at the end but param isn't, sort the 
								// param first.
                                ret = 1;
                            }
                            if (0 == ret)
                            {
                                ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                if (0 == ret)
                                {
                                    ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                            if (0 == ret)
                                            {
                                                ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                            }
                                        }
                                    }
                                }
                                if (0 == ret)
                                {
                                    if (null != PageTableEntryHdlr)
                                    {
                                        ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                    }
                                    if ((ret == 0) && (null != PageTableHdlr))
                                    {
                                        ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.PageSize:
                            ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                if ((0 == ret) && (null != PageTableHdlr))
                                                {
                                                    ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.L1TableAdrs:
                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                            if (0 == ret)
                            {
                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                            }
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                if (0 == ret)
                                                {
                                                    ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                    if ((0 == ret) && (null != PageTableHdlr))
                                                    {
                                                        ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.L2TableAdrs:
                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                            if (0 == ret)
                            {
                                ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                            }
                            if (0 == ret)
                            {
                                ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                if (0 == ret)
                                {
                                    ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                        if (0 == ret)
                                        {
                                            ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                            if (0 == ret)
                                            {
                                                if (null != PageTableEntryHdlr)
                                                {
                                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                                }
                                                if ((ret == 0) && (null != PageTableHdlr))
                                                {
                                                    ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.DomainId:
                            if (null != PageTableHdlr)
                            {
                                ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                            }
                            if ((0 == ret) && (null != PageTableEntryHdlr))
                            {
                                ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                            }
                            if (0 == ret)
                            {
                                ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                if (0 == ret)
                                {
                                    ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                if (0 == ret)
                                                {
                                                    ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.TableType:
                            ret = GetDisplayText_TableType().CompareTo(param.GetDisplayText_TableType());
                            if (ret == 0)
                            {
                                ret = enumerate;
                            }
                            if (0 == ret)
                            {
                                ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                if (0 == ret)
                                {
                                    ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                if (0 == ret)
                                                {
                                                    ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                    if (0 == ret)
                                                    {
                                                        if (null != PageTableEntryHdlr)
                                                        {
                                                            ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                                        }
                                                        if ((ret == 0) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.EntryType:
                            ret = GetDisplayText_EntryType().CompareTo(param.GetDisplayText_EntryType());
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                                if (0 == ret)
                                                {
                                                    ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                    if (0 == ret)
                                                    {
                                                        ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                        if ((0 == ret) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.AccessPermission:
                            ret = GetDisplayText_AccessPermission().CompareTo(param.GetDisplayText_AccessPermission());
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                                if (0 == ret)
                                                {
                                                    ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                    if (0 == ret)
                                                    {
                                                        ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                        if ((0 == ret) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.UserPermission:
                            ret = GetDisplayText_UserAccessPermissions().CompareTo(param.GetDisplayText_UserAccessPermissions());
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                                if (0 == ret)
                                                {
                                                    ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                    if (0 == ret)
                                                    {
                                                        ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                        if ((0 == ret) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.SystemPermission:
                            ret = GetDisplayText_SystemAccessPermissions().CompareTo(param.GetDisplayText_SystemAccessPermissions());
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                                if (0 == ret)
                                                {
                                                    ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                    if (0 == ret)
                                                    {
                                                        ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                        if ((0 == ret) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumSortOptions.Attributes:
                            ret = GetDisplayText_Attributes().CompareTo(param.GetDisplayText_Attributes());
                            if (0 == ret)
                            {
                                if (null != PageTableEntryHdlr)
                                {
                                    ret = PageTableEntryHdlr.ProcessId.CompareTo(param.ProcessId);
                                }
                                if (0 == ret)
                                {
                                    ret = this.LogicalStartAdrs.CompareTo(param.LogicalStartAdrs);
                                    if (0 == ret)
                                    {
                                        ret = this.PhysicalStartAdrs.CompareTo(param.PhysicalStartAdrs);
                                        if (0 == ret)
                                        {
                                            ret = this.L1TableAdrs.CompareTo(param.L1TableAdrs);
                                            if (0 == ret)
                                            {
                                                ret = this.L2TableAdrs.CompareTo(param.L2TableAdrs);
                                                if (0 == ret)
                                                {
                                                    ret = this.LengthOfSubPage.CompareTo(param.LengthOfSubPage);
                                                    if (0 == ret)
                                                    {
                                                        ret = this.subPageIndex.CompareTo(param.SubPageIndex);
                                                        if ((0 == ret) && (null != PageTableHdlr))
                                                        {
                                                            ret = PageTableHdlr.DomainIdForThisPageTable.CompareTo(param.PageTableHdlr.DomainIdForThisPageTable);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
					CcsMemoryServer.CcsMemoryServerMgr.TraceLog( true, System.Diagnostics.TraceLevel.Error, true, "Exception when sorting MMU Page Table.  SortBy = " + sortBy, "MptvPteDisplayHdlr.CompareTo", e, "");
                }
            }
            else
            {
                throw (new ArgumentException("object is not a MptvPteDisplayHdlr"));
            }

            return ret;
        }
        #endregion IComparable Members
    }
}
