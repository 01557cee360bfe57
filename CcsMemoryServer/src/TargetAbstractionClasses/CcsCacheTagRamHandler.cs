/*
 * Reads one cache level's tag RAM from the target and answers which addresses are cached, dirty or
 * least recently used. The constructor reads cache settings from XML under the given root's Cache
 * element, picks the cache level from the memory type and sizes two structures: a flat list of
 * line descriptors and a list of per-set lists. GetCacheTagInfo refills the descriptors through
 * CopyTagRamData, which also files each line into its set and assigns way and LRU numbers;
 * ConvertToVirtualWayNumbers may then swap ways. Lookups hash an address to its set and, failing
 * that, scan every line read.
 */
#region Using Directives
using System;
using System.Collections;
using System.Diagnostics;
using System.Xml.XPath;

using CodeComposer;

using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.MemoryAttributeHandlers;
#endregion

namespace CcsMemoryServer.TargetAbstractionClasses 
{
    //###########################################################
    public class CcsCacheTagRamHandler
    //###########################################################
    {
        /// <summary>
        /// Level passed to ReadCacheTagRam; set once in the constructor from the memory type's
        /// hierarchy depth and data flag.
        /// </summary>
        private cache_level_t enumCacheLevel;
        private CcsMemoryTypeDescriptor memTypeObj;
        private CcsTargetHandler target = null;
        /// <summary>
        /// Stays null if the target has no DspTask or GetCacheTagRamReader throws; then
        /// IsCacheTagRamReadable is false and GetCacheTagInfo reads nothing.
        /// </summary>
        private ICacheTagRamReader cacheTagRamReader = null;

        /// <summary>
        /// Holds MaxNumCacheLines descriptor objects that are overwritten in place on each read;
        /// only the first numCacheLinesRead hold current data.
        /// </summary>
        private ArrayList listCacheLineDescriptors = null;
        private long numCacheLinesRead = 0;
        private long numMAUsInCache = 0;
        private bool isCacheDirtyBitAccessible = false;

        private int numWaysInCache = 0;
        private bool isLruSupported = false;
        /// <summary>
        /// Found by name among the decoders passed in; together with IsLruSupported it turns on the
        /// LRU way tracking in CopyTagRamData, and stays null when the name is missing or matches
        /// no decoder.
        /// </summary>
        private CcsRegisterDecoder lruBitToWayDecoder = null;

        /// <summary>
        /// One ArrayList per set, holding references to descriptors from listCacheLineDescriptors
        /// in way order; its count is MaxNumSetsInCache and is also the mask base in
        /// GetSetIdFromAdrs.
        /// </summary>
        private ArrayList listOfSets = null;


        //############################
        // constructor
        public CcsCacheTagRamHandler(CcsTargetHandler targetHdlr, CcsMemoryTypeDescriptor memType, string strXPathQueryRoot,
                                     XPathNavigator xPathNav, ArrayList listOfDecoders)
        //############################
        {
            string str;
            // All settings below are read relative to the Cache element under strXPathQueryRoot;
            // missing entries fall back to the given defaults.
            CcsXmlHelper xmlHelper = new CcsXmlHelper(strXPathQueryRoot + "Cache/", xPathNav);
            memTypeObj = memType;
            target = targetHdlr;
            try
            {
                // A failure to get the reader is logged and not rethrown, so the handler is still
                // built, only without tag RAM access.
                if (targetHdlr != null && targetHdlr.DspTask != null)
                    cacheTagRamReader = targetHdlr.DspTask.GetCacheTagRamReader();            
            }
            catch (Exception ex)
            {
                string strTargetId = "";
                if (targetHdlr != null)
                {
                    strTargetId = targetHdlr.Info.StrTargetProcessorId;
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception calling DspTask.GetCacheTagRamReader",
                                            "CcsCacheTagRamHandler xml constructor", ex, strTargetId);
            }

            listCacheLineDescriptors = new ArrayList();
            for (int ii = 0; ii < memTypeObj.MaxNumCacheLines; ii++)
            {
                listCacheLineDescriptors.Add(new CcsCacheLineDescriptor());
            }

            // enumCacheLevel implements "CACHE_LEVEL_T
            // typedef enum {
            //    CACHE_L1P=0,
            //    CACHE_L1D,
            //    CACHE_L2,
            //    CACHE_LEVEL_T_MAX} cache_level_t;
            if (memTypeObj.HierarchyDepth == 1)
            {
                if (memTypeObj.IsDataMemory)
                    enumCacheLevel = cache_level_t.CACHE_L1D;
                else
                    enumCacheLevel = cache_level_t.CACHE_L1P;
            }
            else
                enumCacheLevel = cache_level_t.CACHE_L2;

            // NumWaysInCache must be set before InitListOfSets, since MaxNumSetsInCache divides
            // the line count by it; the default of 1 gives one set per line.
            IsCacheDirtyBitAccessible = xmlHelper.GetBool("IsCacheDirtyBitAccessible", false);
            NumWaysInCache = xmlHelper.GetInt("NumWaysInCache", 1);
            IsLruSupported = xmlHelper.GetBool("IsLruSupported", false);
            if (IsLruSupported)
            {
                // An empty DecoderName leaves LRU way tracking off even when IsLruSupported is
                // true; a name that matches no decoder is logged and has the same effect.
                str = xmlHelper.GetString("DecoderName", "");
                if (str.Length > 0)
                {
                    foreach (CcsRegisterDecoder decoder in listOfDecoders)
                    {
                        if (decoder.Name.Equals(@str))
                        {
                            lruBitToWayDecoder = decoder;
                            break;
                        }
                    }
                    if (lruBitToWayDecoder == null)
                    {
                          CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                                  MemTypeObj.Name + " cache tag ram decoder - lru to way map decoder [xml:" + str + "] not found in list of decoders",
                                  "CcsCacheTagRamHandler constructor");
                    }
                }
            }
            listCacheLineDescriptors = new ArrayList();
            for (int ii = 0; ii < memTypeObj.MaxNumCacheLines; ii++)
            {
                listCacheLineDescriptors.Add(new CcsCacheLineDescriptor());
            }

            // Example: with 512 lines and 2 ways, 256 empty set lists are created.
            listOfSets = new ArrayList();
            InitListOfSets();
        }



