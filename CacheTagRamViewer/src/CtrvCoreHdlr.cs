/*
 * Reads the cache tag RAM of one processor core and turns it into a list of cache line handlers,
 * either one row per cache line or one row per program symbol. Lines are filtered by address
 * range, dirty state, changed state and validity. In differences mode, valid lines are grouped
 * into merged address regions and one memory server read is issued per region. Each completion
 * marks the lines whose cached data differs from memory, and OnMemoryAnalysisComplete is raised
 * once the outstanding count reaches zero. Target run, halt, connect and disconnect events update
 * the control panel and raise OnRefreshRequired. Progress is reported by setting ProgressBarCmd,
 * which raises UpdateProgressBar so subscribers can read the command and the values from this
 * object.
 */
#region

using System;
using System.Diagnostics;
using System.Windows.Forms;
using CcsMemoryServer;
using CcsMemoryServer.MemoryAnalyzers;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;
using CodeComposer;
using CcsMemoryServerCOMInterface;
using CacheTagRamViewer.Factories;
using CacheTagRamViewer.Properties;
using CacheTagRamViewer.VirtualGrid;

#endregion

namespace CacheTagRamViewer
{
    /// <summary>
    /// Acts as the memory request client for its own region reads: CacheCoherencyAnalysis passes
    /// this object as both the handler and the callback, so completions arrive in
    /// OnCcsMemoryRequestCompleteHandler.
    /// </summary>
    public class CtrvCoreHdlr :
        IProgressBarUpdater, IDisposable,
        ICcsMemoryRequestClient
    {
        #region Types

        /// <summary>
        /// isTargetAboutToRun is true from the running event, false from the halted event, and the
        /// current IsRunning value when the displayed caches change.
        /// </summary>
        public delegate void OnRefreshRequiredHandler(
            object sender, bool isTargetAboutToRun, EventArgs args);

        #endregion

        #region Fields

        /// <summary>
        /// Raised on every assignment to ProgressBarCmd, including GetProperties and repeated
        /// values, so handlers must read ProgressBarCmd to tell what changed.
        /// </summary>
        public event EventHandler UpdateProgressBar;

        private CtrvPropertyMgr propertyMgr = null;
        private CtrvCacheLineHdlrFactory cacheLineHdlrFactory = null;
        private CtrvGridController gridController = null;
        private CtrvAdrsRegionFactory adrsRegionFactory = null;
        private CtrvAdrsRegionMergeList adrsRegionMergeList = null;
        private ICcsMemoryRequestParameters memoryServerRequestParams = null;
        /// <summary>
        /// Set to the number of merged regions before any region read is issued, decremented once
        /// per completion and never taken below zero; reaching zero raises
        /// OnMemoryAnalysisComplete.
        /// </summary>
        private int numOutstandingMemoryServerRequests = 0;
        private CtrvDspTaskItem dspTaskItem = null;
        private CtrvSymbolDisplayHdlrFactory symbolDisplayHdlrFactory = null;
        private CtrvCacheControlPanel controlPanel = null;
        private CtrvListOfCacheLineHdlrs listOfCacheLineHdlrs = null;

        private CtrvProperties properties = null;

        /// <summary>
        /// Supplies the Min/Max address bounds used by every filter here and the difference
        /// analyzers; it can be replaced through the PerCoreProperties setter.
        /// </summary>
        private CtrvPerCoreProperties perCoreProperties = null;
        private String strCoreId = "0";
        private String strTargetProcessorId = "";

        /// <summary>
        /// When true, the read methods neither reset the current value nor set the maximum, so
        /// several cores can add their progress onto one bar.
        /// </summary>
        private bool isProgressBarShared = false;
        private int maxProgress = 0;
        private int currentProgress = 0;
        private string progressDescription = "";
        private EnumProgressBarUpdateCmd progressBarCmd = EnumProgressBarUpdateCmd.None;

        private bool disposed = false;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// properties and perCoreProperties must be assigned before controlPanel.Config, because
        /// that call reads the display bounds from PerCoreProperties.
        /// </summary>
        public CtrvCoreHdlr(CtrvDspTaskItem dspTaskItem,
            CtrvPropertyMgr propertyMgr, CtrvGridController gridController, Panel cacheControlPanelParent)
        {
            //Add a handler to receive target halted events, so we can update the cache view when the target is halted.
            this.dspTaskItem = dspTaskItem;

            this.dspTaskItem.OnSymbolRefreshRequiredEvent +=
                new EventHandler(dspTaskItem_OnSymbolRefreshRequiredEvent);

            // DspTaskItem returns the field assigned just above, so these subscriptions go to the
            // same object as dspTaskItem.
            DspTaskItem.OnTargetRunningEvent +=
                new EventHandler(DspTaskItem_OnTargetRunningEvent);
            DspTaskItem.OnTargetHaltedEvent +=
                new EventHandler(DspTaskItem_OnTargetHaltedEvent);

            // Connect and disconnect share one handler, which only redraws the target state in the
            // control panel and requests no refresh.
            DspTaskItem.OnTargetConnected +=
                new EventHandler(DspTaskItem_OnTargetStateChanged);
            DspTaskItem.OnTargetDisconnected +=
                new EventHandler(DspTaskItem_OnTargetStateChanged);

            DspTaskItem.OnMemoryTypeDescriptorsUpdated +=
                new EventHandler(DspTaskItem_OnMemoryTypeDescriptorsUpdated);

            strCoreId = dspTaskItem.StrCoreId;
            strTargetProcessorId = dspTaskItem.TaskName;

            this.propertyMgr = propertyMgr;
            properties = propertyMgr.Properties;
            perCoreProperties = properties.GetPerCoreProperties(strCoreId);

            this.gridController = gridController;

            // The read methods add handlers to this list, and CreateCacheLineHdlr looks up
            // existing entries by current or previous line address before it creates new ones.
            listOfCacheLineHdlrs = new CtrvListOfCacheLineHdlrs(dspTaskItem, this);
            // Both factories are shared instances obtained through GetInstance rather than created
            // per core.
            cacheLineHdlrFactory = CtrvCacheLineHdlrFactory.GetInstance();
            symbolDisplayHdlrFactory = CtrvSymbolDisplayHdlrFactory.GetInstance();

            //Create the cache control panel.
            controlPanel = new CtrvCacheControlPanel(cacheControlPanelParent);
            controlPanel.Config(this, PerCoreProperties.MinAdrsToDisplay,
                PerCoreProperties.MaxAdrsToDisplay);
            // A change to the set of caches shown raises OnRefreshRequired through
            // controlPanel_OnCachesToDisplayChanged.
            controlPanel.OnCachesToDisplayChanged +=
                new EventHandler(controlPanel_OnCachesToDisplayChanged);

            //Address region factory.
            adrsRegionFactory = new CtrvAdrsRegionFactory();
            // Filled by CacheCoherencyAnalysis with one region per valid line, then merged so that
            // adjacent lines share one memory read.
            adrsRegionMergeList = new CtrvAdrsRegionMergeList();

            //Create the memory server request paramaters.
            memoryServerRequestParams = new CcsMemoryRequestParameters
                ((short) 0,                                     //Client tag DWORD = 0.
                enumDspValueType.DSP_VALUE_TYPE_NONE,           //Don't perform assisted-analysis.
                EnumMemoryViews.MemoryView_HostUpdateOnly,      //Instruct the server not to notify clients.
                (short) 0,                                      //Specify memory level w/in attribute block.
                DSP_VALUE_FMT.DSP_VALUE_FMT_DEFAULT,
                (ushort) 0);                                    //Not using this anymore - value not used by server.

            memoryServerRequestParams.ClientOwnedGuiProperties = perCoreProperties.ClientOwnedProperties;
            memoryServerRequestParams.SelectedAdrsGuiProperties = propertyMgr.SelectedAdrsProperties;
        }

        #endregion

        #region Properties

        public CtrvDspTaskItem DspTaskItem
        {
            get
            {
                return dspTaskItem;
            }
        }

        public CtrvSymbolDisplayHdlrFactory SymbolDisplayHdlrFactory
        {
            get
            {
                return symbolDisplayHdlrFactory;
            }
        }

        public CtrvCacheControlPanel ControlPanel
        {
            get
            {
                return controlPanel;
            }
        }

        public CtrvListOfCacheLineHdlrs ListOfCacheLineHdlrs
        {
            get
            {
                return listOfCacheLineHdlrs;
            }
        }

        public CtrvProperties Properties
        {
            get
            {
                return properties;
            }
        }

        public CtrvPerCoreProperties PerCoreProperties
        {
            get
            {
                return perCoreProperties;
            }

            set
            {
                perCoreProperties = value;
            }
        }

        public String StrCoreId
        {
            get
            {
                return strCoreId;
            }
        }

        public String StrTargetProcessorId
        {
            get
            {
                return strTargetProcessorId;
            }
        }

        /// <summary>
        /// Returns false when there is no task item; otherwise it queries the memory server target
        /// each time, and ReadCacheTagRam calls it once per cache line.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                bool state = false;

                if (DspTaskItem != null)
                {
                    state = DspTaskItem.MemoryServer.Target.Running;
                }

                return (state);
            }
        }

        /// <summary>
        /// Returns true when there is no task item, so TargetState then reports Disconnected before
        /// it would dereference the missing task item.
        /// </summary>
        public bool IsDisconnected
        {
            get
            {
                bool state = true;

                if (DspTaskItem != null)
                {
                    state = DspTaskItem.MemoryServer.Target.Disconnected;
                }

                return (state);
            }
        }

        /// <summary>
        /// For a halted target the program counter is shown in hex, for example a PC of 4096 gives
        /// "PC = 0x1000".
        /// </summary>
        public String StrTargetStatus
        {
            get
            {
                String strTargetStatus = "";

                switch (TargetState)
                {
                    case EnumTargetStates.Connected:
                        strTargetStatus = "Connected";
                        break;
                    case EnumTargetStates.Disconnected:
                        strTargetStatus = "Disconnected";
                        break;
                    case EnumTargetStates.Running:
                        strTargetStatus = "Running";
                        break;
                    case EnumTargetStates.Halted:
                        //Get program counter.
                        if (DspTaskItem.PC >= 0)
                        {
                            strTargetStatus = "PC = 0x" + DspTaskItem.PC.ToString("X");
                        }
                        else
                        {
                            strTargetStatus = "Halted";
                        }
                        break;
                    case EnumTargetStates.NotInitialized:
                        strTargetStatus = "Not Initialized";
                        break;
                }

                return (strTargetStatus);
            }
        }

        /// <summary>
        /// Checks in order of precedence: disconnected, then running, then halted. A connected,
        /// stopped target with a negative PC stays Connected.
        /// </summary>
        public EnumTargetStates TargetState
        {
            get
            {
                EnumTargetStates state = EnumTargetStates.Connected;

                if (IsDisconnected)
                {
                    state = EnumTargetStates.Disconnected;
                }
                else if (IsRunning)
                {
                    state = EnumTargetStates.Running;
                }
                else if (DspTaskItem.PC >= 0)
                {
                    state = EnumTargetStates.Halted;
                }

                return (state);
            }
        }
        /// <summary>
        /// This gets the actual number of cache lines on the current target.
        /// </summary>
        /// <returns>Number of cache lines used by this target.</returns>
        public int GetNumActiveCacheLines()
        {
            // Sums NumCacheLinesRead over every displayed cache, whether or not that cache is
            // enabled or the target is running.
            int numCacheLines = 0;
            foreach (CcsMemoryTypeDescriptor memType in controlPanel.ListOfCachesToDisplay)
            {
                numCacheLines += (int)memType.CacheTagRamHandler.NumCacheLinesRead;
            }
            return (numCacheLines);
        }

        /// <summary>
        /// Returns the number of lines for which no existing handler was found, whether or not the
        /// filters then added one.
        /// </summary>
        public int GetCacheLines()
        {
            int numValidLines = 0;

            //Read the actualized cache tag ram.
            foreach (CcsMemoryTypeDescriptor memType in controlPanel.ListOfCachesToDisplay)
            {
                // IsRunning is checked for each cache, so if the target starts running between
                // caches the remaining ones are skipped.
                if (memType.IsCacheEnabled && (IsRunning == false))
                {
                    // The description is set before ReadCacheTagRam raises its first progress
                    // command, so subscribers see it with that command.
                    ProgressDescription = "Reading " + DspTaskItem.TaskName +
                        " " + memType.Name + "(" + memType.NumCacheLines + " lines)";
                    numValidLines += ReadCacheTagRam(memType);
                }
            }
            return (numValidLines);
        }
        
        /// <summary>
        /// Walks one cache's line descriptors and creates or reuses a handler for each, always in
        /// row-per-cache-line mode. It advances the progress bar from the value it finds on entry.
        /// </summary>
        private int ReadCacheTagRam(CcsMemoryTypeDescriptor memType)
        {
            int numValidLines = 0;
            int validOutputIndex = 0;
            bool isLineValid = false;
            bool wasAlreadyInList = true;

            // The GetProperties command is raised before prevProgress is read below. With a shared
            // bar the current value is not reset, so this cache's progress is added on top of it.
            ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
            if (IsProgressBarShared == false)
            {
                ProgressBarCurrentValue = 0;
                ProgressBarMaxValue = memType.NumCacheLines;
                IsProgressBarVisible = true;
            }
            int prevProgress = ProgressBarCurrentValue;

            if (memType.CacheTagRamHandler != null)
            {
                // Pushes progress only every 128 lines. For example, with 300 lines the bar is
                // updated at index 128 and 256, and then set to prevProgress + 300 after the loop.
                int progressIncrementFreq = 128;
                int performProgressIncrement = 0;
                int index = 0;
                foreach (CcsCacheLineDescriptor line in memType.CacheTagRamHandler.ListCacheLineDescriptors)
                {
                    // Stops reading as soon as the target runs. The progress bar is still set to
                    // this cache's full count below.
                    if (IsRunning)
                    {
                        break;
                    }
                    
                    // RowPerCacheLine is passed regardless of the chosen display mode, so a line
                    // that already has a handler reuses it instead of getting a new row.
                    CreateCacheLineHdlr(line, memType, ListOfCacheLineHdlrs,
                        EnumDisplayModes.RowPerCacheLine, out isLineValid,
                        out wasAlreadyInList);

                    //We cannot use the CCS valid bit to determine validity because the underlying target
                    //might have a cache level enable flag that disables the memory range.
                    if ((isLineValid == true) && (wasAlreadyInList == false))
                    {
                        validOutputIndex++;
                    }

                    performProgressIncrement++;
                    index++;
                    
                    // Counts every line without an existing handler, including invalid lines and
                    // lines the filters drop.
                    if (wasAlreadyInList == false)
                    {
                        numValidLines++;
                    }

                    // Performance improvement
                    // Limit the count value of the current progress increment.
                    // Because of the Trace being turned on the GUI operations are very slow, i.e.
                    // if the counter is incremented for each iteration of the 44,000 cache lines
                    // it will take over a minute to read the cache lines,
                    // by preventing unnecessary updates of the progress bar, the time is reduced to just
                    // under 10 seconds.
                    if (performProgressIncrement == progressIncrementFreq)
                    {
                        ProgressBarCurrentValue = prevProgress + index;
                        performProgressIncrement = 0;
                    }
                    // Caps the walk at NumCacheLines even if the descriptor list holds more
                    // entries.
                    if (index >= memType.NumCacheLines) break;
                }

                ProgressBarCurrentValue = prevProgress + memType.NumCacheLines;
            }

            return (numValidLines);
        }

        /// <summary>
        /// Hides every handler, builds a region from each valid one, merges them and issues one
        /// read per merged region. In differences mode, only lines flagged by
        /// OnCcsMemoryRequestCompleteHandler become displayable again.
        /// </summary>
        public void CacheCoherencyAnalysis(out int numPendingMemoryRequests)
        {
            CtrvAdrsRegion adrsRegion = null;

            adrsRegionMergeList.Clear();
            foreach (CtrvCacheLineHdlr cacheLineHdlr in ListOfCacheLineHdlrs)
            {
                // Every handler starts hidden; a line is shown again only when a completion finds
                // that its cached data differs from memory.
                cacheLineHdlr.IsDisplayable = false;
                if (cacheLineHdlr.IsValid)
                {
                    adrsRegion = adrsRegionFactory.CreateAdrsRegion();
                    adrsRegion.Config(cacheLineHdlr);
                    adrsRegionMergeList.Add(adrsRegion);
                }
            }
            // After merging, requests go out per merged region rather than per cache line, which
            // reduces the number of reads.
            adrsRegionMergeList.MergeAdjacentRegions();

            {
                long requestId = 0;

                // Set before the loop, so a completion that arrives while requests are still being
                // issued decrements the full count. With no valid lines the count is zero, no
                // request is sent and no completion event follows.
                numOutstandingMemoryServerRequests = adrsRegionMergeList.Count;
                foreach (CtrvAdrsRegion region in adrsRegionMergeList)
                {
                    string strErrorMsg = null;
                    // The region is passed as the client tag so the completion handler can find
                    // the cache lines that belong to that region.
                    DspTaskItem.MemoryServer.RequestTargetMemoryRead(
                        this,                                       //Client's handler object.
                        (long)region.StartAdrs,                        //Starting address.
                        (int)region.LengthInMAUs,                      //Length in MAUs.
                        memoryServerRequestParams,                  //Request parameters.
                        this,                                       //Client's general callback function.
                        region,                                     //Client tag object
                        out requestId,                              //Request Id (0 if bad parameters).
                        out strErrorMsg);

                    region.RequestId = requestId;
                }

                numPendingMemoryRequests = numOutstandingMemoryServerRequests;
            }
            return;
        }

        /// <summary>
        /// Returns an existing handler for the line, a newly created and added one, or null when
        /// the filters drop the line. isLineValid reflects the valid bit, and wasAlreadyInList is
        /// false when no reusable handler was found.
        /// </summary>
        private CtrvCacheLineHdlr CreateCacheLineHdlr(CcsCacheLineDescriptor line,
            CcsMemoryTypeDescriptor memType, CtrvListOfCacheLineHdlrs listOfHdlrs,
            EnumDisplayModes displayOption, out bool isLineValid, out bool wasAlreadyInList)
        {
            bool shouldKeepLine = true;
            isLineValid = false;
            wasAlreadyInList = true;
            CtrvCacheLineHdlr newHdlr = null;

            // A valid line is looked up by its current address. An invalid line whose valid bit
            // did not change this time is dropped unless invalid lines are shown.
            if (line.ValidBit != 0)
            {
                isLineValid = true;
                newHdlr = listOfHdlrs.GetCtrvCacheLineHdlrForAdrs(
                    (ulong)line.LineAdrs, memType);
            }
            else if (((line.Changes & EnumCacheLineDescriptorChanges.CacheLineDescriptorChanged_ValidBit) == 0) &&
                (properties.ShowInvalidCacheLines == false))
            {
                shouldKeepLine = false;
            }

            if (newHdlr == null)
            {
                // When there is no match by current address, the line is matched by its previous
                // address so that a handler created for that address is found again.
                newHdlr = listOfHdlrs.GetCtrvCacheLineHdlrForPreviousLineAdrs(
                    (ulong)line.PreviousLineAdrs, memType);
            }

            // In row-per-symbol mode an existing handler is never reused, so each symbol hit on
            // the same line gets its own row.
            if (newHdlr == null)
            {
                //Create a new cache line display handler.
                wasAlreadyInList = false;
            }
            else if (displayOption == EnumDisplayModes.RowPerSymbol)
            {
                //This is the second instance of the same symbol, create a new line instance.
                wasAlreadyInList = false;
                newHdlr = null;
            }

            // An existing handler is returned unchanged unless invalid lines are shown. In that
            // case the filters below run again and another handler may be created and added.
            if ((wasAlreadyInList == false) || (properties.ShowInvalidCacheLines == true))
            {
                //Test to see if this entry should be displayed.
                if (properties.ShowOnlyDirtyCacheLines == true)
                {
                    // With the dirty-only filter, a cache without tag RAM decoding drops every
                    // line, because its dirty bit cannot be relied on.
                    if ((memType.IsCacheTagRamDecodingSupported == false) ||
                        (line.DirtyBit == 0))
                    {
                        shouldKeepLine = false;
                    }
                }

                if (properties.ShowOnlyChangedCacheLines == true)
                {
                    // With the changed-only filter, unchanged lines are dropped, and so are
                    // invalid lines whose only change is their address.
                    if ((line.Changes == EnumCacheLineDescriptorChanges.None) ||
                        ((line.Changes == EnumCacheLineDescriptorChanges.CacheLineDescriptorChanged_LineAdrs) &&
                        (isLineValid == false)))
                    {
                        shouldKeepLine = false;
                    }
                }

                //Filter lines that are NOT in an addrs range.
                if (shouldKeepLine == true)
                {
                    // A line is kept when it overlaps the range, with the line end exclusive. For
                    // example, with 0x40-MAU lines and Min 0x0FF0, a line at 0x0FC0 ends at
                    // 0x1000, which is greater than 0x0FF0, so it is kept. The previous address is
                    // tested the same way, and showing invalid lines bypasses the range test.
                    if ((properties.ShowInvalidCacheLines == true) ||
                        (((line.LineAdrs + memType.CacheLineSize) > PerCoreProperties.MinAdrsToDisplay) &&
                        (line.LineAdrs <= PerCoreProperties.MaxAdrsToDisplay)) ||
                        (((line.PreviousLineAdrs + memType.CacheLineSize) > PerCoreProperties.MinAdrsToDisplay) &&
                        (line.PreviousLineAdrs <= PerCoreProperties.MaxAdrsToDisplay)))
                    {
                        newHdlr = cacheLineHdlrFactory.CreateCacheLineHdlr();
                        newHdlr.Config(this, line, memType, properties.SortBy, true);

                        listOfHdlrs.Add(newHdlr);
                    }
                }
            }

            // The result is null when the line was not in the list and was filtered out, and also
            // in row-per-symbol mode when the filters drop the line.
            return (newHdlr);
        }

        /// <summary>
        /// For each symbol in the address range, and each displayed cache of a matching kind, walks
        /// the symbol one cache line at a time. For each step it checks both the line now holding
        /// the address and the line that held it before, and creates a row with the symbol
        /// attached. Handlers left without symbols are then split into one row per matching symbol.
        /// Returns the number of displayable rows created.
        /// </summary>
        public int ReadCacheTagRam_RowPerSymbol()
        {
            CcsCacheLineDescriptor line = null;
            CtrvCacheLineHdlr newCacheLineHdlr = null;
            int numCacheLinesWithSymbol = 0;
            long adrsCurrent = 0;
            long lineIncrement = 0;
            long cacheLineSize = 0;
            long adrsCurrentLine = 0;
            long adrsCurrentLineEnd = 0;
            long adrsNextLine = 0;

            CtrvCacheSymbolMgr cacheSymbolMgr = DspTaskItem.CacheSymbolMgr;
            int numSymbols = cacheSymbolMgr.ListOfSymbols.Count;

            // Symbols are walked in address order here, which overrides any name sort set by the
            // symbol refresh handler.
            cacheSymbolMgr.SortBy = EnumSymbolSortOptions.SortByAdrs;

            ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
            if (IsProgressBarShared == false)
            {
                ProgressBarCurrentValue = 0;
                ProgressBarMaxValue = numSymbols;
                IsProgressBarVisible = true;
            }

            int prevProgress = ProgressBarCurrentValue;

            // Progress is pushed every numSymbols/32 symbols, for example every 3 symbols for 100.
            // With fewer than 32 symbols the frequency is 0, and because the counter is at least 1
            // when compared, no update happens until the final one.
            int progressIncrementFreq = numSymbols >> 5;
            int performProgressIncrement = 0;

            if (cacheSymbolMgr.ListOfSymbols.Count > 0)
            {
                foreach (CtrvSymbolInfo symbolInfo in cacheSymbolMgr.ListOfSymbols)
                {
                    // The symbol range and the display range are compared with inclusive ends at
                    // both sides.
                    if ((symbolInfo.EndAdrs >= PerCoreProperties.MinAdrsToDisplay) &&
                        (symbolInfo.StartAdrs <= PerCoreProperties.MaxAdrsToDisplay))
                    {
                        foreach (CcsMemoryTypeDescriptor memType in controlPanel.ListOfCachesToDisplay)
                        {
                            // The kinds are compared by equality, so a symbol that is not code
                            // also matches a cache that is not program memory.
                            if ((symbolInfo.IsCode == memType.IsProgramMemory) ||
                                (symbolInfo.IsData == memType.IsDataMemory))
                            {
                                adrsCurrent = (long)symbolInfo.StartAdrs;
                                lineIncrement = (long)symbolInfo.LengthInMAUs;
                                cacheLineSize = memType.CacheLineSize;
                                // Assuming the call returns the start of the line at or below its
                                // argument, with 0x40-MAU lines a symbol at 0x1010 of length 0x90
                                // visits 0x1010, 0x1040 and 0x1080. The loop stops when
                                // lineIncrement falls from 0x20 to -0x20.
                                adrsNextLine = memType.GetStartAddressOfLineContainingAdrs
                                    (adrsCurrent + cacheLineSize);

                                while (lineIncrement > 0)
                                {
                                    bool hasLineBeenVisited = false;
                                    // The first pass asks for the line now holding adrsCurrent.
                                    // The second pass passes true and takes the row address from
                                    // PreviousLineAdrs, to cover the line that held the address
                                    // before.
                                    for (int testPrevLine = 0; testPrevLine < 2; testPrevLine++)
                                    {
                                        line = memType.CacheTagRamHandler.GetCacheLineContainingAdrs(
                                            adrsCurrent, hasLineBeenVisited);
                                        if (line != null)
                                        {
                                            if (hasLineBeenVisited == false)
                                            {
                                                adrsCurrentLine = line.LineAdrs;
                                            }
                                            else
                                            {
                                                adrsCurrentLine = line.PreviousLineAdrs;
                                            }

                                            adrsCurrentLineEnd = adrsCurrentLine +
                                                cacheLineSize - 1;
                                            if ((adrsCurrentLineEnd >= (long)PerCoreProperties.MinAdrsToDisplay) &&
                                                (adrsCurrentLine < (long)PerCoreProperties.MaxAdrsToDisplay))
                                            {
                                                bool isLineValid = false;
                                                bool wasAlreadyInList = false;
                                                // The previous-occupant pass is skipped when the
                                                // current and previous addresses match, so the same
                                                // line is not entered twice.
                                                if (testPrevLine == 0 || line.LineAdrs != line.PreviousLineAdrs)
                                                {
                                                    // With the display mode in row-per-symbol,
                                                    // CreateCacheLineHdlr returns a new handler for
                                                    // every hit that passes its filters.
                                                    newCacheLineHdlr = CreateCacheLineHdlr(line, memType, listOfCacheLineHdlrs, properties.DisplayMode, out isLineValid, out wasAlreadyInList);
                                                }
                                                else
                                                {
                                                    newCacheLineHdlr = null;
                                                }

                                                if ((newCacheLineHdlr != null) &&
                                                    (newCacheLineHdlr.IsDisplayable))
                                                {
                                                    numCacheLinesWithSymbol++;
                                                    
                                                    // Only the current-occupant pass attaches the
                                                    // symbol. Rows from the previous-occupant pass get
                                                    // their symbols in the pass after the loop.
                                                    if (hasLineBeenVisited == false)
                                                    {
                                                        CtrvSymbolDisplayHdlr symbolDispHdlr =
                                                            symbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();

                                                        symbolDispHdlr.Config(adrsCurrentLine, 
                                                            cacheLineSize, symbolInfo);

                                                        newCacheLineHdlr.AddSymbol(symbolDispHdlr, false);
                                                    }
                                                }
                                            }
                                        }
                                        hasLineBeenVisited = true;
                                    }

                                    // The first step consumes only the part of the symbol before
                                    // the next line boundary; later steps consume a full line
                                    // each.
                                    lineIncrement -= (adrsNextLine - adrsCurrent);
                                    adrsCurrent = adrsNextLine;
                                    adrsNextLine += cacheLineSize;
                                }
                            }
                        }
                    }

                    // Performance improvement when Radix display is turned on.
                    // Also, we limit the count value of the current progress increment.
                    // Because of the Trace being turned on the GUI operations are very slow, i.e.
                    // if the counter is incremented for each iteration of the 52 symbols
                    // it will take over a minute to read the cache lines,
                    // by preventing unnecessary updates of the progress bar, the time is reduced.
                    performProgressIncrement++;

                    if (performProgressIncrement == progressIncrementFreq)
                    {
                        ProgressBarCurrentValue += progressIncrementFreq;
                        performProgressIncrement = 0;
                    }
                }
            }

            // The count is captured first, so handlers appended while splitting are not visited
            // again.
            int numLinesStart = listOfCacheLineHdlrs.Count;
            for (int index = 0; index < numLinesStart; index++)
            {
                CtrvCacheLineHdlr currentCacheLineHdlr = listOfCacheLineHdlrs[index];
                if (currentCacheLineHdlr.ListOfSymbols.Count == 0)
                {
                    //This hdlr has no symbols, but it might have multiple entries -> make them all visible.
                    dspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLine(false, currentCacheLineHdlr);

                    while (currentCacheLineHdlr.ListOfSymbols.Count > 1)
                    {
                        //Create a new line handler.
                        newCacheLineHdlr = cacheLineHdlrFactory.CreateCacheLineHdlr();
                        newCacheLineHdlr.Config(currentCacheLineHdlr, false, true);

                        //Move to it a symbol from the current line handler.
                        CtrvSymbolDisplayHdlr symbolDispHdlr =
                            currentCacheLineHdlr.ListOfSymbols[currentCacheLineHdlr.ListOfSymbols.Count - 1] as CtrvSymbolDisplayHdlr;
                        newCacheLineHdlr.AddSymbol(symbolDispHdlr, false);
                        currentCacheLineHdlr.ListOfSymbols.RemoveAt(currentCacheLineHdlr.ListOfSymbols.Count - 1);

                        //Add it to the line handler list.
                        listOfCacheLineHdlrs.Add(newCacheLineHdlr);
                    }
                }
            }

            // The bar is set to the full symbol count whatever the throttled updates reached.
            ProgressBarCurrentValue = prevProgress + numSymbols;

            dspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines(true, listOfCacheLineHdlrs);

            return (numCacheLinesWithSymbol);
        }
        /// <summary>
        /// This function refreshes the GUI "Row Per Cache Line" or
        /// "Row Per Symbol" view.
        /// </summary>
        /// <param name="isMemoryAnalysisInProgress">=true if memory analysis is in progress.
        /// GUI can lock out user input while analysis completes.</param>
        public void RefreshCacheLineHdlrList(out bool isMemoryAnalysisInProgress)
        {
            isMemoryAnalysisInProgress = false;
            int numPendingMemServerRequests = 0;

            //Don't update the view if the target is running.
            if (IsRunning == false)
            {
                if (properties.DisplayMode == EnumDisplayModes.RowPerSymbol)
                {
                    ReadCacheTagRam_RowPerSymbol();
                }
                else
                {
                    GetCacheLines();

                    // Symbols are fetched here only when differences mode is off and symbols are
                    // shown; the call is made with false and then with true.
                    if ((PerCoreProperties.MemoryDifferences == false) &&
                        (properties.ShowSymbols == true))
                    {
                        DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines
                            (false, listOfCacheLineHdlrs);

                        DspTaskItem.CacheSymbolMgr.GetSymbolsForCacheLines
                            (true, listOfCacheLineHdlrs);
                    }
                }

                // Differences analysis applies after either display mode has filled the list.
                if (PerCoreProperties.MemoryDifferences == true)
                {
                    //We get all cache lines we want to do analysis for.
                    CacheCoherencyAnalysis(out numPendingMemServerRequests);
                    if (numPendingMemServerRequests > 0)
                    {
                        isMemoryAnalysisInProgress = true;

                        ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
                        //Increment the max size of the progress bar by the number of pending memory requests.
                        ProgressBarMaxValue += numPendingMemServerRequests;
                        IsProgressBarVisible = true;
                    }
                }
            }
        }
        /// <summary>
        /// This function make a new memory server request,
        /// given a cache line to update.
        /// </summary>
        /// <param name="cacheLineHdlr">Cache line to update.</param>
        /// <param name="memoryRequestClient">Handle to the client that'll receive the data.</param>
        public void GetCacheLineData(CtrvCacheLineHdlr cacheLineHdlr, 
            ICcsMemoryRequestClient memoryRequestClient)
        {
            // Reads one cache line's worth of MAUs from the line address, passing the caller's
            // client as the callback and the line handler as the tag.
            // numOutstandingMemoryServerRequests is not changed by this read.
            long id = 0;
            string strErrorMsg = null;
            DspTaskItem.MemoryServer.RequestTargetMemoryRead(
                this,                                       //Client's handler object.
                (long)cacheLineHdlr.Adrs,                   //Starting address.
                cacheLineHdlr.MemType.CacheLineSize,        //Length in MAUs.
                memoryServerRequestParams,                  //Request parameters.
                memoryRequestClient,                        //Client's general callback function.
                cacheLineHdlr,                              //Client tag object
                out id,                                     //Request Id (0 if bad parameters).
                out strErrorMsg);

            return;
        }
        #endregion

        #region Progress Bar

        public bool IsProgressBarShared
        {
            set
            {
                isProgressBarShared = value;
            }

            get
            {
                return (isProgressBarShared);
            }
        }

        public int ProgressBarMaxValue
        {
            get
            {
                return (maxProgress);
            }

            set
            {
                // Only a real change raises SetMaximum; assigning the same value raises no event.
                if (maxProgress != value)
                {
                    maxProgress = value;
                    ProgressBarCmd = EnumProgressBarUpdateCmd.SetMaximum;                    
                }
            }
        }

        public int ProgressBarCurrentValue
        {
            get
            {
                return (currentProgress);
            }

            set
            {
                // Only a real change raises SetCurrentValue, so the throttled updates in the read
                // loops send events only when the value moves.
                if (currentProgress != value)
                {
                    currentProgress = value;
                    ProgressBarCmd = EnumProgressBarUpdateCmd.SetCurrentValue;                    
                }
            }
        }

        public String ProgressDescription
        {
            set
            {
                progressDescription = value;
            }

            get
            {
                return (progressDescription);
            }
        }

        public EnumProgressBarUpdateCmd ProgressBarCmd
        {
            set
            {
                progressBarCmd = value;
                if (UpdateProgressBar != null)
                {
                    UpdateProgressBar(this, EventArgs.Empty);
                }
            }

            get
            {
                return (progressBarCmd);
            }
        }

        /// <summary>
        /// Write-only; it maps true to the Show command and false to the Hide command.
        /// </summary>
        private bool IsProgressBarVisible
        {
            set
            {
                if (value == true)
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Show;
                }
                else
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
                }
            }
        }

        #endregion

        #region Event Handlers

        private void dspTaskItem_OnSymbolRefreshRequiredEvent(object sender, EventArgs e)
        {
            //Erase prev. load's symbols.
            if ((properties != null) && (properties.ShowSymbols == true))
            {
                dspTaskItem.CacheSymbolMgr.ClearSymbols();
                if (properties.SortBy == EnumSortOptions.SymbolName)
                {
                    dspTaskItem.CacheSymbolMgr.SortBy = EnumSymbolSortOptions.SortByName;
                }
                else
                {
                    dspTaskItem.CacheSymbolMgr.SortBy = EnumSymbolSortOptions.SortByAdrs;
                }

                dspTaskItem.CacheSymbolMgr.GetSymbols();
            }
        }

        /// <summary>
        /// This function handles the target running event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The reason why the event was generated.</param>
        private void DspTaskItem_OnTargetRunningEvent(object sender, EventArgs e)
        {
            // A running target always requests a refresh, flagged as about to run, whether or not
            // auto-update is on.
            controlPanel.ShowTargetState(TargetState, 
                PerCoreProperties.MinAdrsToDisplay, PerCoreProperties.MaxAdrsToDisplay);

            if (OnRefreshRequired != null)
            {
                OnRefreshRequired(this, true, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This function handles the target halted event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The reason why the event was generated.</param>
        private void DspTaskItem_OnTargetHaltedEvent(object sender, EventArgs e)
        {
            //Update adrss values.
            PerCoreProperties.MinAdrsToDisplayObj.UpdateOnTargetHalt();
            PerCoreProperties.MaxAdrsToDisplayObj.UpdateOnTargetHalt();
            controlPanel.ShowTargetState(TargetState,
                PerCoreProperties.MinAdrsToDisplay, PerCoreProperties.MaxAdrsToDisplay);

            // A refresh on halt is requested only when auto-update is enabled.
            if (properties.AutoUpdate)
            {
                if (OnRefreshRequired != null)
                {
                    OnRefreshRequired(this, false, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removing handlers through new delegate instances works because delegate removal matches
        /// on target and method. The disposed flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    dspTaskItem.OnSymbolRefreshRequiredEvent -=
                        new EventHandler(dspTaskItem_OnSymbolRefreshRequiredEvent);

                    DspTaskItem.OnTargetRunningEvent -=
                        new EventHandler(DspTaskItem_OnTargetRunningEvent);
                    DspTaskItem.OnTargetHaltedEvent -=
                        new EventHandler(DspTaskItem_OnTargetHaltedEvent);

                    DspTaskItem.OnTargetConnected -=
                        new EventHandler(DspTaskItem_OnTargetStateChanged);
                    DspTaskItem.OnTargetDisconnected -=
                        new EventHandler(DspTaskItem_OnTargetStateChanged);

                    controlPanel.OnCachesToDisplayChanged -=
                        new EventHandler(controlPanel_OnCachesToDisplayChanged);
                    DspTaskItem.OnMemoryTypeDescriptorsUpdated -=
                        new EventHandler(DspTaskItem_OnMemoryTypeDescriptorsUpdated);

                    cacheLineHdlrFactory.Dispose();
                    adrsRegionFactory.Dispose();
                }

                disposed = true;
            }
        }

        #endregion

        #region ICcsMemoryRequestClient Members

        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            //Do nothing.
        }

        public event EventHandler OnMemoryAnalysisComplete;

        public event OnRefreshRequiredHandler OnRefreshRequired;

        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
            try
            {
                // Each completed region advances the bar by one and hides it once the maximum from
                // RefreshCacheLineHdlrList is reached.
                ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
                ProgressBarCurrentValue += 1;

                if (ProgressBarMaxValue == ProgressBarCurrentValue)
                {
                    IsProgressBarVisible = false;
                }

                // Guarded at zero, so extra completions cannot drive the count negative.
                if (numOutstandingMemoryServerRequests > 0)
                {
                    numOutstandingMemoryServerRequests--;
                }

                CcsMemoryRequestDescriptor requestDescriptor = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
                // The tag is the region stored when the request was made, which links the returned
                // data back to its cache lines.
                CtrvAdrsRegion adrsRegion = requestDescriptor.ClientTagObject as CtrvAdrsRegion;

                ulong numMAUsPerCCSMemoryItem = (ulong)dspTaskItem.MemoryServer.GetNumMAUsPerMemoryItem(requestDescriptor);

                String rowName;
                ulong currentAdrs;
                ICcsMemoryAnalyzer activeMemoryAnalyzer;

                foreach (CtrvCacheLineHdlr lineHdlr in adrsRegion.ListOfCacheLinesInThisRegion)
                {
                    currentAdrs = lineHdlr.Adrs;
                    activeMemoryAnalyzer = null;
                    // Steps through each line by the number of MAUs per memory item; for example,
                    // a 64-MAU line with 4 MAUs per item gets at most 16 checks. The data analyzer
                    // wins when a cache is both data and program memory.
                    while (currentAdrs < (lineHdlr.Adrs + lineHdlr.MemType.CacheLineSize))
                    {
                        if ((lineHdlr.MemType.IsDataMemory == true) &&
                            (perCoreProperties.DataDifferencesMemoryAnalyzer != null))
                        {
                            activeMemoryAnalyzer = perCoreProperties.DataDifferencesMemoryAnalyzer;
                        }
                        else if ((lineHdlr.MemType.IsProgramMemory == true) &&
                            (perCoreProperties.ProgramDifferencesMemoryAnalyzer != null))
                        {
                            activeMemoryAnalyzer = perCoreProperties.ProgramDifferencesMemoryAnalyzer;
                        }
                        else
                        {
                            activeMemoryAnalyzer = null;
                        }

                        if ((activeMemoryAnalyzer != null) &&
                            (activeMemoryAnalyzer.IsAdrsHighlightingRequired((long)currentAdrs,
                            requestDescriptor, out rowName) == true))
                        {
                            // The first differing address is enough: the line is flagged and
                            // shown, and the rest of it is skipped.
                            lineHdlr.IsCacheDifferentThanMappedMemory = true;
                            lineHdlr.IsDisplayable = true;
                            break;
                        }
                        currentAdrs += numMAUsPerCCSMemoryItem;
                    }
                }

                // The completion event fires only once the last outstanding region read has been
                // handled.
                if (numOutstandingMemoryServerRequests == 0)
                {
                    MemoryAnalysisComplete();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the task name and not rethrown, so the memory server
                // callback does not fail.
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                    "Exception while doing memory analysis for " + ccsMemoryRequestDescriptor.ToString(),
                    "CtrvCoreHdlr.OnCcsMemoryRequestCompleteHandler", ex, DspTaskItem.TaskName);
            }
        }

        #endregion

        #region Private Functions

        private void MemoryAnalysisComplete()
        {
            if (OnMemoryAnalysisComplete != null)
            {
                OnMemoryAnalysisComplete(this, EventArgs.Empty);
            }
        }

        public void SortByObj_OnPropertyChanged(object sender, EventArgs e)
        {
            // Copies the current sort choice onto the handler list.
            ListOfCacheLineHdlrs.SortBy = properties.SortBy;
        }

        private void controlPanel_OnCachesToDisplayChanged(object sender, EventArgs e)
        {
            if (OnRefreshRequired != null)
            {
                // The current running state is passed so subscribers know whether a read can
                // proceed.
                OnRefreshRequired(this, IsRunning, e);
            }
        }

        /// <summary>
        /// This event fires when the dsp task connects, disconnects or halts.
        /// </summary>
        /// <param name="sender">The sender of this message.</param>
        /// <param name="e">The type of event.</param>
        private void DspTaskItem_OnTargetStateChanged(object sender, EventArgs e)
        {
            controlPanel.ShowTargetState(TargetState,
                PerCoreProperties.MinAdrsToDisplay, PerCoreProperties.MaxAdrsToDisplay);
        }

        /// <summary>
        /// This event is fired when the memory type handlers are updated.
        /// </summary>
        /// <param name="sender">The sender of this message.</param>
        /// <param name="e">The event type.</param>
        private void DspTaskItem_OnMemoryTypeDescriptorsUpdated(object sender, EventArgs e)
        {
            // Reconfigures the panel with the current bounds after the memory types change.
            controlPanel.Config(this, PerCoreProperties.MinAdrsToDisplay,
                PerCoreProperties.MaxAdrsToDisplay);
        }

        #endregion
    }
}
