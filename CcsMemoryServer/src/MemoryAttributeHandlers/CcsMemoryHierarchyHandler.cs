using System;
using System.Collections;
using System.Diagnostics;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;

namespace CcsMemoryServer.MemoryAttributeHandlers
{
	/// <summary>
	/// Provides services to read target memory-hierarchy information from the target device's XML file and provides the
	/// tracking code to access the memory-hierarchy on the target machine.
	/// </summary>
    public class CcsMemoryHierarchyHandler
	{
        public CcsMemoryHierarchyHandler(CcsTargetHandler targetDevice, Int16 memoryPageNum, CcsRegisterList listOfRegisterHandlers)
        {
			this.memoryPageNum = memoryPageNum;
			// save the target information
			target = targetDevice;
            // create the list of memory types and the list of user-selectable memory levels (i.e. the list of memory views)
            listOfMemoryTypes = new ArrayList();
            listOfMemoryLevels = new ArrayList();
            listOfTargetCaches = new ArrayList();
			listOfMemoryViews = new ArrayList();
			Init(listOfRegisterHandlers);
        }

        // Public properties
        #region Public properties

        public Int16 MemoryPageNum
        {
            get { return memoryPageNum; }
        }

        public ArrayList ListOfMemoryLevels
        {
            get { return listOfMemoryLevels; }
        }

        public ArrayList ListOfMemoryTypes
        {
            get { return listOfMemoryTypes; }
        }

        public ArrayList ListOfTargetCaches
        {
            get { return listOfTargetCaches; }
        }

        public CcsRegisterList ListOfRegHandlers
        {
            get { return listOfRegHandlers; }
            set { listOfRegHandlers = value; }
        }

        public ArrayList ListOfMemoryViews
        {
            get { return listOfMemoryViews; }
        }

        public ushort GtiHierarchyReadEnableFlags_AllLevels
        {
            get { return gtiHierarchyReadEnableFlags_AllLevels; }
        }
		
        public ushort MemoryLevelEnableFlags_AllLevels
        {
            get { return memoryLevelEnableFlags_AllLevels; }
        }

        public ushort GtiHitCodeForExternalMemory
        {
            get { return gtiHitCodeForExternalMemory; }
        }

        public bool IsVirtualMemorySupported
        {
            get { return target.Info.XmlDeviceInfoHandler.IsVirtualMemorySupported; }
        }

        #endregion