        //######################################
        // constructor
        public CcsCacheTagRamHandler(CcsCacheTagRamHandler objToCopyFrom)
        //######################################
        {
            // Shares the target, memory type and decoder with the source but gets its own reader
            // and new descriptor objects built from the source's, so reading tag RAM into the copy
            // does not overwrite the source's lines.
            target = objToCopyFrom.target;
            memTypeObj = objToCopyFrom.MemTypeObj;
            try
            {
                if (target != null && target.DspTask != null)
                    cacheTagRamReader = target.DspTask.GetCacheTagRamReader();     
            }
            catch (Exception ex)
            {
                string strTargetId = "";
                if (target != null)
                {
                    strTargetId = target.Info.StrTargetProcessorId;
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception calling DspTask.GetCacheTagRamReader",
                                            "CcsCacheTagRamHandler copy constructor", ex, strTargetId);
            }
                   

            isCacheDirtyBitAccessible = objToCopyFrom.isCacheDirtyBitAccessible;
            isLruSupported = objToCopyFrom.IsLruSupported;
            // numWaysInCache is copied before InitListOfSets for the same reason as in the XML
            // constructor.
            numWaysInCache = objToCopyFrom.NumWaysInCache;
            enumCacheLevel = objToCopyFrom.enumCacheLevel;
            lruBitToWayDecoder = objToCopyFrom.LruBitToWayDecoder;
            numCacheLinesRead = objToCopyFrom.NumCacheLinesRead;

            listCacheLineDescriptors = new ArrayList();
            for (int ii = 0; ii < objToCopyFrom.ListCacheLineDescriptors.Count; ii++)
            {
                CcsCacheLineDescriptor tagRamItem = new CcsCacheLineDescriptor(objToCopyFrom.ListCacheLineDescriptors[ii] 
                                                                                        as CcsCacheLineDescriptor);
                listCacheLineDescriptors.Add(tagRamItem);
            }

            listOfSets = new ArrayList();
            InitListOfSets();
            // Sets are rebuilt from each copied line's stored CacheSetId in list order; a set id
            // at or beyond the set count is skipped, as in CopyTagRamData.
            for (int ii = 0; ii < numCacheLinesRead; ii++)
            {
                CcsCacheLineDescriptor copiedItem = listCacheLineDescriptors[ii] as CcsCacheLineDescriptor;
                if (copiedItem.CacheSetId < listOfSets.Count)
                {
                    (listOfSets[(int)copiedItem.CacheSetId] as ArrayList).Add(copiedItem);
                }
            }
        }


        //###########################################
        public bool IsCacheTagRamReadable 
        //###########################################
        {
            get
            {
                bool isTagRamReadable = false;
                if (cacheTagRamReader != null) isTagRamReadable = true;
                return isTagRamReadable;
            }
        }
 
        //###################################################
        public ArrayList ListCacheLineDescriptors
        //###################################################
        {
            get { return listCacheLineDescriptors; }
        }
  
        //###########################################
        public long NumCacheLinesRead 
        //###########################################
        {
            get { return numCacheLinesRead; }
            set { numCacheLinesRead = value; }
        }
 
        //###########################################
        public long NumMAUsInCache 
        //###########################################
        {
            get { return numMAUsInCache; }
            set { numMAUsInCache = value; }
        }

        //###########################################
        public CcsMemoryTypeDescriptor MemTypeObj
        //###########################################
        {
            get { return memTypeObj; }
        }
    
        //###########################################
        public bool IsCacheDirtyBitAccessible
        //###########################################
        {
            get { return isCacheDirtyBitAccessible; }
            set { isCacheDirtyBitAccessible = value; }
        }
    
        //###########################################
        public int NumWaysInCache
        //###########################################
        {
            get { return numWaysInCache; }
            set { numWaysInCache = value; }
        }

        //###########################################
        public bool IsLruSupported
        //###########################################
        {
            get { return isLruSupported; }
            set { isLruSupported = value; }
        }

        //###########################################
        public CcsRegisterDecoder LruBitToWayDecoder
        //###########################################
        {
            get { return lruBitToWayDecoder; }
        }



        //##################################################
        public int MaxNumSetsInCache
        //##################################################
        {
            get
            {
                int maxNumSetsInCacheLevel = 0;
                if (NumWaysInCache != 0)
                {
                    // Integer division: 512 lines over 2 ways gives 256 sets, 500 over 3 gives
                    // 166; zero ways yields 0 sets instead of dividing by zero.
                    maxNumSetsInCacheLevel = MemTypeObj.MaxNumCacheLines / NumWaysInCache;
                }
                return maxNumSetsInCacheLevel;
            }
        }


        //###############################################
        protected ArrayList ListOfSets
        //###############################################
        {
            get { return listOfSets; }
        }