		public virtual void Init(CcsRegisterList registerHdlrList)
		{
            try
            {
				listOfRegHandlers = registerHdlrList;

				ListOfMemoryTypes.Clear();
				ListOfMemoryLevels.Clear();
				ListOfTargetCaches.Clear();
				ListOfMemoryViews.Clear();

                if (!target.Info.XmlDeviceInfoHandler.ReadMemTypesFromXmlFile(ListOfMemoryTypes, MemoryPageNum, listOfRegHandlers))
                {
                    DefaultInit();
                }

                // sort the memory types list from lowest to highest hierarchy level (i.e. L1 first)
                ListOfMemoryTypes.Sort();
                
				// create the list of user-visible memory levels (a.k.a memory views)
                CcsMemoryTypeDescriptor tempMembTypeDescriptor=null;
                
				memoryLevelEnableFlags_AllLevels = 0;
				ushort gtiReadEnableFlagsAllLevels = 0;
                foreach (CcsMemoryTypeDescriptor currMemTypeDescr in ListOfMemoryTypes)
                {
                    if (currMemTypeDescr.IsCache)
                    {
                        ListOfTargetCaches.Add(currMemTypeDescr);
                    }

					if (currMemTypeDescr.IsExternalMemory)
					{
						gtiHitCodeForExternalMemory = currMemTypeDescr.GtiMemHierarchyReadEnableFlags;
					}
                }

				// Now fix the memory views for each cache
                foreach (CcsMemoryTypeDescriptor currCacheType in ListOfTargetCaches)
                {
                    // if the view name is also a memory type name, add the entry to the listOfMemoryLevels
                    // and create a new entry in the listOfMemoryType with names based on the memory level
                    tempMembTypeDescriptor = new CcsMemoryTypeDescriptor(currCacheType);
                    tempMembTypeDescriptor.Name = tempMembTypeDescriptor.LevelName;
                    foreach (CcsMemoryTypeDescriptor mtype in ListOfMemoryTypes)
                    {
                        // update the memory type descriptor to information from all memory types
                        if (mtype.MemoryLevelEnableFlags == tempMembTypeDescriptor.MemoryLevelEnableFlags)
                        {
                            tempMembTypeDescriptor.GtiMemHierarchyReadEnableFlags |= mtype.GtiMemHierarchyReadEnableFlags;
                            tempMembTypeDescriptor.CapabilityFlags |= mtype.CapabilityFlags;

                            if (mtype.IsCache) { tempMembTypeDescriptor.IsCache = true; }
                            if (mtype.IsDataMemory) { tempMembTypeDescriptor.IsDataMemory = true; }
                            if (mtype.IsProgramMemory) { tempMembTypeDescriptor.IsProgramMemory = true; }
                            if (mtype.CanBeProtected) { tempMembTypeDescriptor.CanBeProtected = true; }
                            if (mtype.CanBeSecured) { tempMembTypeDescriptor.CanBeSecured = true; }

                            tempMembTypeDescriptor.ListOfAssociatedMemTypes.Add(mtype);
                        }
                    }

                    if ((memoryLevelEnableFlags_AllLevels & tempMembTypeDescriptor.MemoryLevelEnableFlags) == 0)
                    {
                        memoryLevelEnableFlags_AllLevels |= tempMembTypeDescriptor.MemoryLevelEnableFlags;
                        ListOfMemoryLevels.Add(tempMembTypeDescriptor);
                    }
                }

                // find all non-cache memory types and populate the list of memory levels 
                ushort nonCacheGtiEnableFlags = 0;
                foreach (CcsMemoryTypeDescriptor mType in ListOfMemoryTypes)
                {
					if (!mType.IsCache)
					{
						nonCacheGtiEnableFlags |= mType.GtiMemHierarchyReadEnableFlags;
					}
                    gtiReadEnableFlagsAllLevels |= mType.GtiMemHierarchyReadEnableFlags;
                    // skip if this mem type is already has a label and level name
                    if ((mType.MemoryLevelEnableFlags & memoryLevelEnableFlags_AllLevels) != 0) continue;
                    // if a cache does not already exist with this same name, then save both the name and fill the list
                    // for all non-cache memory levels with info from associated memory types (i.e. non-cache + all cache of this non-cache type)
                    memoryLevelEnableFlags_AllLevels |= mType.MemoryLevelEnableFlags;
                    if (!mType.IsCache && !IsLevelNameInListOfLevels(mType))
                    {
                        tempMembTypeDescriptor = new CcsMemoryTypeDescriptor(mType);
                        tempMembTypeDescriptor.Name = tempMembTypeDescriptor.LevelName;
                        ListOfMemoryLevels.Add(tempMembTypeDescriptor);
                        tempMembTypeDescriptor.ListOfAssociatedMemTypes.Add(mType);

                        foreach (CcsMemoryTypeDescriptor mtype in ListOfMemoryTypes)
                        {
                            // update the memory type descriptor to information from all memory types
                            if (mtype.MemoryLevelEnableFlags == tempMembTypeDescriptor.MemoryLevelEnableFlags)
                            {
                                tempMembTypeDescriptor.GtiMemHierarchyReadEnableFlags |= mtype.GtiMemHierarchyReadEnableFlags;
                                if (!ReferenceEquals(mtype, mType)) { tempMembTypeDescriptor.ListOfAssociatedMemTypes.Add(mtype); }
                            }
                        }
                    }
                }

				{ // block-level braces to allow for locally defines object initialized to a specific value
					CcsMemoryTypeDescriptor memTypeCPUView = new CcsMemoryTypeDescriptor((CcsMemoryTypeDescriptor)(ListOfMemoryLevels[0]));
					memTypeCPUView.MemoryLevelEnableFlags = memoryLevelEnableFlags_AllLevels;
					memTypeCPUView.Name = "CPU View";
					memTypeCPUView.LevelName = "CPU View";
					memTypeCPUView.HierarchyDepth = 0;
					memTypeCPUView.GtiMemHierarchyReadEnableFlags = 0;
					memTypeCPUView.IsCacheTagRamDecodingSupported = false;
					memTypeCPUView.CacheTagRamHandler = null;
					ListOfMemoryViews.Add(memTypeCPUView);

					int memViewSize = 1;
					if (target.Info.XmlDeviceInfoHandler.ReadyToUse && ListOfMemoryLevels.Count > 1)
					{
						// loop from lowest level to highest level; assumes that these have been sorted
						foreach (CcsMemoryTypeDescriptor mT in ListOfMemoryLevels)
						{
							CcsMemoryTypeDescriptor memType = new CcsMemoryTypeDescriptor(mT);
							if (memType.GtiMemHierarchyReadEnableFlags != 0)
							{
								memViewSize++;
								ListOfMemoryViews.Add(memType);
							}
						}
					}

					// Set each memory level that cannot be bypassed to the hierarchy of all non-cache memory levels
					foreach (CcsMemoryTypeDescriptor memType in listOfMemoryViews)
					{
						if (!memType.CanBeBypassed)
						{
							memType.GtiMemHierarchyReadEnableFlags = nonCacheGtiEnableFlags;
						}
					}

					gtiHierarchyReadEnableFlags_AllLevels = gtiReadEnableFlagsAllLevels;

					// just for debugging
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					{
						memViewSize = 0;
						foreach (CcsMemoryTypeDescriptor memType in listOfMemoryViews)
						{
							CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "View " + memViewSize.ToString() + ":  " + memType.ToString(), "CcsMemoryHierarchyHandler.Init", null, target.Info.StrTargetProcessorId);
							memViewSize++;
						}
					}
				}
			} 
            catch (Exception e) 
            {
            	CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "Error initializing memory hierarchy levels (" + target.Info.XmlDeviceDescriptionFileName + ")", "CcsMemoryHierarchyHandler.Init", e, target.Info.StrTargetProcessorId);
        	}
    	}

		private bool IsLevelNameInListOfLevels(CcsMemoryTypeDescriptor value)
		{
			bool isLevelNameInListOfLevels = false;
			foreach (CcsMemoryTypeDescriptor memTypeDesc in ListOfMemoryLevels)
			{
				if (memTypeDesc.LevelName.Equals(value.LevelName))
				{
					isLevelNameInListOfLevels = true;
					break;
				}
			}

			return isLevelNameInListOfLevels;
		}

        private void DefaultInit()
        {
			ushort memoryVirtualAdrsBits = 32;			// number of virtual address bits to show in memory window
			memoryLevelEnableFlags_AllLevels = 0;
            CcsMemoryTypeDescriptor memType;

			string pageName = "";
			ushort dataWidth = 32;
			bool isProgramMem = false, isDataMem = false, isUnified = false;
		
			if (target == null)
			{
				return;
			}

			try
			{
				// Peripheral Memory Space is not defined for default memory info
				pageName = (string)(target.Info.MemoryPageNames[MemoryPageNum]);
				if (target.Info.NumMemoryPages > 1)
				{
					switch (MemoryPageNum)
					{
						case 0:
						{
							isProgramMem = true;
							break;
						}
						case 1:
						case 3:
						{
							isDataMem = true;
							break;
						}
						case 2:
						{
							isUnified = true;
							break;
						}
						default:
						{
							break;
						}
					}
				} 
				else 
				{
					isProgramMem = true;
					isDataMem = true;
					isUnified = true;
				}

				dataWidth = (ushort)(target.Info.GetMemoryPageDataWidth(MemoryPageNum));


				// Create a memoryType descriptor for a "unified" memory space
				memType = new CcsMemoryTypeDescriptor(1,
					pageName, pageName, 		// Name, LevelName
					1,							// Hierarchy Depth
					1,							// Memory Level Enable Flags
					0,							// Gti Memory Eval Entry Flags
					false,						// Is Mapped
					EnumMemoryCapabilityFlags.None, // Capability Flags
					isProgramMem,				// Is Program Memory
					isDataMem,					// Is Data Memory
					isUnified, 					// Is Unified
					false,						// Can Be Protected
					false,						// Can Be Secured
					false, 						// Is Cache
					"SP",						// MemLocationId
					dataWidth,					// Data Width
					false,						// Is Cache Tag Ram Decoding Supported
					false,						// Is Data Ram Decoding Supported
					false,						// Is Cache Freeze Supported
					IsVirtualMemorySupported,	// Is Virtual Memory Supported
					memoryVirtualAdrsBits,		// Memory Virtual Address Bits
					0,							// Memory Mapped Register start address
					false,						// IsJITAccessSupported
					MemoryPageNum);				// Memory Page of this device
				memType.BackgroundColor = System.Drawing.SystemColors.Control;
				ListOfMemoryTypes.Add(memType);
			}
			catch (Exception ex)
			{
				CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "Exception for memory page " + MemoryPageNum.ToString(), "CcsMemoryHierarchyHandler.DefaultInit", ex, target.Info.StrTargetProcessorId);
			}
		}

		public ushort GetMemoryHierarchyReadEnableFlags(ushort memoryLevelEnableFlags, bool getFlagsForFirstNonBypassedLevelOnly, bool getRawFlags)
		{
			ushort gtiHierarchyFlags = 0;
			foreach (CcsMemoryTypeDescriptor memTypeDesc in ListOfMemoryTypes)
			{
				if ((memTypeDesc.MemoryLevelEnableFlags & memoryLevelEnableFlags) != 0)
				{
					gtiHierarchyFlags |= memTypeDesc.GtiMemHierarchyReadEnableFlags;
					if (getFlagsForFirstNonBypassedLevelOnly)
					{
						break;
					}
				}
			}
			if (gtiHierarchyFlags == GtiHierarchyReadEnableFlags_AllLevels && (getRawFlags == false))
			{
				gtiHierarchyFlags = 0;
			}
			return gtiHierarchyFlags;
		}

		public ushort GetMemoryViewIndex(ushort memoryLevelEnableFlags)
		{
			int index = 0;
			// find the view that matches the memory level
			foreach (CcsMemoryTypeDescriptor memType in listOfMemoryViews)
			{
				if (memType.MemoryLevelEnableFlags == memoryLevelEnableFlags)
				{
					index = listOfMemoryViews.IndexOf(memType);
					break;
				}
			}
			return (ushort)index;
		}

		public bool IsMemoryLevelCacheEnabled(ushort memoryLevelEnableFlags, ushort viewIndex) 
		{
			bool isCacheInHierarchy = false;
			CcsMemoryTypeDescriptor memoryView = null;
			if (memoryLevelEnableFlags == 0)
			{
				if (viewIndex == 0)
				{
					isCacheInHierarchy = true;
				}
			} 
			else if (viewIndex < ListOfMemoryViews.Count)
			{
				memoryView = (CcsMemoryTypeDescriptor)(ListOfMemoryViews[viewIndex]);
				foreach (CcsMemoryTypeDescriptor memType in memoryView.ListOfAssociatedMemTypes)
				{
					if (memType.IsCache && ((memType.MemoryLevelEnableFlags & memoryLevelEnableFlags) != 0))
					{
						isCacheInHierarchy = true;
						break;
					}
				}
			}

			return isCacheInHierarchy;
		}

        public ushort GetMemoryViewIndexFromGtiHitCode(ushort gtiHitCode)
        {
			int index = 0;
			// find the view that matches the Gti hit code
			foreach (CcsMemoryTypeDescriptor memType in listOfMemoryViews)
			{
				if ((memType.GtiMemHierarchyReadEnableFlags & gtiHitCode) != 0)
				{
					index = listOfMemoryViews.IndexOf(memType);
					break;
				}
			}
			return (ushort)index;
        }

        public CcsMemoryTypeDescriptor GetListOfMemoryTypesForGtiHitCode(Int64 adrs, bool includeAllNonCacheMemoryTypes, ushort gtiHitCode, ushort gtiEnabledMemLevelBits, ArrayList sortedListOfMemTypes)
        {
            CcsMemoryTypeDescriptor memType = null;
            sortedListOfMemTypes.Clear();
            
            foreach (CcsMemoryTypeDescriptor mType in ListOfMemoryTypes)
            {
                // we are evaluating the entire memory space
                if (includeAllNonCacheMemoryTypes)
                {
                    // check if Gti hit code matchaes memory type hierarchy
                    if ((mType.GtiMemHierarchyReadEnableFlags & gtiHitCode) != 0)
                    {
                        // if non-cache type or a cache with an enabled memory level
                        if ((!mType.IsCache && mType.IsAdrsInThisMemoryType(adrs)) ||
                            (((mType.GtiMemHierarchyReadEnableFlags & gtiEnabledMemLevelBits & gtiHitCode) != 0) && mType.IsCache))
                        {
                            sortedListOfMemTypes.Add(mType);
                        }
                    }
                }
                else // we are evaluating a selected memory position (i.e. adrs)
                {
                    if ((mType.GtiMemHierarchyReadEnableFlags & gtiEnabledMemLevelBits & gtiHitCode) != 0)
                    {
                        if (mType.IsCache || mType.IsAdrsInThisMemoryType(adrs))
                        {
                            sortedListOfMemTypes.Add(mType);
                        }
                    }
                }
            }

			if (sortedListOfMemTypes.Count == 0)
			{
				foreach (CcsMemoryTypeDescriptor mType in ListOfMemoryTypes)
				{
					if ((mType.GtiMemHierarchyReadEnableFlags & gtiEnabledMemLevelBits & gtiHitCode) != 0)
					{
						sortedListOfMemTypes.Add(mType);
						if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
							(adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs))
						{
							CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, false, "Incorrect XML address range definition: " +
								"GtiHitCode = 0x" + gtiHitCode.ToString("X") + ", adrs = 0x" + adrs.ToString("X8") + ", adrs not found in memory type " +
								mType.Name + ": StartAdrs = 0x" + mType.StartAddress.ToString("X8") +
								", EndAdrs = 0x" + mType.EndAddress.ToString("X8") + ", " + mType.ToString(),
								"CcsMemoryHierarchyHandler.GetListOfMemoryTypesForGtiHitCode", null, target.Info.StrTargetProcessorId);
						}
						// only need one reference for the failure to be found, these are just incorrect addresses for this memory, may have
						// done this for the specific purpose of having this memory type be visible on all select memory hirarchy windows
						break;
					}
				}
			}

			if (sortedListOfMemTypes.Count > 0)
			{
				// sort the list and take the first entry (i.e. highest hierarchy level)
				sortedListOfMemTypes.Sort();
				memType = (CcsMemoryTypeDescriptor)(sortedListOfMemTypes[0]);
			}

            return memType;
        }

        #region Private Variables

        private CcsTargetHandler target;
		private Int16 memoryPageNum;

        private ArrayList listOfMemoryLevels;
        private ArrayList listOfMemoryTypes;
		private ArrayList listOfTargetCaches;			// list of cache memory types
		private CcsRegisterList listOfRegHandlers;		// for now, the underlying registers used to support the memory hierarchy
														// must exist on the same block of memory as the hierarchy

		// view of the hierarchy of memory on the device (i.e. should match memory hierarchy window)
		private ArrayList listOfMemoryViews;
		// flags containing all bits for all hierarchy levels
		// NOTE: does NOT make assumption that flags are defined as 0x01, 0x02, 0x04...
		private ushort gtiHierarchyReadEnableFlags_AllLevels = 0x00;
        private ushort memoryLevelEnableFlags_AllLevels = 0x00;

		private ushort gtiHitCodeForExternalMemory = 0x00;			// this is the memory hierarchy level that would
																	// be tracked if we did not have external memory
																	// defined as one of the hierarchy levels
        #endregion
    }
}