        //###########################################
        public virtual void GetCacheTagInfo()
        //###########################################
        {
            // The size is refreshed on every call; a size of 0 or a missing reader skips the read,
            // leaving the descriptors as they were but the set lists emptied by ClearListOfSets.
            numMAUsInCache = memTypeObj.CacheSizeInMAUs;
            int maxNumLines = memTypeObj.NumCacheLines;

            ClearListOfSets();

            if (numMAUsInCache > 0 && cacheTagRamReader != null)
            {
                Object tagRamData;
                tag_ram_error_intf_t tagRamErrorCode = tag_ram_error_intf_t.TAG_RAM_ERROR_INTF_NONE;
                // Asks for NumCacheLines lines; CopyTagRamData indexes the descriptor list by
                // line, so this count must not exceed the MaxNumCacheLines descriptors allocated.
                // A return value of 0 is taken as success, and anything else leaves the previous
                // data in place.
                System.Int32 returnValue = cacheTagRamReader.ReadCacheTagRam(enumCacheLevel, (uint)maxNumLines, out tagRamData, out tagRamErrorCode);
                if (returnValue == 0)
                {
                    numCacheLinesRead = CopyTagRamData((Array)tagRamData, listCacheLineDescriptors, maxNumLines);
                    // The memory type's own flag decides this pass, separately from the LRU
                    // tracking inside CopyTagRamData, and it uses the way count of the memory
                    // type's handler.
                    if (memTypeObj.IsVirtualWayConversionEnabled)
                        ConvertToVirtualWayNumbers(listCacheLineDescriptors, memTypeObj.CacheTagRamHandler.NumWaysInCache);                    
                }

                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                {
                    // A short read is logged at Info level and a full read at Verbose, both only
                    // when the memory server's trace switch has Info enabled.
                    if (maxNumLines != numCacheLinesRead)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                                                    "GetCacheTagInfo for " + memTypeObj.Name + ": NumCacheLinesRead = "
                                                    + NumCacheLinesRead.ToString()+ "[expected " + maxNumLines.ToString() + "]",
                                                    "CcsCacheTagRamHandler.GetCacheTagInfo", null,target.Info.StrTargetProcessorId);
                    }
                    else
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false,
                                                    "GetCacheTagInfo for " + memTypeObj.Name + ": NumCacheLinesRead = "
                                                    + NumCacheLinesRead.ToString(),
                                                    "CcsCacheTagRamHandler.GetCacheTagInfo", null,target.Info.StrTargetProcessorId);
                }
            }
        }


        //#################################################################################
        private int CopyTagRamData(Array src, ArrayList dst, long numLines)
        //#################################################################################
        {
            // Any null argument or a non-positive count throws ArgumentException, which is outside
            // the try block and so reaches GetCacheTagInfo's caller.
            if (src == null || dst == null || numLines <= 0)
            {
                throw new ArgumentException();
            }

            int itemLength = 6; // length of data for one cache line converted by tag ram reader

            Array cacheLineAdrsSetId = new uint[2];
            Array staticInfo = new byte[3];
            Array accessError = new int[2];
            ArrayList listForSetNum = null;
            
            short lastLruWay = -1;
            CcsCacheLineDescriptor lruLineDescriptor = null;
            CcsCacheLineDescriptor tagRamItem = null;

            int numValidEntriesCopied = 0;

            // LRU way tracking needs both the XML flag and a decoder that was found; this local
            // flag is separate from the memory type's IsVirtualWayConversionEnabled.
            bool isVirtualWayConversionEnabled = IsLruSupported && lruBitToWayDecoder != null;

            try
            {
                for (int ii = 0; ii < numLines; ii++)
                {

                    tagRamItem = dst[ii] as CcsCacheLineDescriptor;

                    System.Array.Copy(src, ii * itemLength + 0/*copy from index*/, cacheLineAdrsSetId, 0/*copy to index*/, 2/*copy count*/);
                    tagRamItem.CacheSetId = (uint)cacheLineAdrsSetId.GetValue(1);
                    if (isVirtualWayConversionEnabled)
                    {
                        if (ii >= NumWaysInCache && (ii % NumWaysInCache) == 0) //reset 
                        {
                            for (int jj = ii - NumWaysInCache; jj < ii; jj++)
                            {
                                lruLineDescriptor = dst[jj] as CcsCacheLineDescriptor;
                                lruLineDescriptor.LruWay = lastLruWay;
                            }
                            lastLruWay = -1;
                        }
                    }

                    System.Array.Copy(src, ii * itemLength + 2/*copy from index*/, staticInfo, 0/*copy to index*/, 3/*copy count*/);
                    tagRamItem.ValidBit = (byte)staticInfo.GetValue(0);
                    // An invalid line keeps whatever LineAdrs it held from an earlier read, while
                    // its other fields are overwritten.
                    if (tagRamItem.ValidBit != 0)
                    {
                        tagRamItem.LineAdrs = (uint)cacheLineAdrsSetId.GetValue(0);
                    }
                    tagRamItem.DirtyBit = (byte)staticInfo.GetValue(1);
                    tagRamItem.LruValue = (byte)staticInfo.GetValue(2);

                    System.Array.Copy(src, ii * itemLength + 5/*copy from index*/, accessError, 0/*copy to index*/, 1/*copy count*/);
                    tagRamItem.TagRamError = (int)accessError.GetValue(0);

                    // NOTE: VALID means line adrs is in cache
                    // dirty tells whether write back is necessary to update L2 or ext mem 

                    numValidEntriesCopied++;
                    // The count above rises for every line handled, valid or not, so it equals
                    // numLines unless an exception stops the loop. A line whose set id is in range
                    // is appended to its set, and its way number is its position there; e.g. the
                    // third line filed into set 5 gets way 2.
                    if (tagRamItem.CacheSetId < listOfSets.Count)
                    {
                        listForSetNum = listOfSets[(int)tagRamItem.CacheSetId] as ArrayList;
                        tagRamItem.WayNumber = (uint)listForSetNum.Count;
                        listForSetNum.Add(tagRamItem);
                    }

                    // Only a valid line with a nonzero LRU value is recorded; if several in a
                    // group qualify, the last one wins, using the way number just assigned.
                    if (isVirtualWayConversionEnabled && tagRamItem.ValidBit != 0 && tagRamItem.LruValue != 0)
                    {
                        lastLruWay = (short)tagRamItem.WayNumber;
                    }
                } // for (int ii=0; ii<numItems; ii++)
                if (isVirtualWayConversionEnabled)
                {
                    // The last group has no following boundary, so its lines get the LRU way here;
                    // numLines must be at least NumWaysInCache or the start index is negative.
                    for (int ii = (int)numLines - NumWaysInCache; ii < (int)numLines; ii++)
                    {
                        lruLineDescriptor = dst[ii] as CcsCacheLineDescriptor;
                        lruLineDescriptor.LruWay = lastLruWay;
                    }
                }
            }
            catch (Exception ex)
            {
                 // Errors while copying are logged and not rethrown; the count returned covers the
                 // lines handled before the failure.
                 CcsMemoryServerMgr.TraceLog(false,TraceLevel.Error,false,
                     "Exception copying tag RAM data into list of cache line descriptors","CcsCacheTagRamHandler.CopyTagRamData",
                     ex, target.Info.StrTargetProcessorId);
            }

            return numValidEntriesCopied;
        } // CopyTagRamData


        //####################################
        private void InitListOfSets()
        //####################################
        {
            ArrayList aSetElement = null;
            // Inner lists are emptied before the outer list is cleared and rebuilt, so any holder
            // of an old set list also sees it empty; the new set count follows the current
            // MaxNumSetsInCache.
            ClearListOfSets();
            listOfSets.Clear();
            for (int nn = 0; nn < MaxNumSetsInCache; nn++)
            {
                aSetElement = new ArrayList();
                listOfSets.Add(aSetElement);
            }

        }

        //####################################
        private void ClearListOfSets()
        //####################################
        {
            // Keeps the number of sets and only empties each one, unlike InitListOfSets.
            foreach (ArrayList aSetElement in listOfSets)
            {
                aSetElement.Clear();
            }
        }

        //################################
        protected void RefreshListOfSets()
        //################################
        {
            ArrayList listForSetNum = null;

            InitListOfSets();

            int listCount = 0; 
            foreach (CcsCacheLineDescriptor tagRamItem in listCacheLineDescriptors)
            {
                // Unlike CopyTagRamData, the set comes from the line address rather than the
                // stored CacheSetId, and way numbers are reassigned in list order; only the first
                // NumCacheLines descriptors are filed.
                int setIndex = (int)GetSetIdFromAdrs(tagRamItem.LineAdrs);

                listForSetNum = listOfSets[setIndex] as ArrayList;
                tagRamItem.WayNumber = (uint)listForSetNum.Count;
                listForSetNum.Add(tagRamItem);

                listCount++;
                if (listCount >= memTypeObj.NumCacheLines) break;
            }
        }

        //###########################################
        public bool IsCachedAdrsLeastRecentlyUsed(long adrs)
        //###########################################
        {
            bool adrsIsLruEntry = false;

            CcsCacheLineDescriptor cacheLineDescriptor = GetCacheLineContainingAdrs(adrs,false);
            if (cacheLineDescriptor != null && IsLruSupported && cacheLineDescriptor.ValidBit!= 0)
            {
                // The line is the LRU entry when the LRU way recorded for its group equals its own
                // way number; a group with no LRU line holds -1, which matches no way.
                if (cacheLineDescriptor.LruWay == (short)cacheLineDescriptor.WayNumber)
                    adrsIsLruEntry = true;
            }
            return adrsIsLruEntry;
        }

        //###########################################
        public bool IsAdrsInCache(long adrs)
        //###########################################
        {
            bool adrsInCache = false;
            
            CcsCacheLineDescriptor cacheLineDescriptor = GetCacheLineContainingAdrs(adrs,false);
            if (cacheLineDescriptor != null && cacheLineDescriptor.ValidBit != 0)
            {
                adrsInCache = true;
            }
            return adrsInCache;
        }

        //###########################################
        public bool IsCacheLineDirty(long adrs)
        //###########################################
        {
            bool adrsIsDirty = false;

            CcsCacheLineDescriptor cacheLineDescriptor = GetCacheLineContainingAdrs(adrs,false);
            // Without dirty-bit access every address reports clean; the valid bit is not consulted
            // here.
            if (cacheLineDescriptor != null && IsCacheDirtyBitAccessible)
            {
               if (cacheLineDescriptor.DirtyBit != 0) 
                    adrsIsDirty = true;
            }
            return adrsIsDirty;
        }


        //#################################################
        public CcsCacheLineDescriptor GetCacheLineContainingAdrs(long adrs,bool usePreviousLineAdrs)
        //#################################################
        {
            CcsCacheLineDescriptor cacheLineContainingAdrs = null;
            bool success = false;
            // Searches the address's set first; a line matches when its start address is at most
            // adrs and adrs lies before start plus CacheLineSize, e.g. with a 64 MAU line at
            // 0x2000, addresses 0x2000 through 0x203F match. Valid bits are not consulted, so
            // callers check ValidBit themselves.
            long setIndex = GetSetIdFromAdrs(adrs);
            ArrayList setElements = listOfSets[(int)setIndex] as ArrayList;
            uint lineAdrs = 0;
            foreach (CcsCacheLineDescriptor cacheLineDescriptor in setElements)
            {
                cacheLineContainingAdrs = cacheLineDescriptor;
                // With usePreviousLineAdrs the match uses each line's PreviousLineAdrs instead of
                // its current address.
                if (!usePreviousLineAdrs)
                {
                    lineAdrs = cacheLineDescriptor.LineAdrs;
                }
                else
                {
                    lineAdrs = cacheLineDescriptor.PreviousLineAdrs;
                }
                if (lineAdrs <= adrs && (lineAdrs + MemTypeObj.CacheLineSize) > adrs)
                {   // found entry
                    success = true;
                    break;
                }
            } // foreach (CcsCacheLineEntry cacheLineDescriptor in setElements)

            // When the set holds no match, every line read is scanned, which also finds lines
            // filed under a set id the address hash would not give; the result is null only if
            // that also fails.
            if (!success)
            {
                cacheLineContainingAdrs = null;
                cacheLineContainingAdrs = GetCacheLineByBruteForceSearch(adrs,usePreviousLineAdrs);
                if (cacheLineContainingAdrs!=null) success = true;
            }

            return cacheLineContainingAdrs;
        }



        //#################################################
        public long GetSetIdFromAdrs(long adrs)
        //#################################################
        {
            long tmpSetId;
            // The set id is the address shifted right by the memory type's shift and masked with
            // the set count minus one, which acts as a modulo only when the set count is a power
            // of two. Example: shift 5 and 64 sets, adrs 0x1234 gives 145, and masking with 63
            // gives 17.
            tmpSetId = adrs >> MemTypeObj.NumBitsToRightShiftAdrsToGetSetId;

            // mask out ...
            tmpSetId = tmpSetId & (long)(listOfSets.Count -1);
            return tmpSetId;
        }

 
        //#################################################################
        public bool ConvertToVirtualWayNumbers(ArrayList cacheLineList, int numWaysPerSet)
        //#################################################################
        {
            bool success = false;

            // currently this is only valid for 2 ways per set
            // and should only be used for the L2 cache
            if (numWaysPerSet == 2 && cacheLineList.Count >= 4)
            {
                success = true;

                cacheLineList.Sort();  // uses CompareTo to sort by way-num, then set-num
                 
                long adrsValueA = 0;
                long adrsValueB = 0;
                long adrsValueC = 0;
                long adrsValueD = 0;

                long diffForOldOrder1 = 0;
                long diffForOldOrder2 = 0;
                long diffForNewOrder1 = 0;
                long diffForNewOrder2 = 0;

                CcsCacheLineDescriptor cacheLineA = cacheLineList[0] as CcsCacheLineDescriptor;
                CcsCacheLineDescriptor cacheLineB = cacheLineList[1] as CcsCacheLineDescriptor;

                CcsCacheLineDescriptor cacheLineC = null;
                CcsCacheLineDescriptor cacheLineD = null;

                bool cacheLinesAreOccupied1 = false;
                bool cacheLinesAreOccupied2 = false;

                // start at set 1 
                for (int ii = numWaysPerSet; ii <= cacheLineList.Count - numWaysPerSet; ii += numWaysPerSet)
                {
                    cacheLineC = cacheLineList[ii] as CcsCacheLineDescriptor;
                    cacheLineD = cacheLineList[(ii+1)] as CcsCacheLineDescriptor;

                    if (cacheLineA.ValidBit > 0 || cacheLineB.ValidBit > 0) cacheLinesAreOccupied1 = true;
                    else cacheLinesAreOccupied1 = false;

                    if (cacheLineC.ValidBit > 0 || cacheLineD.ValidBit > 0) cacheLinesAreOccupied2 = true;
                    else cacheLinesAreOccupied2 = false;


                    if (cacheLinesAreOccupied1 && cacheLinesAreOccupied2 != false)
                    {
                        if (cacheLineA.ValidBit > 0) adrsValueA = cacheLineA.LineAdrs;
                        else adrsValueA = long.MaxValue;

                        if (cacheLineB.ValidBit > 0) adrsValueB = cacheLineB.LineAdrs;
                        else adrsValueB = long.MaxValue;

                        if (cacheLineC.ValidBit > 0) adrsValueC = cacheLineC.LineAdrs;
                        else adrsValueC = long.MaxValue;

                        if (cacheLineD.ValidBit > 0) adrsValueD = cacheLineD.LineAdrs;
                        else adrsValueD = long.MaxValue;

                        diffForOldOrder1 = Math.Abs(adrsValueC - adrsValueA);
                        diffForOldOrder2 = Math.Abs(adrsValueD - adrsValueA);

                        diffForNewOrder1 = Math.Abs(adrsValueC - adrsValueB);
                        diffForNewOrder2 = Math.Abs(adrsValueD - adrsValueB);

                        if ((diffForOldOrder2 < diffForOldOrder1 && diffForOldOrder2 < diffForNewOrder2) ||
                             (diffForNewOrder1 < diffForOldOrder1 && diffForNewOrder1 < diffForNewOrder2))
                        {
                            SwapWays(cacheLineC, cacheLineD);
                            // After a swap D holds the first way, so it becomes A for the next
                            // pair and C becomes B.
                            cacheLineA = cacheLineD;
                            cacheLineB = cacheLineC;
                        }
                        else 
                        {
                            cacheLineA = cacheLineC;
                            cacheLineB = cacheLineD;
                        }

                    } 
                    else
                    {
                        cacheLineA = cacheLineC;
                        cacheLineB = cacheLineD;
                    } // if (cacheLinesAreOccupied1 && cacheLinesAreOccupied2 != false)

                }

                cacheLineList.Sort();
            } // if (numWaysPerSet == 2 && cacheLineList.Count >= 4)

            return success;
        } // ConvertToVirtualWayNumbers


        //#####################################################
        public void SwapWays(CcsCacheLineDescriptor cacheLineA, CcsCacheLineDescriptor cacheLineB)
        //#####################################################
        {
            // Exchanges the two lines' way numbers while keeping LruWay pointing at the same line.
            // Example: A way 0, B way 1, LruWay 0; afterwards A has way 1, B way 0, and both
            // LruWay values are 1, still naming A. An LruWay of -1 stays -1 on both.
            uint waySave = cacheLineA.WayNumber;

            if (cacheLineA.LruWay == (short)cacheLineA.WayNumber)
            {
                cacheLineA.LruWay = (short)cacheLineB.WayNumber;
                cacheLineB.LruWay = (short)cacheLineB.WayNumber;
            }
            else if (cacheLineA.LruWay == (short)cacheLineB.WayNumber)
            {
                cacheLineA.LruWay = (short)cacheLineA.WayNumber;
                cacheLineB.LruWay = (short)cacheLineA.WayNumber;
            }
            cacheLineA.WayNumber = cacheLineB.WayNumber;
            cacheLineB.WayNumber = waySave;
            cacheLineB.LruWay = cacheLineA.LruWay;
        }


        //#############################################################
        public CcsCacheLineDescriptor GetCacheLineByBruteForceSearch(long adrs, bool usePreviousLineAdrs)
        //#############################################################
        {
            CcsCacheLineDescriptor cacheLineDescriptor = null;
            bool success = false;
            uint lineAdrs = 0;

            // Only the first numCacheLinesRead descriptors are searched; entries beyond them hold
            // data from earlier reads or none.
            for (int ii = 0; ii < numCacheLinesRead; ii++)
            {
                cacheLineDescriptor = listCacheLineDescriptors[ii] as CcsCacheLineDescriptor;
                if (!usePreviousLineAdrs)
                {
                    lineAdrs = cacheLineDescriptor.LineAdrs;
                }
                else
                {
                    lineAdrs = cacheLineDescriptor.PreviousLineAdrs;
                }
                if (lineAdrs <= adrs && (lineAdrs + MemTypeObj.CacheLineSize) > adrs)
                {   // found entry containing adrs
                    success = true;
                    break;
                }
            }
            if (!success)
                cacheLineDescriptor = null;
            return cacheLineDescriptor;

        }


        //#####################################################
        public int GetNumValidCacheLines()
        //#####################################################
        {
            int nValidCacheLines = 0;

            int listCount = 0;
            // Counts valid lines among the first NumCacheLines descriptors, regardless of how many
            // the last read returned.
            foreach (CcsCacheLineDescriptor cacheLineDescriptor in listCacheLineDescriptors)
            {
                if (cacheLineDescriptor.ValidBit != 0) nValidCacheLines++;
                listCount++;
                if (listCount >= memTypeObj.NumCacheLines) break;
            }

            return nValidCacheLines;
        }

        //#########################
        public override string ToString()
        //#################################
        {
            string strAllEntries = "";
            // One descriptor per line, each followed by a newline; the result is an empty string
            // when nothing has been read.
            for (int ii = 0; ii < NumCacheLinesRead; ii++)
            {
                strAllEntries = strAllEntries + (listCacheLineDescriptors[ii] as CcsCacheLineDescriptor).ToString() + "\n";
            }

            return strAllEntries;
        }
    } // end of class CcsCacheTagRamHandler



}
