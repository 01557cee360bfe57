/*
 * Serves target memory to memory-view clients for one debug target. Client reads, writes and
 * C-expression requests become descriptors that go through the client queue to a page handler,
 * which feeds the target-access or C-expression queue; debugger completion events are matched back
 * to those queues and the client is notified. Halt, run, connect, reset and map events flush host
 * caches and raise refresh notices to managed listeners and registered COM clients. Per-address
 * readers format one item at a time, and proxy_ wrappers accept plain numbers and untyped objects.
 * Everything relies on page-indexed handler lists built in Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;

using System.Drawing;
using SeltaRia;
using CcsMemoryServer.ProbePoints;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.SymbolMgr;
using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.MemoryAnalyzers;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.DataLogManagers;

using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;

namespace CcsMemoryServer
{
	/// <summary>
	/// Summary description for SdkServerClass.  This is the top level class in this project
	/// </summary>
	public class CcsMemoryServerClass : CcsMemoryServerCOMInterface.ICcsMemoryServerClass, IDisposable
    {
        //-----------------------------------------------------------------------------------------
        #region Constructors / Destructor
        //-----------------------------------------------------------------------------------------
        public CcsMemoryServerClass(CcsTargetHandler targetHandler)
        {
            target = targetHandler;                     // must be first to create ccsApp
            
            // Both descriptor factories are built and given their creation callbacks before Init
            // runs, because Init passes them into the constructors of the target-access and
            // C-expression queues.
            memoryRequestDescriptorFactory = new CcsRequestDescriptorFactory("MemReqFactory");
            // When this factory needs a new descriptor it calls createMemoryRequestDescriptor, so
            // each memory descriptor is built against target.Info and traced if it already sits in
            // the client or target-access queue.
            memoryRequestDescriptorFactory.RequestDescriptorCreatorFunction = new CcsRequestDescriptorFactory.RequestDescriptorCreationHandler(createMemoryRequestDescriptor);

            cExprEvalRequestDescriptorFactory = new CcsRequestDescriptorFactory("CExprReqFactory");
            cExprEvalRequestDescriptorFactory.RequestDescriptorCreatorFunction = new CcsRequestDescriptorFactory.RequestDescriptorCreationHandler(createCExprEvalRequestDescriptor);

            // The hierarchy list must exist before Init, since InitMemoryHierarchyHandlerList only
            // clears and refills it and never creates it.
            memoryHierarchyHandlerList = new ArrayList();
            Init();
        }

        /// <summary>
        /// Leaves every field at its default. Target stays null, so the finalizer skips all
        /// unsubscription, and members that read target.Info or a page handler fail on such an
        /// object.
        /// </summary>
        public CcsMemoryServerClass()
        {

        }

        // Destructor
        ~CcsMemoryServerClass()
        {
            // Handlers are detached only when a target was supplied; an object made by the
            // parameterless constructor has nothing to detach.
            if (Target != null)
            {
                // Removal builds new delegate instances; C# delegate removal matches on target
                // object and method, so these detach the handlers Init attached with separate
                // instances. Keep this list in step with the subscriptions in Init when adding
                // events.
                Target.EventHandler.DspUserEvent5.OnMemoryMapChangedEvent -= new CcsDspUserEvents5Handler.OnMemoryMapChangedHandler(DspUserEvent5_OnMemoryMapChangedEvent);

                Target.EventHandler.DspUserEvent4.OnTargetConnectedEvent -= new CcsDspUserEvents4Handler.OnTargetConnectedHandler(DspUserEvent4_OnTargetConnectedEvent);
                Target.EventHandler.DspUserEvent4.OnTargetDisconnectedEvent -= new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(DspUserEvent4_OnTargetDisconnectedEvent);

                // Event handlers
                Target.EventHandler.DspUserEvent1.OnRunningEvent -= new CcsDspUserEvents1Handler.OnRunningHandler(DspUserEvent1_OnRunningEvent);
                Target.EventHandler.DspUserEvent1.OnNewSymbolEvent -= new CcsDspUserEvents1Handler.OnNewSymbolHandler(DspUserEvent1_OnNewSymbolEvent);
                Target.EventHandler.DspUserEvent1.OnHaltEvent -= new CcsDspUserEvents1Handler.OnHaltHandler(DspUserEvent1_OnHaltEvent);
                Target.EventHandler.DspUserEvent1.OnRequestCompleteEvent -= new CcsDspUserEvents1Handler.OnRequestCompleteHandler(DspUserEvent1_OnRequestCompleteEvent);
                Target.EventHandler.DspUserEvent1.OnMemoryUpdateEvent -= new CcsDspUserEvents1Handler.OnMemoryUpdateHandler(DspUserEvent1_OnMemoryUpdateEvent);
                Target.EventHandler.DspUserEvent2.OnContinuousRefreshUpdateEvent -= new CcsDspUserEvents2Handler.OnContinuousRefreshUpdateHandler(DspUserEvent2_OnContinuousRefreshUpdateEvent);
                Target.EventHandler.DspUserEvent1.OnFileLoadedEvent -= new CcsDspUserEvents1Handler.OnFileLoadedHandler(DspUserEvent1_OnFileLoadedEvent);
                Target.EventHandler.DspUserEvent1.OnCExprEvalCompleteEvent -= new CcsDspUserEvents1Handler.OnCExprEvalCompleteHandler(DspUserEvent1_OnCExprEvalCompleteEvent);
                Target.EventHandler.DspUserEvent1.OnRegisterUpdateEvent -= new CcsDspUserEvents1Handler.OnRegisterUpdateHandler(DspUserEvent1_OnRegisterUpdateEvent);

                Target.EventHandler.DspUserEvent1.OnTargetRestartedEvent -= new CcsDspUserEvents1Handler.OnTargetRestartedHandler(DspUserEvent1_OnTargetRestartedEvent);
                Target.EventHandler.DspUserEvent1.OnTargetResetEvent -= new CcsDspUserEvents1Handler.OnTargetResetHandler(DspUserEvent1_OnTargetResetEvent);
                Target.EventHandler.DspUserEvent5.OnExtMemoryChangedEvent -= new CcsDspUserEvents5Handler.OnExtMemoryChangedHandler(DspUserEvent5_OnExtMemoryChangedEvent);
                xmlFileDiscoveryHandler.OnXmlFileDiscoveryComplete -= new EventHandler(xmlFileDiscoveryHandler_OnXmlFileDiscoveryComplete);

                // The finalizer also runs for an object whose constructor threw part way, so the
                // register list may never have been created; this check keeps the detach from
                // throwing in that case.
                if (ListOfRegisterHandlers != null)
                {
                    ListOfRegisterHandlers.OnGetRegisterContextValuesComplete -= new EventHandler(listOfRegisterHandlers_OnGetRegisterContextValuesComplete);
                }
            }
            // Passing false follows the dispose pattern: the call comes from the finalizer rather
            // than from Dispose().
            Dispose(false);
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        #region Fields
        //-----------------------------------------------------------------------------------------
        protected CcsTargetHandler target = null;
        /// <summary>
        /// Source of every CcsMemoryRequestDescriptor: client reads and writes, the target-access
        /// queue, and the short-lived descriptors made by ReadMemory_UpdateAdrsSpecificProperties
        /// and GetNumMAUsPerMemoryItem.
        /// </summary>
        protected CcsRequestDescriptorFactory memoryRequestDescriptorFactory = null;
        /// <summary>
        /// Source of CcsCExprEvalRequestDescriptor objects, shared with cExprEvalRequestQueue.
        /// </summary>
        protected CcsRequestDescriptorFactory cExprEvalRequestDescriptorFactory = null;
        /// <summary>
        /// One CcsMemoryPageHandler per memory page, added in page order by
        /// CreateMemoryPageHandlers. GetMemoryPageHandlerForPage indexes it directly by page
        /// number, so if a page's handler failed to construct, that page is missing and every later
        /// page moves down one slot.
        /// </summary>
        protected ArrayList memoryPageHandlerList = null;
        /// <summary>
        /// Holds each page handler's MemoryHierarchy in the same order; ReadMemoryBackgroundColor,
        /// GetCacheTagRamInfo and GetMemoryHierarchyHandler index it by page number. Rebuilt
        /// whenever XML discovery completes.
        /// </summary>
        protected ArrayList memoryHierarchyHandlerList = null;
        /// <summary>
        /// Serialises and restores this server's context as XML for GetContextAsXmlString and
        /// SetContextFromXmlString.
        /// </summary>
        protected CcsWorkspaceXmlHandler workspaceXmlHandler = null;
        CcsSymbolMgr symbolMgr = null;
        CcsProbePointListMgr probePointListMgr = null;
        /// <summary>
        /// Finds the device XML files and reads device ids; its completion event re-initialises
        /// page handlers and rebuilds the hierarchy list.
        /// </summary>
        CcsXmlFileDiscoveryHandler xmlFileDiscoveryHandler = null;
        CcsOutputWindowHdlr outputWindowHdlr = null;
        /// <summary>
        /// Created near the end of Init and exposed internally as DefaultClientOwnedGuiProperties.
        /// </summary>
        CcsDefaultPropertyValues defaultClientOwnedGuiProperties = null;
        protected CcsMmuHandler mmuHandler = null;

        /// <summary>
        /// Supplies CoreNumber; built from the register list in Init.
        /// </summary>
        protected CcsCoreNumberHdlr coreNumberHdlr = null;
        /// <summary>
        /// Every descriptor a client call creates is added here first, so DiscardMemRequest can
        /// find it by id. Built without a factory, unlike the two target-side queues.
        /// </summary>
        CcsRequestDescriptorQueue clientRequestQueue = null;
        /// <summary>
        /// Requests handed to the target. OnMemoryUpdateEvent and OnRequestCompleteEvent match
        /// target events against its entries and expect the head to be the oldest outstanding
        /// access.
        /// </summary>
        CcsRequestDescriptorQueue targetAccessRequestQueue = null;
        /// <summary>
        /// Outstanding C-expression evaluations, matched by expression text when
        /// OnCExprEvalCompleteEvent fires.
        /// </summary>
        CcsRequestDescriptorQueue cExprEvalRequestQueue = null;
        /// <summary>
        /// COM clients added by RegisterForRefreshRequiredCallback; each refresh calls
        /// OnCcsClientRefreshRequired on every entry in registration order.
        /// </summary>
        ArrayList listOfCallbackClientsForRefreshRequired = null;
        CodeComposer.Application ccsApp = null;
        /// <summary>
        /// Reads register context values asynchronously; its completion handler raises the refresh
        /// that FlushAllHostCachesOfTargetMemory deferred while waiting for the read.
        /// </summary>
        CcsRegisterList listOfRegisterHandlers = null;

        /// <summary>
        /// Analyzers consulted by RequestTargetMemoryRead to decide which extra pages a
        /// memory-analysis read must also go to.
        /// </summary>
        protected CcsMemoryAnalyzerList memoryAnalyzerList = null;

        #endregion
        //-----------------------------------------------------------------------------------------
        #region Properties and Methods
        //-----------------------------------------------------------------------------------------
        public CcsTargetHandler Target { get { return target; } }
        public CcsSymbolMgr SymbolMgr { get { return symbolMgr; } }
        public CcsProbePointListMgr ProbePointListMgr { get { return probePointListMgr; } }
        public CcsXmlFileDiscoveryHandler XmlFileDiscoveryHandler { get { return xmlFileDiscoveryHandler; } }
        public CcsOutputWindowHdlr OuputWindowHdlr { get { return outputWindowHdlr; } }
        internal CcsDefaultPropertyValues DefaultClientOwnedGuiProperties { get { return defaultClientOwnedGuiProperties; } }
        public CcsMmuHandler MmuHandler { get { return mmuHandler; } }
        public int CoreNumber 
        { 
            get 
            {
                // 0 is returned while no core number handler exists, for example on an object
                // built by the parameterless constructor.
                int ccsCoreNumber = 0;
                if (coreNumberHdlr != null)
                {
                    ccsCoreNumber = coreNumberHdlr.CoreNumberForThisTarget;
                }
                return(ccsCoreNumber);
            } 
        }
        public CcsRequestDescriptorQueue ClientRequestQueue { get { return clientRequestQueue; } }
        public CcsRequestDescriptorQueue TargetAccessRequestQueue { get { return targetAccessRequestQueue; } }
        public CcsRequestDescriptorQueue CExprEvalRequestQueue { get { return cExprEvalRequestQueue; } }
        /// <summary>
        /// Settable so the application object can be supplied from outside; ColorOfModifiedText
        /// casts it to the application interface on every read.
        /// </summary>
        public CodeComposer.Application CcsApp { get { return ccsApp; } set { ccsApp = value; } }
        public CcsRegisterList ListOfRegisterHandlers { get { return listOfRegisterHandlers; } }
        public Color ColorOfModifiedText 
        { 
            get
            {
                Color colorOfModifiedText = Color.Red;
                try
                {
                    // The palette is queried on every read. Any failure, including a null CcsApp,
                    // is caught and leaves Color.Red as the result.
                    ulong color = ((CodeComposer.IApplication)CcsApp).GetColorFromPalette("Modified Text");

                    // Note that colors are stored in a funny format in CCS, RGB is in the bottom three bytes, in red, green, blue order
                    uint r = (uint)((color & 0x0000ff) << 16);
                    // Worked example: a palette value of 0x123456 gives r = 0x560000, g = 0x3400
                    // and b = 0x12, so the colour is 0xFF563412, red 0x56, green 0x34, blue 0x12;
                    // a value of 0x0000FF becomes pure red.
                    uint g = (uint)((color & 0x00ff00));
                    uint b = (uint)((color >> 16) & 0x0000ff);
                    // The top byte is forced to 0xFF so the colour is fully opaque; unchecked lets
                    // a uint with its high bit set become a negative int without an overflow
                    // exception in a checked build.
                    colorOfModifiedText = Color.FromArgb(unchecked((int)(((uint)0xff << 24) | r | g | b)));
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                }
                return (colorOfModifiedText);
            }
        }
        public string StrTaskName 
        { 
            get 
            {
                // An empty name is returned when no target is attached.
                if (Target != null)
                {
                    return Target.TaskName;
                }
                else
                {
                    return "";
                }
            } 
        }
        string lastError;
        public string LastError 
        {
            get { return(lastError);}
            set
            {
                lastError = value;
                // Assigning logs the text through TraceLog, with the first flag set only when the
                // text is non-empty and tagged with the target processor id. The setter reads
                // Target.Info, so it needs a target.
                CcsMemoryServerMgr.TraceLog(lastError.Length > 0, TraceLevel.Error, false, lastError, this.ToString(), null, Target.Info.StrTargetProcessorId);
            }
        }
        public CcsMemoryAnalyzerList MemoryAnalyzerList { get { return memoryAnalyzerList; } }
        /// <summary>
        /// Read from the device XML on every call; FlushAllHostCachesOfTargetMemory uses it to
        /// decide whether register context must be re-read before a refresh.
        /// </summary>
        public bool IsVirtualMemorySupported { get { return target.Info.XmlDeviceInfoHandler.IsVirtualMemorySupported; } }

        /// <summary>
        /// Builds one page handler per page reported by target.Info, giving each the two
        /// target-side queues so its reads and evaluations go through them. A constructor failure
        /// is stored in LastError and logged, and the loop moves on to the next page; the return
        /// value is how many handlers exist, e.g. 3 pages with one failure returns 2.
        /// </summary>
        private short CreateMemoryPageHandlers()
        {
            short numPages = target.Info.NumMemoryPages;
            string pageName = "";
            for (short pageNum = 0; pageNum < numPages; pageNum++)
            {
                pageName = target.Info.MemoryPageNames[pageNum].ToString();
                try
                {
                    CcsMemoryPageHandler memPageHandler = new CcsMemoryPageHandler(this, target, targetAccessRequestQueue, cExprEvalRequestQueue, pageName, pageNum);
                    memoryPageHandlerList.Add(memPageHandler);
                }
                catch (Exception e)
                {
                    LastError = target.GetExceptionInfo(e);
                    target.LogException(e);
                }
            }
            return((short)memoryPageHandlerList.Count);
        }

        /// <summary>
        /// Clears and refills the hierarchy list from the page handlers, configuring each page's
        /// server-owned GUI properties against its hierarchy. Pages without a handler are skipped,
        /// so the list can be shorter than NumMemoryPages. Exceptions are traced and the count
        /// reached so far is returned.
        /// </summary>
        private int InitMemoryHierarchyHandlerList()
        {
            memoryHierarchyHandlerList.Clear();
            short numPages = target.Info.NumMemoryPages;
            CcsMemoryPageHandler memPageHandler = null;
            try
            {
                for (short pageNum = 0; pageNum < numPages; pageNum++)
                {
                    memPageHandler = GetMemoryPageHandlerForPage(pageNum);
                    if (memPageHandler != null)
                    {
                        memoryHierarchyHandlerList.Add(memPageHandler.MemoryHierarchy);
                        memPageHandler.ServerOwnedGuiProperties.Config(memPageHandler.MemoryHierarchy);
                    }
                }
                // Called for its side effect: if no page's first view is flagged as default, this
                // flags one. With no page handlers at all its fallback indexing throws and the
                // catch below traces it.
                GetMemoryTypeDescriptorForDefaultPage();
            }
            catch (Exception exc)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "numMemoryPages = " + numPages.ToString(), "CcsMemoryServerClass.InitMemoryHierarchyHandlerList",
                    exc, target.Info.StrTargetProcessorId);
            }
           
            return (memoryHierarchyHandlerList.Count);
        }
        #region Request descriptor callbacks

        /// <summary>
        /// Private callback invoked by ccsRequestDescriptorFactory.CreateInstance()
        /// </summary>
        /// <returns></returns>
        private CcsRequestDescriptorBaseClass createMemoryRequestDescriptor()
        {
            // Runs inside memoryRequestDescriptorFactory.CreateInstance. The duplicate checks only
            // trace an error; the new descriptor is returned either way, and
            // RequestTargetMemoryRead repeats the check and refuses the request itself.
            CcsRequestDescriptorBaseClass clientRequest = new CcsMemoryRequestDescriptor(target.Info);
            // Validate the new descriptor
            if (ClientRequestQueue.ContainsRequest(clientRequest))
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in ClientRequestQueue",
                    "CcsMemoryServerClass.createMemoryRequestDescriptor", null, target.Info.StrTargetProcessorId);
            }
            if (TargetAccessRequestQueue.ContainsRequest(clientRequest))
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in TargetAccessRequestQueue",
                    "CcsMemoryServerClass.createMemoryRequestDescriptor", null, target.Info.StrTargetProcessorId);
            }
            return (clientRequest);
        }

        private CcsRequestDescriptorBaseClass createCExprEvalRequestDescriptor()
        {
            // C-expression descriptors get no duplicate check.
            CcsRequestDescriptorBaseClass clientRequest = new CcsCExprEvalRequestDescriptor(target.Info);
            return (clientRequest);
        }

        /// <summary>
        /// Empties the C-expression queue and then the memory-access queue by deleting from the
        /// front until each count reaches zero, passing the same true flag that DiscardMemRequest
        /// passes when it drops a request. The client queue is not touched.
        /// </summary>
        private void DiscardAllTargetRequests()
        {
            while (CExprEvalRequestQueue.Count > 0)
            {
                CExprEvalRequestQueue.DeleteFirstRequest(true);
            }
            while (TargetAccessRequestQueue.Count > 0)
            {
                TargetAccessRequestQueue.DeleteFirstRequest(true);
            }
        }

        /// <summary>
        /// Same front-first emptying, applied to the client queue.
        /// </summary>
        private void DiscardAllClientRequests()
        {
            while (ClientRequestQueue.Count > 0)
            {
                ClientRequestQueue.DeleteFirstRequest(true);
            }
        }
        #endregion
        protected void Init()
        {
            // Builds everything that depends on the target in dependency order: managers, then the
            // three queues, then event subscriptions, then the register list and the handlers that
            // take it, then page handlers and the hierarchy built from them, then XML discovery
            // and symbols.
            symbolMgr = new CcsSymbolMgr(target);
            probePointListMgr = new CcsProbePointListMgr(this);
            listOfCallbackClientsForRefreshRequired = new ArrayList();
            outputWindowHdlr = new CcsOutputWindowHdlr(target);
            memoryPageHandlerList = new ArrayList();

            // 1. Allocate and initialize event handlers

            clientRequestQueue = new CcsRequestDescriptorQueue("ClientReqQueue", null);
            // The client queue has no factory, while these two own the descriptor factories
            // matching the descriptor kinds each holds.
            targetAccessRequestQueue = new CcsRequestDescriptorQueue("TargetMemQueue", memoryRequestDescriptorFactory);
            cExprEvalRequestQueue = new CcsRequestDescriptorQueue("CExprReqEvalQue", cExprEvalRequestDescriptorFactory);

            // Event Handlers
            Target.EventHandler.DspUserEvent5.OnMemoryMapChangedEvent += new CcsDspUserEvents5Handler.OnMemoryMapChangedHandler(DspUserEvent5_OnMemoryMapChangedEvent);

            // Each subscription here has a matching removal in the finalizer; keep the two lists
            // in step.
            Target.EventHandler.DspUserEvent4.OnTargetConnectedEvent += new CcsDspUserEvents4Handler.OnTargetConnectedHandler(DspUserEvent4_OnTargetConnectedEvent);
            Target.EventHandler.DspUserEvent4.OnTargetDisconnectedEvent += new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(DspUserEvent4_OnTargetDisconnectedEvent);

            Target.EventHandler.DspUserEvent1.OnRunningEvent += new CcsDspUserEvents1Handler.OnRunningHandler(DspUserEvent1_OnRunningEvent);
            Target.EventHandler.DspUserEvent1.OnNewSymbolEvent += new CcsDspUserEvents1Handler.OnNewSymbolHandler(DspUserEvent1_OnNewSymbolEvent);
            Target.EventHandler.DspUserEvent1.OnHaltEvent += new CcsDspUserEvents1Handler.OnHaltHandler(DspUserEvent1_OnHaltEvent);
            Target.EventHandler.DspUserEvent1.OnRequestCompleteEvent += new CcsDspUserEvents1Handler.OnRequestCompleteHandler(DspUserEvent1_OnRequestCompleteEvent);
            Target.EventHandler.DspUserEvent1.OnMemoryUpdateEvent += new CcsDspUserEvents1Handler.OnMemoryUpdateHandler(DspUserEvent1_OnMemoryUpdateEvent);
            Target.EventHandler.DspUserEvent2.OnContinuousRefreshUpdateEvent += new CcsDspUserEvents2Handler.OnContinuousRefreshUpdateHandler(DspUserEvent2_OnContinuousRefreshUpdateEvent);
            Target.EventHandler.DspUserEvent1.OnFileLoadedEvent += new CcsDspUserEvents1Handler.OnFileLoadedHandler(DspUserEvent1_OnFileLoadedEvent);
            Target.EventHandler.DspUserEvent1.OnCExprEvalCompleteEvent += new CcsDspUserEvents1Handler.OnCExprEvalCompleteHandler(DspUserEvent1_OnCExprEvalCompleteEvent);
            Target.EventHandler.DspUserEvent1.OnRegisterUpdateEvent += new CcsDspUserEvents1Handler.OnRegisterUpdateHandler(DspUserEvent1_OnRegisterUpdateEvent);

            Target.EventHandler.DspUserEvent1.OnTargetRestartedEvent += new CcsDspUserEvents1Handler.OnTargetRestartedHandler(DspUserEvent1_OnTargetRestartedEvent);
            Target.EventHandler.DspUserEvent1.OnTargetResetEvent += new CcsDspUserEvents1Handler.OnTargetResetHandler(DspUserEvent1_OnTargetResetEvent);
            Target.EventHandler.DspUserEvent5.OnExtMemoryChangedEvent += new CcsDspUserEvents5Handler.OnExtMemoryChangedHandler(DspUserEvent5_OnExtMemoryChangedEvent);

            // 2. Allocate internal classes
            listOfRegisterHandlers = new CcsRegisterList(target, targetAccessRequestQueue, cExprEvalRequestQueue);
            // Its completion handler refreshes cache tag RAM info and raises the refresh that a
            // flush deferred.
            listOfRegisterHandlers.OnGetRegisterContextValuesComplete += new EventHandler(listOfRegisterHandlers_OnGetRegisterContextValuesComplete);
            // The register list must exist before the MMU and core number handlers, which both
            // take it.
            mmuHandler = new CcsMmuHandler(this, ListOfRegisterHandlers, CExprEvalRequestQueue);
            coreNumberHdlr = new CcsCoreNumberHdlr(Target, ListOfRegisterHandlers);
            // Page handlers must be created before the hierarchy list, which copies each handler's
            // MemoryHierarchy.
            CreateMemoryPageHandlers();
            InitMemoryHierarchyHandlerList();
            // The analyzers and the workspace handler receive this server and can query the page
            // handlers built above.
            memoryAnalyzerList = new CcsMemoryAnalyzerList(this, target);
            workspaceXmlHandler = new CcsWorkspaceXmlHandler(this);
            xmlFileDiscoveryHandler = new CcsXmlFileDiscoveryHandler(target.TargetDatabaseDirectoryPath, target, targetAccessRequestQueue, cExprEvalRequestQueue);
            // 3. Get data
            xmlFileDiscoveryHandler.GetListOfXmlFiles();
            xmlFileDiscoveryHandler.GetDeviceIdRegisterHdlrs();
            // Attached before ReadDeviceIds is called, here or on connect, so any discovery
            // completion raised from then on reaches this class.
            xmlFileDiscoveryHandler.OnXmlFileDiscoveryComplete += new EventHandler(xmlFileDiscoveryHandler_OnXmlFileDiscoveryComplete);

            if (target.Info.TargetTypeId == EnumTargetType.Simulator || (this.Target.Disconnected == false))
            {
                xmlFileDiscoveryHandler.ReadDeviceIds();
            }
            
            CcsServerOwnedGuiProperties serverProperties = GetServerOwnedGuiPropertiesForPage((short)0); // Page 0 is always allocated by default
            // Throws if page 0 has no handler, because GetServerOwnedGuiPropertiesForPage
            // dereferences the page handler without a check.
            serverProperties.ConfigDiagnosticOptions();

            // A colour change on page 0 re-notifies COM clients for every page through
            // serverProperties_OnColorChangedEvent.
            serverProperties.OnColorChangedEvent += new EventHandler(serverProperties_OnColorChangedEvent);

            // When the device XML asks for it, trace output goes to this target's output window.
            // Both settings are static on CcsMemoryServerMgr, so they are shared by every server
            // instance; they are applied again on connect and after XML discovery.
            if (target.Info.XmlDeviceInfoHandler.IsSendTraceEventsToOutputWindowEnabledInXmlFile)
            {
                CcsMemoryServerMgr.SendTraceToOutputWindow = true;
                CcsMemoryServerMgr.TraceOutputWindowHdlr = outputWindowHdlr;
            }

            defaultClientOwnedGuiProperties = new CcsDefaultPropertyValues();
            // Symbols are loaded here and again on every file-loaded event; the new-symbol event
            // only clears them.
            this.SymbolMgr.GetSymbols();
        }

        #region Getter methods

        public CcsMemoryPageHandler GetMemoryPageHandlerForPage(short memPage)
        {
            // Plain index lookup: a page number at or past the handler count returns null, e.g.
            // page 2 when only pages 0 and 1 exist. A negative page number is not guarded and
            // makes the ArrayList indexer throw.
            CcsMemoryPageHandler pageHdlr = null;
            if (memPage < memoryPageHandlerList.Count)
            {
                pageHdlr = (CcsMemoryPageHandler)memoryPageHandlerList[memPage];
            }
            return (pageHdlr);
        }

        public CcsMemoryTypeDescriptor GetMemoryTypeDescriptorForDefaultPage()
        {
            // Chooses the default view among each page's first view. A view already flagged
            // IsDefaultPage wins and stops the scan; otherwise the first data-memory view is
            // taken; otherwise page 0's first view. The chosen view is then flagged, so later
            // calls find it in the scan. Example: pages 0 (program) and 1 (data), neither flagged,
            // gives page 1's view and flags it.
            CcsMemoryTypeDescriptor memHdlrToReturn = null;
            CcsMemoryTypeDescriptor firstDataMemHdlr = null;
            bool memViewHdlrHasAlreadyBeenSetToDefault = false;

            foreach (CcsMemoryPageHandler pageHdlr in memoryPageHandlerList)
            {
                // ListOfMemoryViews[0] is taken as the view that represents the whole page, as
                // elsewhere in this class.
                memHdlrToReturn = pageHdlr.MemoryHierarchy.ListOfMemoryViews[0] as CcsMemoryTypeDescriptor;
                if (memHdlrToReturn.IsDefaultPage)
                {
                    memViewHdlrHasAlreadyBeenSetToDefault = true;
                    // there can only be one
                    break;
                }
                else if (memHdlrToReturn.IsDataMemory && (firstDataMemHdlr == null))
                {
                    firstDataMemHdlr = memHdlrToReturn;
                }
            }

            // Hint from the XML returned this memory type as default
            if (memViewHdlrHasAlreadyBeenSetToDefault == false)
            {
                if (firstDataMemHdlr != null)
                {
                    memHdlrToReturn = firstDataMemHdlr;
                }
                else
                {
                    // use the first if none have been set as default in the XML
                    memHdlrToReturn = (memoryPageHandlerList[0] as CcsMemoryPageHandler).MemoryHierarchy.ListOfMemoryViews[0] as CcsMemoryTypeDescriptor;
                }
                memHdlrToReturn.IsDefaultPage = true;
            }
            return (memHdlrToReturn);
        }

        public bool IsMemoryAnalysisSupported(short memPage)
        {
            // Analysis needs a hierarchy with more than one memory level; a page with no handler,
            // no hierarchy or a single level returns false.
            bool isMemAnalysisSupported = false;
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memPage);
            if (memPageHandler != null)
            {
                CcsMemoryHierarchyHandler memHierarchyHdlr = memPageHandler.MemoryHierarchy;
                if (memHierarchyHdlr != null && memHierarchyHdlr.ListOfMemoryLevels.Count > 1)
                {
                    isMemAnalysisSupported = true;
                }
            }
            return (isMemAnalysisSupported);
        }

        public bool IsAdrsReadable(long adrs, CcsMemoryRequestDescriptor req)
        {
            // Decides readability from the page's memory map. DeviceDefaultView bypasses the map,
            // and an address outside every mapped region counts as readable. Otherwise the region
            // holding adrs must be readable, and the loop re-checks each region it visits while
            // that region's end lies before adrs + numMAUsPerItem, moving to the region that
            // contains EndAdrs + 1. Example: adrs 0x1FFE with 4 MAUs gives bound 0x2002; a region
            // ending at 0x1FFF enters the loop and the next lookup is at 0x2000.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            CcsMemoryMapRegion memoryMapRegion = null;
            CcsMemoryMapRegion tmpRegion = null;
            // The item size comes from req's format and page, so req must already be configured
            // before this call.
            long numMAUsPerItem = this.GetNumMAUsPerMemoryItem(req);
            bool isReadable = true;
            // req's page must have a handler; memPageHandler is dereferenced without a check.
            memoryMapRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs((ulong)adrs) as CcsMemoryMapRegion;
            
            if ((req.MemoryView != CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView) && (memoryMapRegion != null))
            {
                if (memoryMapRegion.IsReadable == false)
                {
                    isReadable = false;
                }
                else
                {
                    tmpRegion = memoryMapRegion;
                    // The walk also stops at a gap in the map, where the lookup returns null.
                    while ((tmpRegion != null) && (tmpRegion.EndAdrs < (ulong)(adrs + numMAUsPerItem)))
                    {
                        if (tmpRegion.IsReadable == false)
                        {
                            isReadable = false;
                            break;
                        }
                        tmpRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs(tmpRegion.EndAdrs + 1) as CcsMemoryMapRegion;
                    }
                }
            }
            return (isReadable);
        }

        public bool IsAdrsWriteable(long adrs, CcsMemoryRequestDescriptor req)
        {
            // Same map walk as IsAdrsReadable using IsWriteable. RequestTargetMemoryWrite_Data and
            // RequestTargetMemoryWrite_String reject the write when this returns false, and
            // ReadMemoryForegroundColor greys the text.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            CcsMemoryMapRegion memoryMapRegion = null;
            CcsMemoryMapRegion tmpRegion = null;
            long numMAUsPerItem = this.GetNumMAUsPerMemoryItem(req);
            bool isWriteable = true;
            memoryMapRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs((ulong)adrs) as CcsMemoryMapRegion;
            if ((req.MemoryView != CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView) && (memoryMapRegion != null))
            {
                if (memoryMapRegion.IsWriteable == false)
                {
                    isWriteable = false;
                }
                else
                {
                    tmpRegion = memoryMapRegion;
                    while ((tmpRegion != null) && (tmpRegion.EndAdrs < (ulong)(adrs + numMAUsPerItem)))
                    {
                        if (tmpRegion.IsWriteable == false)
                        {
                            isWriteable = false;
                            break;
                        }
                        tmpRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs(tmpRegion.EndAdrs + 1) as CcsMemoryMapRegion;
                    }
                }
            }
            return (isWriteable);
        }

        public bool IsAdrsAccessible(long adrs, CcsMemoryRequestDescriptor req)
        {
            // Same map walk using IsAccessible; ReadMemoryBackgroundColor paints inaccessible
            // addresses with the page's InaccessibleBackColor.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            CcsMemoryMapRegion memoryMapRegion = null;
            CcsMemoryMapRegion tmpRegion = null;
            long numMAUsPerItem = this.GetNumMAUsPerMemoryItem(req);
            bool isAccessible = true;
            memoryMapRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs((ulong)adrs) as CcsMemoryMapRegion;
            if ((req.MemoryView != CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView) && (memoryMapRegion != null))
            {
                if (memoryMapRegion.IsAccessible == false)
                {
                    isAccessible = false;
                }
                else
                {
                    tmpRegion = memoryMapRegion;
                    while ((tmpRegion != null) && (tmpRegion.EndAdrs < (ulong)(adrs + numMAUsPerItem)))
                    {
                        if (tmpRegion.IsAccessible == false)
                        {
                            isAccessible = false;
                            break;
                        }
                        tmpRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs(tmpRegion.EndAdrs + 1) as CcsMemoryMapRegion;
                    }
                }
            }
            return (isAccessible);
        }
        public bool ConvertVirtualToPhysical(long virtualAdrs)
        {
            return false;
        }
        public bool ConvertPhysicalToVirtual(long physicalAdrs)
        {
            return false;
        }

        public bool IsCacheTagRamDecodingSupported(short memPage)
        {
            // Only the first entry of ListOfTargetCaches decides, since both branches break: true
            // if that cache supports tag RAM decoding, false otherwise, and false when the list is
            // empty or the page has no handler. The loop variable named target hides the target
            // field inside the loop only.
            bool isCacheTagRamDecodingSupported = false;
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memPage);
            if (memPageHandler != null)
            {
                CcsMemoryHierarchyHandler memHierarchyHdlr = memPageHandler.MemoryHierarchy;
                foreach (CcsMemoryTypeDescriptor target in memHierarchyHdlr.ListOfTargetCaches)
                {
                    if (target.IsCacheTagRamDecodingSupported == false)
                    {
                        break;
                    }
                    else
                    {
                        isCacheTagRamDecodingSupported = true;
                        break;
                    }
                }
            }
            return (isCacheTagRamDecodingSupported);
        }

        /// <summary>
        /// for internal use only
        /// </summary>
        /// <param name="memPage"></param>
        /// <returns></returns>
        internal CcsMemoryRWHandler GetMemoryRWHandlerForPage(short memPage)
        {
            // Returns null when the page's RW handler is not a CcsMemoryRWHandler; a page with no
            // handler throws instead.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memPage);
            return (memPageHandler.MemoryRWHandler as CcsMemoryRWHandler);
        }

        public CcsCacheList GetMemoryViewListForPage(short memoryPage)
        {
            // An unknown page throws, since the page handler is used without a null check.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memoryPage);
            return memPageHandler.MemoryViewList;
        }

        public virtual CcsServerOwnedGuiProperties GetServerOwnedGuiPropertiesForPage(short memoryPage)
        {
            // Virtual and unchecked like the method above; Init and XML discovery call it for page
            // 0, so page 0 must always have a handler.
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memoryPage);
            return memPageHandler.ServerOwnedGuiProperties;
        }
        #endregion
        public virtual void FlushAllHostCachesOfTargetMemory(long enumReasonForRefresh)
        {
            // The reason arrives as a long so it can be passed across the client interface; the
            // cast keeps values outside the enum as raw numbers.
            CcsMemoryServerCOMInterface.EnumReasonForRefresh reasonForRefresh = (CcsMemoryServerCOMInterface.EnumReasonForRefresh)enumReasonForRefresh;
            bool isMemoryAnalysisEnabled = false;
            CcsServerOwnedGuiProperties serverGuiProps = null;

            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "Flush called with ReasonForRefresh = " + reasonForRefresh.ToString(), "CcsMemoryServerClass.FlushAllHostCachesOfTargetMemory",
                null, target.Info.StrTargetProcessorId);

            // Every page's host-side cache is dropped first. Then either clients are refreshed at
            // once, or register context is re-read and the refresh comes later from
            // listOfRegisterHandlers_OnGetRegisterContextValuesComplete. The register path needs a
            // halted, connected target, a reason other than a halt event, memory analysis on some
            // page or virtual memory support or the eCpuRunningChangedEvent reason, and registers
            // to read on flush. Example: a connect with analysis on one page reads registers
            // first; a halt event always refreshes directly.
            foreach (CcsMemoryPageHandler pageHdlr in memoryPageHandlerList)
            {
                serverGuiProps = GetServerOwnedGuiPropertiesForPage(pageHdlr.MemoryPageNumber);
                // Analysis enablement is OR-ed across pages: one enabled page is enough to take
                // the register path.
                if (serverGuiProps.IsMemoryAnalysisEnabled)
                {
                    isMemoryAnalysisEnabled = true;
                }
                pageHdlr.FlushCache();
            }
            
            if ((!Target.Running) && (!Target.Disconnected) && (reasonForRefresh != CcsMemoryServerCOMInterface.EnumReasonForRefresh.eHaltEvent))
            {
                if (isMemoryAnalysisEnabled || (IsVirtualMemorySupported) || (reasonForRefresh == CcsMemoryServerCOMInterface.EnumReasonForRefresh.eCpuRunningChangedEvent))
                {
                    if (ListOfRegisterHandlers.NumRegistersToReadOnFlush > 0)
                    {
                        // A register read already in flight will raise the refresh when it
                        // finishes, so this flush returns without starting another read or raising
                        // its own refresh; this call's reason is not recorded, and the running
                        // read keeps its own ReasonForRefresh.
                        if (ListOfRegisterHandlers.IsReadingRegisterContextValues == true)
                        {
                            return;
                        }
                        // Flush, then the reason, then the asynchronous read: the completion
                        // handler takes the reason from the register list, so it must be set
                        // before GetRegisterContextValues can finish.
                        ListOfRegisterHandlers.Flush();
                        ListOfRegisterHandlers.ReasonForRefresh = reasonForRefresh;
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "About to call ListOfRegisterHandlers.GetRegisterContextValues [Count = " + ListOfRegisterHandlers.Count.ToString() + "]", "CcsMemoryServerClass.FlushAllHostCachesOfTargetMemory", 
                                                    null, target.Info.StrTargetProcessorId);
                        ListOfRegisterHandlers.GetRegisterContextValues();
                        return;
                    }
                }
            }
            // Whole-target refresh: partialRefresh is false and page, start and length are -1, as
            // in every other whole-target refresh raised by this class.
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, reasonForRefresh, reasonForRefresh.ToString());
        }

        /// <summary>
        /// Flush the memory cache of the selected page number
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="raiseRefreshRequiredEvent"></param>
        public virtual void FlushHostCachesOfTargetMemory(short pageNum, bool raiseRefreshRequiredEvent)
        {
            try
            {
                // An unknown page leaves pageHdlr null; the exception from FlushCache is caught
                // below and stored in LastError instead of reaching the caller.
                CcsMemoryPageHandler pageHdlr = GetMemoryPageHandlerForPage(pageNum);
           
                pageHdlr.FlushCache();

                if (raiseRefreshRequiredEvent)
                {
                    // The partial refresh names the page and uses its min and max addresses, with
                    // reason eClientInitiatedFlush.
                    RaiseOnMemoryRefreshRequiredEvent(true, pageNum, (long)target.Info.GetMinAdrsInMemoryPage(pageNum), (long)target.Info.GetMaxAdrsInMemoryPage(pageNum), 
                                                CcsMemoryServerCOMInterface.EnumReasonForRefresh.eClientInitiatedFlush, "FlushHostCachesOfTargetMemory(" + pageNum.ToString() + ")");
                }
            }
            catch (Exception e)
            {
                LastError = target.GetExceptionInfo(e);
                target.LogException(e);
            }
        }

        /// <summary>
        /// This is a special method that allows clients to discard an outstanding memory read/write request
        /// </summary>
        /// <param name="requestId"></param>
        public void DiscardMemRequest(int requestId)
        {
            // Only memory requests are discarded: an id that is unknown or belongs to a
            // C-expression request is ignored.
            CcsRequestDescriptorBaseClass req = ClientRequestQueue.FindRequestWithId(requestId);
            if (req is CcsMemoryRequestDescriptor)
            {
                // The page handler's DiscardMemoryRequest runs while the descriptor is still in
                // the client queue; only afterwards is it deleted from that queue with the true
                // flag.
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                memPageHandler.DiscardMemoryRequest((CcsMemoryRequestDescriptor)req);
                ClientRequestQueue.DeleteRequest(requestId, true);
            }
        }

        public bool IsAdrsRangeReadable(short memoryPageNumber, ulong startAdrs, ulong endAdrs)
        {
            bool isAdrsRangeReadable = false;
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memoryPageNumber);
            // With the memory map disabled every range counts as readable; otherwise the page's
            // region list decides for startAdrs to endAdrs.
            if (!memPageHandler.MemoryMapHandler.IsMemoryMapEnabled)
            {
                isAdrsRangeReadable = true;
            }
            else
            {
                isAdrsRangeReadable = memPageHandler.MemoryMapRegionList.IsAdrsRangeReadable(startAdrs, endAdrs);
            }
            return (isAdrsRangeReadable);
        }

        public EnumMemoryRequestErrorCodes RequestTargetMemoryRead(object sender,
												long beginAdrs,
												int blockSizeInMAUs,
                                                ICcsMemoryRequestParameters memRequestParams,
												CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
												object clientTagObject,
												out long requestId,
												out string strErrorInfo)
        {
            // Validates the request, builds and queues a memory descriptor and hands it to one or
            // more page handlers; the client is told of completion later from
            // DspUserEvent1_OnRequestCompleteEvent. Checks run in this order and the first failure
            // sets errCode: page number, connection, block size, end address, start address. On
            // success requestId is the descriptor's id and OK is returned; otherwise requestId is
            // 0.
            ulong beginAdrsMod = (ulong) beginAdrs;
            if (beginAdrs < 0)
            {
                // Negative addresses are taken as 32-bit values: -4, which is 0xFFFFFFFFFFFFFFFC,
                // keeps only its low 32 bits and becomes 0xFFFFFFFC. Non-negative values convert
                // unchanged.
                beginAdrsMod = (ulong)(beginAdrs & 0xffffffff);
            }
            EnumMemoryRequestErrorCodes errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            // End, min and max addresses come from target.Info for the requested page; the block
            // must lie between the page's min and max addresses.
            ulong endAdrsInMAUs = target.Info.GetEndAdrsInRange(beginAdrsMod, (ulong)blockSizeInMAUs, memRequestParams.PageNumber);
            ulong minAdrsInMemPage = target.Info.GetMinAdrsInMemoryPage(memRequestParams.PageNumber);
            ulong maxAdrsInMemPage = target.Info.GetMaxAdrsInMemoryPage(memRequestParams.PageNumber);
            requestId = 0;
            strErrorInfo = "";
            if (target.Info.ValidateMemoryPageNumber(memRequestParams.PageNumber) == false)
            {
                errCode = EnumMemoryRequestErrorCodes.InvalidMemoryPageNumber;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryRead: Invalid Memory Page Number (" + memRequestParams.PageNumber + ") for adrs " + beginAdrsMod.ToString("X");
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, strErrorInfo, "CcsMemoryServer.RequestTargetMemoryRead", null, target.Info.StrTargetProcessorId);
            }
            else if(target.Disconnected)
            {
                errCode = EnumMemoryRequestErrorCodes.TargetDisconnected;
                strErrorInfo = "Target disconnected";
            }
            else if (blockSizeInMAUs <= 0)
            {
                errCode = EnumMemoryRequestErrorCodes.InvalidBlocksize;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryRead Error: memory read length must be >= 0(was = " + blockSizeInMAUs.ToString()
                                 + ".  Start adrs = 0x" + beginAdrsMod.ToString("X");
            }
            else if (endAdrsInMAUs > maxAdrsInMemPage)
            {
                errCode = EnumMemoryRequestErrorCodes.EndAddressExceedsDeviceMaxAdrs;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryRead Error: end adrs of requested memory read (0x" 
                                + endAdrsInMAUs.ToString("X") + ") > device adrs space max adrs (0x" + maxAdrsInMemPage.ToString("X") + ")";
            }
            else if (beginAdrsMod < minAdrsInMemPage)
            {
                errCode = EnumMemoryRequestErrorCodes.StartAddressLessThanDeviceMinAdrs;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryRead Error: start adrs of requested memory read (0x"
                                + beginAdrsMod.ToString("X") + ") < device adrs space min adrs (0x" + minAdrsInMemPage.ToString("X") + ")";
            }
            else
            {
                // A zero mask means no levels were chosen and is replaced with the page
                // hierarchy's all-levels mask; the property is set on the caller's parameters
                // object, so the caller sees the change.
                if (memRequestParams.MemoryLevelEnableFlags == 0)
                {
                    memRequestParams.MemoryLevelEnableFlags = GetMemoryHierarchyHandler(memRequestParams.PageNumber).MemoryLevelEnableFlags_AllLevels;
                }
                bool allowRequest = true;
                // The factory may return null; that path skips queueing and falls through to the
                // not-submitted cleanup with MemoryAccessRequestCreationFailed.
                CcsMemoryRequestDescriptor req = (CcsMemoryRequestDescriptor)memoryRequestDescriptorFactory.CreateInstance();
                if (req != null)
                {
                    // Validate the new descriptor
                    if (ClientRequestQueue.ContainsRequest(req))
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in ClientRequestQueue [" + req + "]",
                            "CcsMemoryServerClass.RequestTargetMemoryRead", null, target.Info.StrTargetProcessorId);
                        allowRequest = false;
                    }
                    if (TargetAccessRequestQueue.ContainsRequest(req))
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in TargetAccessRequestQueue [" + req + "]",
                                                    "CcsMemoryServerClass.RequestTargetMemoryRead", null, target.Info.StrTargetProcessorId);
			            allowRequest = false;
		            }
                    if (allowRequest)
                    {
                        // Added to the client queue before Config and before any page handler sees
                        // it, so DiscardMemRequest can find it by id once it has been submitted.
                        ClientRequestQueue.AddRequest(req);

			            req.Config(sender, EnumCcsMemoryRequestTypes.Read, memRequestParams.DSPStringFormat, 
                                   memRequestParams.DSPValueType, memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags, memRequestParams.QValue,
						           memRequestParams.ClientOwnedGuiProperties, memRequestParams.SelectedAdrsGuiProperties, 
						           (long)beginAdrsMod, blockSizeInMAUs, memRequestParams.MemoryView, clientToNotifyOnRequestComplete, clientTagObject);
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "RequestTargetMemoryRead: ", "CcsMemoryServerClass.RequestTargetMemoryRead", null, Target.Info.StrTargetProcessorId);
		            }
                    else
                    {
                        // A refused descriptor was added to no queue; nulling req sends it to the
                        // failure path below.
                        req = null;
                    }                    
                }
                bool isRequestSubmitted = false;
                if(req != null)
                {
                    // With memory analysis on, a read may span pages: the requested page plus
                    // every page some analyzer reports as involved for req's page. Each involved
                    // handler gets the same descriptor, and the request counts as submitted if any
                    // handler accepts it. Example: a page 0 read where an analyzer involves page 1
                    // goes to both handlers.
                    if (req.clientOwnedGuiProperties != null && req.clientOwnedGuiProperties.IsMemoryAnalysisEnabled)
                    {
                        foreach (CcsMemoryPageHandler memPgHdlr in memoryPageHandlerList)
                        {
                            bool isHandlerInvolved = false;
                            if (memPgHdlr != null && memRequestParams.PageNumber == memPgHdlr.MemoryPageNumber)
                            {
                                isHandlerInvolved = true;
                            }
                            else if (memPgHdlr != null)
                            {
                                // Every analyzer is asked; one yes is enough to involve the page.
                                foreach (ICcsMemoryAnalyzer analyzer in memoryAnalyzerList)
                                {
                                    if (analyzer.IsTargetMemoryPageInvolvedInAnalysis(req.TargetMemoryPageNumber, memPgHdlr.MemoryPageNumber))
                                    {
                                        isHandlerInvolved = true;
                                    }
                                }
                            }
                            if (isHandlerInvolved && memPgHdlr.RequestMemoryRead(req))
                            {
                                isRequestSubmitted = true;
                                requestId = req.RequestId;
                                errCode = EnumMemoryRequestErrorCodes.OK;
                            }
                        }
                    }
                    else
                    {
                        // Without analysis only the requested page's handler is used; a missing
                        // handler leaves the request unsubmitted.
                        CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memRequestParams.PageNumber);
                        if (memPageHandler != null && memPageHandler.RequestMemoryRead(req))
                        {
                            isRequestSubmitted = true;
                            requestId = req.RequestId;
                            errCode = EnumMemoryRequestErrorCodes.OK;
                        }
                    }
                }
                // Unsubmitted requests are released with ReleaseAndDequeue, requestId goes back to
                // 0, and errCode ends as a failure code.
                if (!isRequestSubmitted)
                {
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Request not submitted, so releasing it", "CcsMemoryServerClass.RequestTargetMemoryRead", null,
                                                    target.Info.StrTargetProcessorId);
                    }
                    req?.ReleaseAndDequeue();
                    requestId = 0;
                    if (errCode == EnumMemoryRequestErrorCodes.OK)
                    {
                        errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
                    }
                }
            }
            // Every failure, validation ones included, is traced once here when the error switch
            // is on.
            if ((errCode != EnumMemoryRequestErrorCodes.OK) && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, errCode.ToString() + " [" + strErrorInfo + "]", 
                    "xxxx CcsMemoryServerClass.RequestTargetMemoryRead",
                    null, Target.Info.StrTargetProcessorId);
            }
            return errCode;
        }

        public long proxy_RequestTargetMemoryRead(object sender, long startAdrs, int blockSizeInMAUs, short pageNumber, 
                                                    CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, short codeComposerEnumDspValueType, short qValue,
                                                    short codeComposerDspValueFmt, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
                                                    object clientTagObject, out long requestId, out string strErrorInfo)
        {
            // Entry for callers that pass enum values as shorts: they are cast to the debugger's
            // value-type and format enums, wrapped in CcsMemoryRequestParameters, and the typed
            // method runs with a null sender. An exception becomes strErrorInfo and a trace and
            // leaves MemoryAccessRequestCreationFailed. The result is the enum narrowed to short
            // and widened to long.
            EnumMemoryRequestErrorCodes memRequestErrorCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            CodeComposer.DSP_VALUE_FMT dspValueFmt = (CodeComposer.DSP_VALUE_FMT)codeComposerDspValueFmt;
            CodeComposer.enumDspValueType enumDspValueType = (CodeComposer.enumDspValueType)codeComposerEnumDspValueType;
            strErrorInfo = "";
            // The typed method sets requestId to 0 first, so -1 survives only when building the
            // parameters throws.
            requestId = -1;
            ICcsMemoryRequestParameters memRequestParams;
            try
            {
                memRequestParams = new CcsMemoryRequestParameters(pageNumber, enumDspValueType, memoryView, qValue, dspValueFmt);
                memRequestErrorCode = RequestTargetMemoryRead(null, startAdrs, blockSizeInMAUs, memRequestParams, clientToNotifyOnRequestComplete,
                                                              clientTagObject, out requestId, out strErrorInfo);
            }
            catch (Exception e)
            {
                strErrorInfo = e.Message;
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception reading target memory", "CcsMemoryServer.proxy_RequestTargetMemoryRead", e, target.Info.StrTargetProcessorId);
            }

            // Release the CCS COM interface that was created
            if (sender != null)
            {
                // The sender is a COM object handed in by the caller; one reference on its runtime
                // callable wrapper is released once the call is done, whatever the outcome.
                // Non-COM senders are left alone.
                if (Marshal.IsComObject(sender))
                {
                    Marshal.ReleaseComObject(sender);
                }
            }
            return ((short)memRequestErrorCode);
        }

        public virtual long RequestCExpressionEvaluation(object sender, string strCExpression,
                                                         ICcsMemoryRequestParameters memRequestParams,
                                                         CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
                                                         object clientTagObject)
        {
            // Queues a C-expression evaluation on the requested page and returns the descriptor's
            // id, or -1 when the page number is invalid or the page handler refuses it. The result
            // arrives later through DspUserEvent1_OnCExprEvalCompleteEvent, which finds the queued
            // request by its expression text.
            long requestId = 0;

            if (target.Info.ValidateMemoryPageNumber(memRequestParams.PageNumber) == false)
            {
                requestId = -1;
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "CcsMemoryServer.RequestTargetMemoryRead: Invalid Memory Page Number (" +
                    memRequestParams.PageNumber + ") for expression " + strCExpression, this.ToString(), null, target.Info.StrTargetProcessorId);
            }
            else
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "RequestCExpressionEvaluation: ", "CcsMemoryServerClass.RequestCExpressionEvaluation", null, Target.Info.StrTargetProcessorId);
                CcsCExprEvalRequestDescriptor req = (CcsCExprEvalRequestDescriptor)cExprEvalRequestDescriptorFactory.CreateInstance();
                if (req != null)
                {
                    // Added to the client queue before Config, as memory reads are.
                    ClientRequestQueue.AddRequest(req);

                    req.Config(sender, 0, strCExpression, memRequestParams.MemoryView, 
                                memRequestParams.DSPStringFormat, memRequestParams.DSPValueType, 
                                memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags, 
                                clientToNotifyOnRequestComplete, clientTagObject);
                }
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memRequestParams.PageNumber);
                if (memPageHandler.RequestCExprEval(req))
                {
                    requestId = req.RequestId;
                }
                else
                {
                    req.Release();
                    requestId = -1;
                }
            }
            return (requestId);
        }

        public long proxy_RequestCExpressionEvaluation(object sender, string strCExpression, 
                                                       short pageNumber, short codeComposerEnumDspValueType, short qValue, short codeComposerDspValueFmt,
                                                       CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete, object clientTagObject)
        {
            // Uses DeviceDefaultView whatever the caller wants; an exception is traced and -1 is
            // returned. The COM sender is released as in the read proxy.
            long requestId = -1;
            CodeComposer.DSP_VALUE_FMT dspValueFmt = (CodeComposer.DSP_VALUE_FMT)codeComposerDspValueFmt;
            CodeComposer.enumDspValueType enumDspValueType = (CodeComposer.enumDspValueType)codeComposerEnumDspValueType;
            try
            {
                ICcsMemoryRequestParameters memRequestParams = new CcsMemoryRequestParameters(pageNumber, enumDspValueType, CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView, qValue, dspValueFmt);
                requestId = RequestCExpressionEvaluation(null, strCExpression, memRequestParams, clientToNotifyOnRequestComplete,
                                                         clientTagObject);
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception evaluating C Expression", "CcsMemoryServer.proxy_RequestCExpressionEvaluation", e, target.Info.StrTargetProcessorId);
            }

            // Release the CCS COM interface that was created
            if (sender != null)
            {
                if (Marshal.IsComObject(sender))
                {
                    Marshal.ReleaseComObject(sender);
                }
            }
            return (requestId);
        }

		public virtual EnumMemoryRequestErrorCodes RequestTargetMemoryWrite_Data(object sender, long writeAdrs, long writeData,
												ICcsMemoryRequestParameters memRequestParams,
												CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
												object clientTagObject, out long nextAdrs, out string strErrorInfo)
		{
			// Writes one value through the page handler and reports the address after it in
			// nextAdrs. The descriptor is configured before IsAdrsWriteable because that check
			// reads req's page, view and item size. A write-protected address releases and
			// dequeues the descriptor and returns AttemptToWriteIntoWriteProtectedMemory; a write
			// the page handler refuses keeps MemoryAccessRequestCreationFailed with the handler's
			// strErrorInfo.
			EnumMemoryRequestErrorCodes errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            // nextAdrs defaults to the write address, so a failed call reports no advance.
            nextAdrs = writeAdrs;
            if (target.Info.ValidateMemoryPageNumber(memRequestParams.PageNumber) == false)
            {
                errCode = EnumMemoryRequestErrorCodes.InvalidMemoryPageNumber;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryWrite_Data: Invalid Memory Page Number (" + memRequestParams.PageNumber + ") for adrs " + writeAdrs.ToString("X");
            }
            else if (target.Disconnected)
            {
                strErrorInfo = "Target disconnected";
                errCode = EnumMemoryRequestErrorCodes.TargetDisconnected;
            }
            else
            {
                strErrorInfo = "";
                // As for reads, a zero level mask is replaced with the page's all-levels mask
                // before the descriptor is configured.
                if (memRequestParams.MemoryLevelEnableFlags == 0)
                {
                    memRequestParams.MemoryLevelEnableFlags = GetMemoryHierarchyHandler(memRequestParams.PageNumber).MemoryLevelEnableFlags_AllLevels;
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "RequestTargetMemoryWrite_Data: ", "CcsMemoryServerClass.RequestTargetMemoryWrite_Data", null, Target.Info.StrTargetProcessorId);
                CcsMemoryRequestDescriptor req = (CcsMemoryRequestDescriptor)memoryRequestDescriptorFactory.CreateInstance();
                if (req != null)
                {
                    ClientRequestQueue.AddRequest(req);

                    req.Config(sender, EnumCcsMemoryRequestTypes.Write, memRequestParams.DSPStringFormat,
                               memRequestParams.DSPValueType, memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags, memRequestParams.QValue,
                               memRequestParams.ClientOwnedGuiProperties, memRequestParams.SelectedAdrsGuiProperties,
                               writeAdrs, 0, memRequestParams.MemoryView, clientToNotifyOnRequestComplete,
                               clientTagObject);

                    if (IsAdrsWriteable(writeAdrs, req))
                    {
                        CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                        if (memPageHandler.WriteMemory_Data(writeAdrs, req, out nextAdrs, writeData, out strErrorInfo))
                        {
                            errCode = EnumMemoryRequestErrorCodes.OK;
                        }                
                    }
                    else
                    {
                        req.ReleaseAndDequeue();
                        errCode = EnumMemoryRequestErrorCodes.AttemptToWriteIntoWriteProtectedMemory;
                        strErrorInfo = "Address 0x" + writeAdrs.ToString("X") + " is write protected";
                    }
                }
                else
                {
                    errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
                    strErrorInfo = "Failed to create memory access request descriptor";
                }
            }
            if ((errCode != EnumMemoryRequestErrorCodes.OK) && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, errCode.ToString() + "[" + strErrorInfo + "]", 
                    "xxxx CcsMemoryServerClass.RequestTargetMemoryWrite_Data",
                    null, Target.Info.StrTargetProcessorId);
            }
            return errCode;
		}

        public long proxy_RequestTargetMemoryWrite_Data(object sender, long writeAdrs, long writeData, 
                                                        short pageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView,
                                                        short codeComposerEnumDspValueType, short qValue, short codeComposerDspValueFmt,
                                                        CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,                                                        
                                                        object clientTagObject, out long nextAdrs, out string strErrorInfo)
        {
            // Same short-to-enum wrapping as the read proxy. An exception leaves
            // MemoryAccessRequestCreationFailed and its message replaces strErrorInfo; the code is
            // returned as a short widened to long.
            long errCode = -1;
            strErrorInfo = "";
            nextAdrs = writeAdrs;
            EnumMemoryRequestErrorCodes errCodeEnum = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            CodeComposer.DSP_VALUE_FMT dspValueFmt = (CodeComposer.DSP_VALUE_FMT)codeComposerDspValueFmt;
            CodeComposer.enumDspValueType enumDspValueType = (CodeComposer.enumDspValueType)codeComposerEnumDspValueType;
            try
            {
                ICcsMemoryRequestParameters memRequestParams = new CcsMemoryRequestParameters(pageNumber, enumDspValueType, memoryView, qValue, dspValueFmt);
                errCodeEnum = RequestTargetMemoryWrite_Data(null, writeAdrs, writeData, memRequestParams, 
                                                 clientToNotifyOnRequestComplete, clientTagObject, out nextAdrs, out strErrorInfo);
 
            }
            catch (Exception e)
            {
                strErrorInfo = e.Message;
            }

            // Release the CCS COM interface that was created
            if (sender != null)
            {
                if (Marshal.IsComObject(sender))
                {
                    Marshal.ReleaseComObject(sender);
                }
            }
            errCode = (short)errCodeEnum;
            return (errCode);
        }
		
		public EnumMemoryRequestErrorCodes RequestTargetMemoryWrite_String(object sender, long writeAdrs, string writeData,
												ICcsMemoryRequestParameters memRequestParams,
												CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
												object clientTagObject, out long nextAdrs, out string strErrorInfo)
		{
			// Text counterpart of RequestTargetMemoryWrite_Data, with the same checks in the same
			// order and the same write-protection handling; writeData goes to the page handler's
			// WriteMemory_String unchanged.
			EnumMemoryRequestErrorCodes errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            nextAdrs = writeAdrs;
            if (target.Info.ValidateMemoryPageNumber(memRequestParams.PageNumber) == false)
            {
                errCode = EnumMemoryRequestErrorCodes.InvalidMemoryPageNumber;
                strErrorInfo = "CcsMemoryServer.RequestTargetMemoryWrite_String: Invalid Memory Page Number (" + memRequestParams.PageNumber + ") for adrs " + writeAdrs.ToString("X");
            }
            else if (target.Disconnected)
            {
                errCode = EnumMemoryRequestErrorCodes.TargetDisconnected;
                strErrorInfo = "Target disconnected";
            }
            else
            {
                strErrorInfo = "";
                if (memRequestParams.MemoryLevelEnableFlags == 0)
                {
                    memRequestParams.MemoryLevelEnableFlags = GetMemoryHierarchyHandler(memRequestParams.PageNumber).MemoryLevelEnableFlags_AllLevels;
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "RequestTargetMemoryWrite_String: ", "CcsMemoryServerClass.RequestTargetMemoryWrite_String", null, Target.Info.StrTargetProcessorId);
                CcsMemoryRequestDescriptor req = (CcsMemoryRequestDescriptor)memoryRequestDescriptorFactory.CreateInstance();
                if (req != null)
                {
                    ClientRequestQueue.AddRequest(req);

                    req.Config(sender, EnumCcsMemoryRequestTypes.Write, memRequestParams.DSPStringFormat,
                               memRequestParams.DSPValueType, memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags, memRequestParams.QValue,
                               memRequestParams.ClientOwnedGuiProperties, memRequestParams.SelectedAdrsGuiProperties,
                               writeAdrs, 0, memRequestParams.MemoryView, clientToNotifyOnRequestComplete,
                               clientTagObject);

                    if (IsAdrsWriteable(writeAdrs, req))
                    {
                        CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                        if (memPageHandler.WriteMemory_String(writeAdrs, req, out nextAdrs, writeData, out strErrorInfo))
                        {
                            errCode = EnumMemoryRequestErrorCodes.OK;
                        }
                    }
                    else
                    {
                        req.ReleaseAndDequeue();
                        errCode = EnumMemoryRequestErrorCodes.AttemptToWriteIntoWriteProtectedMemory;
                        strErrorInfo = "Address 0x" + writeAdrs.ToString("X") + " is write protected";
                    }
                }
                else
                {
                    errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
                    strErrorInfo = "Failed to create memory access request descriptor for address 0x" + writeAdrs.ToString("X8");
                }
            }
            if ((errCode != EnumMemoryRequestErrorCodes.OK) && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
            {
                // Unlike the data variant, only strErrorInfo is traced, without the error code
                // name.
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, strErrorInfo, 
                    "xxxx CcsMemoryServerClass.RequestTargetMemoryWrite_String",
                    null, Target.Info.StrTargetProcessorId);
            }
            return errCode;
		}

        public long proxy_RequestTargetMemoryWrite_String(object sender, long writeAdrs, string writeData, 
                                                          short pageNumber, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, 
                                                          short codeComposerEnumDspValueType, short qValue, short codeComposerDspValueFmt,
                                                          CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
                                                          object clientTagObject, out long nextAdrs, out string strErrorInfo)
        {
            // Same wrapping as the data-write proxy; the enum is narrowed to short and then
            // widened to long.
            strErrorInfo = "";
            nextAdrs = writeAdrs;
            EnumMemoryRequestErrorCodes errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            CodeComposer.DSP_VALUE_FMT dspValueFmt = (CodeComposer.DSP_VALUE_FMT)codeComposerDspValueFmt;
            CodeComposer.enumDspValueType enumDspValueType = (CodeComposer.enumDspValueType)codeComposerEnumDspValueType;
            try
            {
                ICcsMemoryRequestParameters memRequestParams = new CcsMemoryRequestParameters(pageNumber, enumDspValueType, memoryView, qValue, dspValueFmt);
                errCode = RequestTargetMemoryWrite_String(null, writeAdrs, writeData, memRequestParams, 
                                                          clientToNotifyOnRequestComplete, clientTagObject, 
                                                          out nextAdrs, out strErrorInfo); 
            }
            catch (Exception e)
            {
                strErrorInfo = e.Message;
            }

            // Release the CCS COM interface that was created
            if (sender != null)
            {
                if (Marshal.IsComObject(sender))
                {
                    Marshal.ReleaseComObject(sender);
                }
            }
            long errCodeLong = (short)errCode;
            return (errCodeLong);
        }

		/// <summary>
		/// ReadRichMemoryItems, highest level method we have for reading memories.  Handles stuff like
		/// setting text colors when reading target and writing values into address properties (memory title bar)
		/// </summary>
		/// <param name="startAdrs"></param>
		/// <param name="listOfRichMemoryItems"></param>
		/// <param name="req"></param>
		/// <param name="updateAdrsFields"></param>
		/// <param name="errorCode"></param>
		/// <returns></returns>
		public bool ReadRichMemoryItems(long startAdrs, 
									    ArrayList listOfRichMemoryItems, 
									    CcsMemoryRequestDescriptor req,
									    bool updateAdrsFields, 
                                        out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
		{
			// Fills a row of display cells starting at startAdrs. currAdrs advances only through
			// memory cells, by the step from GetAddressIncrementInMAUs; address and command cells
			// take the current address without consuming it. Example: a row of STARTADDRESS,
			// MEMORY, MEMORY from 0x100 with a step of 4 labels 0x100 and fills 0x100 and 0x104.
			long currAdrs = startAdrs;
			long nextAdrs = startAdrs;
            // The page's highest address; cells past it are blanked instead of read.
            long endAdrs = (long)target.Info.GetMaxAdrsInMemoryPage(req.TargetMemoryPageNumber);
			long adrsIncrement = GetAddressIncrementInMAUs(req);
			// cellString carries over between cells; an unreadable cell is given NoDataAvailable,
			// and ReadMemory_String replaces the text whenever a read is made.
			string cellString = GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.ErrorReadingMemory);
			bool updatedInfoIsValid = false;
            bool targetIsDisconnected = target.Disconnected;
			bool isAdrsCorrupted = false;
            CcsServerOwnedGuiProperties serverProperties = GetServerOwnedGuiPropertiesForPage(req.TargetMemoryPageNumber);

            Color foreColor = SystemColors.WindowText;
            Color backColor = SystemColors.Window;
            Color cacheLineBorderColor = serverProperties.CacheLineBoundaryMarkerColor;
            EnumOutlineBorderFlags borderFlags = EnumOutlineBorderFlags.None;
			EnumGtiMemResult gtiMemResult = EnumGtiMemResult.MemAccessOK;

            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;

            bool isRequestReadEnabledForHierarchy = false;
            FontStyle fontStyle = FontStyle.Regular;
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "startAdrs = " + startAdrs.ToString("X8") + ", adrsIncr = " + adrsIncrement.ToString() + ", Req: " + req.ToString(),
                "CcsMemoryServerClass.ReadRichMemoryItems", null, target.Info.StrTargetProcessorId);
            string addressFormat = target.Info.GetAddressHexFormatString(req.TargetMemoryPageNumber);
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            if (memPageHandler != null && listOfRichMemoryItems.Count > 0)
            {
                try
                {
                    // Set before the loop, so the method returns true whenever the page handler
                    // exists and the list is non-empty, even if a cell throws part way.
                    isRequestReadEnabledForHierarchy = true;
                    object tmpObj = listOfRichMemoryItems[0];
                    foreach (ICcsRichMemoryItemInfo cellInfo in listOfRichMemoryItems)
                    {
                        cellInfo.ErrorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
                        foreColor = SystemColors.WindowText;
                        if (target.Disconnected)
                        {
                            foreColor = SystemColors.GrayText;
                        }
                        backColor = SystemColors.Window;
                        borderFlags = EnumOutlineBorderFlags.None;
                        fontStyle = FontStyle.Regular;
                        isAdrsCorrupted = false;

                        // Addresses outside the request's own range get eInvalidAdrs and
                        // NoDataAvailable. nextAdrs is not updated on this path, so currAdrs stays
                        // the same for the next cell.
                        if ((currAdrs < req.StartAdrs) || (currAdrs > req.EndAdrs))
                        {
                            cellInfo.ErrorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
                            cellString = GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.NoDataAvailable);
                            cellInfo.SetMemory(currAdrs, cellString, backColor, foreColor, cacheLineBorderColor, fontStyle, borderFlags);
                            updatedInfoIsValid = false;
                        }
                        else if (currAdrs > endAdrs)
                        {
                            // Inside the request but past the page end: empty text and no read.
                            updatedInfoIsValid = false;
                            cellInfo.SetMemory(currAdrs, "", backColor, foreColor, cacheLineBorderColor, fontStyle, borderFlags);
                        }
                        else
                        {
                            updatedInfoIsValid = true;
                            switch (cellInfo.Type)
                            {
                                case (CellType.MEMORY):

                                    // Before reading memory, check the memory map
                                    if ((req.MemoryView != CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView) &&
                                        memPageHandler.MemoryMapRegionList.IsAdrsInMap((ulong)currAdrs))
                                    {
                                        // The map is consulted only outside DeviceDefaultView and
                                        // for mapped addresses; an unreadable address shows
                                        // NoDataAvailable and skips the target read.
                                        if (IsAdrsWriteable(currAdrs, req) == false)
                                        {
                                            foreColor = SystemColors.GrayText;
                                        }
                                        if (IsAdrsReadable(currAdrs, req) == false)
                                        {
                                            cellString = GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.NoDataAvailable);
                                            updatedInfoIsValid = false;
                                        }
                                    }
                                    if (updatedInfoIsValid)
                                    {
                                        // The page handler formats the value and reports a GTI
                                        // result, which is mapped to the cell's server error code.
                                        cellString = memPageHandler.ReadMemory_String(currAdrs, req, out nextAdrs, out gtiMemResult);
                                        cellInfo.ErrorCode = GetMemoryServerErrorCode(gtiMemResult);
                                    }

                                    foreColor = SystemColors.WindowText;
                                    // The outline, font and background calls each overwrite the
                                    // shared errorCode out variable; the cell keeps the first
                                    // failure, because later codes are copied only while it is
                                    // still eSuccess, and the font-style code is never copied. The
                                    // method's own errorCode ends as the last call's value.
                                    ReadMemoryOutlineColor(currAdrs, req, isAdrsCorrupted, out borderFlags, out errorCode);

                                    if (cellInfo.ErrorCode == CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess)
                                    {
                                        cellInfo.ErrorCode = errorCode;
                                    }
                                    fontStyle = ReadMemoryFontStyle(currAdrs, req, isAdrsCorrupted, out errorCode);

                                    backColor = ReadMemoryBackgroundColor(currAdrs, req, isAdrsCorrupted, out errorCode);
                                    if (cellInfo.ErrorCode == CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess)
                                    {
                                        cellInfo.ErrorCode = errorCode;
                                    }

                                    cellInfo.SetMemory(currAdrs, cellString, backColor, foreColor, cacheLineBorderColor, fontStyle, borderFlags);
                                    // The step comes from the item format, not from the nextAdrs
                                    // that ReadMemory_String reported.
                                    nextAdrs = currAdrs + adrsIncrement;
                                    break;

                                case (CellType.STARTADDRESS):
                                    // Address cells are rewritten only when updateAdrsFields is
                                    // set, using the page's hex address format.
                                    if (updateAdrsFields)
                                    {
                                        cellInfo.Value = currAdrs.ToString(addressFormat);
                                    }
                                    break;

                                case (CellType.COMMAND):
                                    // Parent class handles this
                                    break;
                                default:
                                    break;
                            }
                        }
                        currAdrs = nextAdrs;
                    }
                }
                catch (Exception e)
                {
                    // An exception ends the whole row; cells after the failing one keep their
                    // previous content.
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true, "startAdrs = " + startAdrs.ToString("X8") + ", listOfRichMemoryItems.Count = " + listOfRichMemoryItems.Count.ToString() + ", Req: " + req.ToString()
                                                        , "CcsMemoryServerClass.ReadRichMemoryItems", e, target.Info.StrTargetProcessorId);
                }
            }
			return (isRequestReadEnabledForHierarchy);
		}

        public string ReadMemory_String(long adrs, CcsMemoryRequestDescriptor req, 
                                     out long nextAdrs, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            bool isAdrsCorrupted = false;
            EnumGtiMemResult gtiMemResult = EnumGtiMemResult.MemAccessOK;
            // Reads one formatted item for a configured descriptor. An address outside the request
            // range gives eInvalidAdrs and the ErrorReadingMemory text; an unreadable mapped
            // address gives NoDataAvailable with eSuccess and no target access.
            string returnString = GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.ErrorReadingMemory);
            // nextAdrs is preset from the item size so a caller stepping through addresses can
            // move on even when the read is refused; a page-handler read replaces it.
            nextAdrs = (long)target.Info.GetNextAdrs((ulong)adrs, (ulong)GetNumMAUsPerMemoryItem(req), req.TargetMemoryPageNumber);
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            if ((adrs < req.StartAdrs) || (adrs > req.EndAdrs))
            {
                errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
            }
            else
            {
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                if (memPageHandler != null)
                {
                    if (IsAdrsReadable(adrs, req) == false)
                    {
                        returnString = GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.NoDataAvailable);
                        isAdrsCorrupted = true;
                    }
                    if (isAdrsCorrupted == false)
                    {
                        returnString = memPageHandler.ReadMemory_String(adrs, req, out nextAdrs, out gtiMemResult);
                        errorCode = GetMemoryServerErrorCode(gtiMemResult);
                    }
                }
                else
                {
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidMemoryPageOrType;
                }
            }

            #region trace
            string errorString;
            // Verbose tracing fires only for addresses inside the VerboseTraceMinAdrs to
            // VerboseTraceMaxAdrs window, which keeps per-item logging to a chosen range.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Adrs 0x" + adrs.ToString("X") + 
                    "= " + returnString.ToString() + ", errorCode= " + errorCode.ToString(),
                                "CcsMemoryServerClass.ReadMemory_String", null, Target.Info.StrTargetProcessorId);
            }
            if ((errorCode != CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess))
            {
                errorString = "ReadMemory_String Error: adrs " + adrs.ToString("X") + 
                    ", ErrorCode = " + gtiMemResult.ToString() + 
                    ", requested range = 0x" + req.StartAdrs.ToString("X") + "- 0x" + req.EndAdrs.ToString("X");
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, errorString + "[Error code = " + errorCode.ToString() + "] :" + req.ToString(),
                    ToString(), null, Target.Info.StrTargetProcessorId);
            }
            #endregion
            return returnString;
        }

        public string proxy_ReadMemory_String(long adrs, // must be called for every address passed from GTM
                                              object ccsMemoryRequestDescriptor, 
                                              out long nextAdrs, out long enumMemoryServerErrorCode)
        {
            // A descriptor object that is not a CcsMemoryRequestDescriptor becomes null; the first
            // member access then throws, and the swallowed exception leaves an empty string,
            // eFailed and nextAdrs equal to adrs.
            string returnString = "";
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            nextAdrs = adrs;
            try
            {
                CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
                returnString = ReadMemory_String(adrs, req, out nextAdrs, out errorCode);
            }
            catch
            {
                
            }
            enumMemoryServerErrorCode = (short)errorCode;
            return returnString;
        }
        private EnumMemoryRequestErrorCodes RequestRegisterWrite(object sender, CcsRegisterHandler regHdlr, long writeData,
                                                ICcsMemoryRequestParameters memRequestParams,
                                                CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete,
                                                object clientTagObject, out long nextAdrs, out string strErrorInfo)
        {
            // Writes writeData at the register's address through the memory write path: the level
            // mask is filled if empty, a write descriptor is queued on the client queue and passed
            // to WriteMemory_Data. A disconnected target returns TargetDisconnected before any
            // descriptor is made.
            long writeAdrs = (long)regHdlr.Adrs;
            nextAdrs = writeAdrs;
            EnumMemoryRequestErrorCodes errCode = EnumMemoryRequestErrorCodes.MemoryAccessRequestCreationFailed;
            if (memRequestParams.MemoryLevelEnableFlags == 0)
            {
                memRequestParams.MemoryLevelEnableFlags = GetMemoryHierarchyHandler(memRequestParams.PageNumber).MemoryLevelEnableFlags_AllLevels;
            }
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(memRequestParams.PageNumber);
            if (target.Disconnected)
            {
                strErrorInfo = "Target disconnected";
                errCode = EnumMemoryRequestErrorCodes.TargetDisconnected;
            }
            else
            {
                strErrorInfo = "";
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "RequestTargetMemoryWrite_Data: ", "CcsMemoryServerClass.RequestTargetMemoryWrite_Data", null, Target.Info.StrTargetProcessorId);
                CcsMemoryRequestDescriptor req = (CcsMemoryRequestDescriptor)memoryRequestDescriptorFactory.CreateInstance();
                if (req != null)
                {
                    ClientRequestQueue.AddRequest(req);

                    req.Config(sender, EnumCcsMemoryRequestTypes.Write, memRequestParams.DSPStringFormat,
                               memRequestParams.DSPValueType, memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags, memRequestParams.QValue, 
                               memRequestParams.ClientOwnedGuiProperties, memRequestParams.SelectedAdrsGuiProperties, 
                               writeAdrs, 0, memRequestParams.MemoryView, clientToNotifyOnRequestComplete, clientTagObject);
                    if (memPageHandler.WriteMemory_Data(writeAdrs, req, out nextAdrs, writeData, out strErrorInfo))
                    {
                        errCode = EnumMemoryRequestErrorCodes.OK;
                    }
                }
                else
                {
                    errCode = EnumMemoryRequestErrorCodes.AttemptToWriteIntoWriteProtectedMemory;
                    strErrorInfo = "Address 0x" + writeAdrs.ToString("X") + " is write protected";
                }
            }
            if ((errCode != EnumMemoryRequestErrorCodes.OK) && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, errCode.ToString() + "[" + strErrorInfo + "]",
                    "xxxx CcsMemoryServerClass.RequestTargetMemoryWrite_Data",
                    null, Target.Info.StrTargetProcessorId);
            }
            return errCode;
        }

        /// <summary>
        /// This function is called when the context, upon which memory hierarchy information is based on,
        /// is changed.
        /// </summary>
        /// <param name="adrs"></param>
        /// <param name="memRequestParams"></param>
        /// <returns></returns>
        public bool ReadMemory_UpdateAdrsSpecificProperties(long adrs, ICcsMemoryRequestParameters memRequestParams,
                                                            out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            // Fills the selected-address property panel for one address: values seen at each
            // memory level, cache line state, protection and security attributes, analyzer results
            // and memory-map flags. It works on a private one-MAU descriptor that no queue holds,
            // released in the finally block. Returns false with eInvalidAdrs or
            // eInvalidMemoryPageOrType when the address or page cannot be used.
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            EnumGtiMemResult gtiMemResult = EnumGtiMemResult.MemAccessOK;
            bool operationSuccessfull = true;
            bool isMemoryAnalysisEnabled = false;
            bool isCacheAnalysisEnabled = false;
            // Created before any check so the finally block always has a descriptor to release.
            CcsMemoryRequestDescriptor req = (CcsMemoryRequestDescriptor)memoryRequestDescriptorFactory.CreateInstance();
            if (memRequestParams.MemoryLevelEnableFlags == 0)
            {
                memRequestParams.MemoryLevelEnableFlags = GetMemoryHierarchyHandler(memRequestParams.PageNumber).MemoryLevelEnableFlags_AllLevels;
            }

            // Duplicate checks run only with info tracing on, and only log.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                // Validate the new descriptor
                if (ClientRequestQueue.ContainsRequest(req))
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in ClientRequestQueue",
                        "CcsMemoryServerClass.RequestTargetMemoryRead", null, target.Info.StrTargetProcessorId);
                }
                if (TargetAccessRequestQueue.ContainsRequest(req))
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in TargetAccessRequestQueue",
                                                "CcsMemoryServerClass.RequestTargetMemoryRead", null, target.Info.StrTargetProcessorId);
                }
            }
            try
            {

                try
                {
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "ReadMemory_UpdateAdrsSpecificProperties: ", "CcsMemoryServerClass.ReadMemory_UpdateAdrsSpecificProperties", null, Target.Info.StrTargetProcessorId);
                    }
                    if (memRequestParams.ClientOwnedGuiProperties != null)
                    {
                        isMemoryAnalysisEnabled = memRequestParams.ClientOwnedGuiProperties.IsMemoryAnalysisEnabled;
                        isCacheAnalysisEnabled = memRequestParams.ClientOwnedGuiProperties.IsMemoryAnalysisEnabled;
                    }
                    // Request type None and no client to notify: nothing is sent to the target for
                    // completion on this path.
                    req.RequestId = 1; // dummy, has no meaning in this context
                    req.Config(this, EnumCcsMemoryRequestTypes.None, memRequestParams.DSPStringFormat,
                               memRequestParams.DSPValueType, memRequestParams.PageNumber, memRequestParams.MemoryLevelEnableFlags,
                               memRequestParams.QValue, memRequestParams.ClientOwnedGuiProperties,
                               memRequestParams.SelectedAdrsGuiProperties,
                               adrs, 1, memRequestParams.MemoryView, null, null);

                    ushort tmpMemLevelBits = req.TargetMemoryLevelEnableFlags;
                    // Points the selected-address properties at adrs before any level info is
                    // written into them.
                    req.SelectedAdrsGuiProperties.Config(adrs);
                    // If the View contains the device default, we need to set the levels of the view
                    // in the request descriptor in accordance with the actual device. This is normally
                    // done in the ccsRequestDescriptorHelpers class
                    string strErrorInfo;
                    long nextAdrs;
                    long memValue;
                    string memTypeName = "";
                    // Only addresses within the descriptor's range get level info; others end with
                    // eInvalidAdrs.
                    if ((adrs >= req.StartAdrs) && (adrs <= req.EndAdrs))
                    {
                        CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                        if (memPageHandler != null)
                        {
                            // The hit code tells which hierarchy levels hold adrs; with the
                            // all-levels read mask, GetListOfMemoryTypesForGtiHitCode turns it
                            // into a list of memory types.
                            ushort hitCode_Cache_DefaultView = memPageHandler.ReadMemory_HierarchyInfo(adrs, req, out memValue);
                            // Get the Rd Enable flags for the hierarchy portion of this view
                            ushort gtiRdEnableFlags = memPageHandler.MemoryHierarchy.GtiHierarchyReadEnableFlags_AllLevels;
                            if (memPageHandler != null)
                            {
                                CcsMemoryHierarchyHandler memHierarchyHdlr = memPageHandler.MemoryHierarchy;

                                ArrayList sortedListOfMemTypes = new ArrayList();
                                memHierarchyHdlr.GetListOfMemoryTypesForGtiHitCode(adrs, true,
                                                                                   hitCode_Cache_DefaultView,
                                                                                   gtiRdEnableFlags,
                                                                                   sortedListOfMemTypes);

                                if (sortedListOfMemTypes.Count == 0)
                                {
                                    // No level matched: the level mask is cleared and view 0 is
                                    // read; the value text comes back through strErrorInfo and is
                                    // shown against view 0's type, or an access error is shown
                                    // instead.
                                    req.TargetMemoryLevelEnableFlags = 0;
                                    CcsMemoryTypeDescriptor memType = memHierarchyHdlr.ListOfMemoryViews[0] as CcsMemoryTypeDescriptor;
                                    memPageHandler.ReadMemoryView_String(adrs, req, 0, out strErrorInfo, out memValue, out gtiMemResult);
                                    if (gtiMemResult == EnumGtiMemResult.MemAccessOK)
                                    {
                                        req.SelectedAdrsGuiProperties.UpdateMemLevelInfo(memType, strErrorInfo, true, false, false, false, adrs, memRequestParams.MemoryView);
                                    }
                                    else
                                    {
                                        req.SelectedAdrsGuiProperties.DisplayMemAccessErrorInformation(memType, gtiMemResult, adrs);
                                    }
                                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                        ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                                    {
                                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, adrs.ToString("X") + 
                                            ": sortedListOfMemTypes.Count=0, memAccessErrorCode = " + gtiMemResult.ToString() + 
                                            " valueAtAdrs=0x" + strErrorInfo,
                                            "CcsMemoryServerClass.ReadMemory_UpdateAdrsSpecificProperties", null, Target.Info.StrTargetProcessorId);
                                    }
                                }
                                else
                                {
                                    // Without cache analysis only the first matched type is kept,
                                    // e.g. a list [A, B, C] becomes [A]; with it, every matched
                                    // level is read through its own view.
                                    if (isCacheAnalysisEnabled == false)
                                    {
                                        while (sortedListOfMemTypes.Count > 1)
                                        {
                                            sortedListOfMemTypes.RemoveAt(1);
                                        }
                                    }
                                    foreach (CcsMemoryTypeDescriptor memType in sortedListOfMemTypes)
                                    {
                                        memTypeName = memType.Name;
                                        // viewNum stays 0 without cache analysis; with it, the
                                        // type's read-enable flags pick the matching cache view.
                                        ushort viewNum = 0;
                                        if (isCacheAnalysisEnabled)
                                        {
                                            viewNum = memHierarchyHdlr.GetMemoryViewIndexFromGtiHitCode(memType.GtiMemHierarchyReadEnableFlags);
                                        }
                                        req.TargetMemoryLevelEnableFlags = memType.MemoryLevelEnableFlags; // make sure we clear caches, so we retrieve correct memory
                                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                            ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                                        {
                                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, adrs.ToString("X") + 
                                                            ": memType.Name =" + memTypeName + " MemoryLevelEnableFlags = 0x" + memType.MemoryLevelEnableFlags.ToString("X") + 
                                                            " viewNum=" + viewNum.ToString(),
                                                            "CcsMemoryServerClass.ReadMemory_UpdateAdrsSpecificProperties", null, Target.Info.StrTargetProcessorId);
                                        }
                                        if (memPageHandler.ReadMemoryView_String(adrs, req, viewNum,
                                                                            out strErrorInfo, out memValue, out gtiMemResult))
                                        {
                                            if (gtiMemResult == EnumGtiMemResult.MemAccessOK)
                                            {
                                                bool isAdrsInCache = false;
                                                bool isCachedAdrsLeastRecentlyUsed = false;
                                                bool isCacheLineDirty = false;
                                                bool isRecencyAvailable = false;
                                                // Cache line state (present, least recently used,
                                                // dirty) is queried only with analysis on and for a
                                                // type with an enabled cache and a tag RAM handler;
                                                // isRecencyAvailable is passed true only then.
                                                if (isCacheAnalysisEnabled && (memType.CacheTagRamHandler != null) &&
                                                    (memType.IsCacheEnabled))
                                                {
                                                    isAdrsInCache = memType.CacheTagRamHandler.IsAdrsInCache(adrs);
                                                    isCachedAdrsLeastRecentlyUsed = memType.CacheTagRamHandler.IsCachedAdrsLeastRecentlyUsed(adrs);
                                                    isCacheLineDirty = memType.CacheTagRamHandler.IsCacheLineDirty(adrs);
                                                    isRecencyAvailable = true;
                                                }
                                                req.SelectedAdrsGuiProperties.UpdateMemLevelInfo(memType, strErrorInfo, isRecencyAvailable, isAdrsInCache, 
                                                    isCachedAdrsLeastRecentlyUsed, isCacheLineDirty, 
                                                    adrs, memRequestParams.MemoryView);
                                            }
                                            else
                                            {
                                                req.SelectedAdrsGuiProperties.DisplayMemAccessErrorInformation(memType, gtiMemResult, adrs);
                                            }
                                        }
                                        else if (gtiMemResult == EnumGtiMemResult.MemAccessNotAttempted)
                                        {
                                            // MemAccessNotAttempted is shown as NoDataAvailable
                                            // rather than as an access error.
                                            req.SelectedAdrsGuiProperties.UpdateMemLevelInfo(memType, GetSpecialDataStringForMemoryItem(req, EnumSpecialDisplayStrings.NoDataAvailable),
                                                false, false, false, false,
                                                adrs, memRequestParams.MemoryView);
                                        }
                                        else
                                        {
                                            req.SelectedAdrsGuiProperties.DisplayMemAccessErrorInformation(memType, gtiMemResult, adrs);
                                        }
                                    }
                                    // Protection and security attributes are listed only under
                                    // cache analysis, for each type that can have them and has a
                                    // handler.
                                    if (isCacheAnalysisEnabled)
                                    {
                                        foreach (CcsMemoryTypeDescriptor memType in sortedListOfMemTypes)
                                        {
                                            if (memType.CanBeProtected && (memType.MemoryProtectionHandler != null))
                                            {
                                                req.SelectedAdrsGuiProperties.UpdateAddressMappedAttrInfo(adrs, memType, memType.MemoryProtectionHandler, true);
                                            }
                                            if (memType.CanBeSecured && (memType.MemorySecurityHandler != null))
                                            {
                                                req.SelectedAdrsGuiProperties.UpdateAddressMappedAttrInfo(adrs, memType, memType.MemorySecurityHandler, true);
                                            }
                                        }
                                    }
                                }
                            }

                            string strMemoryAnalysisResult = "";
                            bool isAnalysisEnabledForAdrs = false;
                            ICcsMemoryAnalyzer memoryAnalyzer = null;
                            // Each client property whose tag is an ICcsMemoryAnalyzer gets a panel
                            // entry; the analyzer runs only when the property's value is true, and
                            // a disabled or empty result is shown as "-".
                            if ( req.ClientOwnedGuiProperties != null )
                            {
                                foreach (SeltaRia.CcsPropertySpec spec in req.ClientOwnedGuiProperties.Properties)
                                {
                                    if ((spec.TagObject != null) && (spec.TagObject is ICcsMemoryAnalyzer))
                                    {
                                        memoryAnalyzer = (ICcsMemoryAnalyzer)spec.TagObject;
                                        isAnalysisEnabledForAdrs = false;
                                        if ((spec.Value != null) && ((bool)spec.Value))
                                        {
                                            isAnalysisEnabledForAdrs = memoryAnalyzer.IsAdrsHighlightingRequired(adrs, req, out strMemoryAnalysisResult);
                                        }
                                        if ((isAnalysisEnabledForAdrs == false) || (strMemoryAnalysisResult.Length == 0))
                                        {
                                            strMemoryAnalysisResult = "-";
                                        }
                                        req.SelectedAdrsGuiProperties.UpdateSpec(memoryAnalyzer.ShortDescription + " Analysis", 255, memoryAnalyzer.ShortDescription + " analysis: " + strMemoryAnalysisResult, 
                                                                                strMemoryAnalysisResult, isAnalysisEnabledForAdrs);
                                    }
                                }
                            }
                         
                            EnumMemoryProtectionFlags memProtFlags = EnumMemoryProtectionFlags.None;
                            // The memory-map entry starts from the region holding adrs and, while
                            // its flags are None and the current region ends before adrs +
                            // numMAUsPerItem, looks at the region from EndAdrs + 1; the first
                            // non-None flags found there are kept.
                            long numMAUsPerItem = (long)memPageHandler.GetNumMAUsPerMemoryItem(req);
                            bool isReadable = false;
                            if ((req.MemoryView != CcsMemoryServerCOMInterface.EnumMemoryViews.DeviceDefaultView) && memPageHandler.MemoryMapRegionList.IsAdrsInMap((ulong)adrs))
                            {
                                CcsMemoryMapRegion memoryMapRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs((ulong)adrs) as CcsMemoryMapRegion;
                                memProtFlags = memoryMapRegion.MemoryProtectionFlags;
                                if (memProtFlags == EnumMemoryProtectionFlags.None)
                                {
                                    CcsMemoryMapRegion tmpRegion = memoryMapRegion;
                                    while ((tmpRegion != null) && ((long)tmpRegion.EndAdrs < (adrs + numMAUsPerItem)))
                                    {
                                        tmpRegion = memPageHandler.MemoryMapRegionList.FindAdrsRegionContainingAdrs(tmpRegion.EndAdrs + 1) as CcsMemoryMapRegion;
                                        if (tmpRegion.MemoryProtectionFlags != EnumMemoryProtectionFlags.None)
                                        {
                                            memProtFlags = tmpRegion.MemoryProtectionFlags;
                                            break;
                                        }
                                    }
                                }
                                // isReadable is true only when no protection flag was found; its
                                // negation is passed to UpdateSpec.
                                if (memProtFlags == EnumMemoryProtectionFlags.None)
                                {
                                    isReadable = true;
                                }
                                req.SelectedAdrsGuiProperties.UpdateSpec("Memory Map", 255, "Memory Map configuration for the selected adrs. WriteProtected == adrs cannot be written into, ReadProtected == adrs cannot be read from", 
                                                                         memoryMapRegion.MemoryProtectionFlags, !isReadable);
                            }
                            else
                            {
                                // Unmapped addresses and DeviceDefaultView report no protection.
                                req.SelectedAdrsGuiProperties.UpdateSpec("Memory Map", 255, "Memory Map configuration for the selected adrs.  WriteProtected == adrs cannot be written into, ReadProtected == adrs cannot be read from", 
                                                                        EnumMemoryProtectionFlags.None, false);
                            }
                        }
                        else
                        {
                            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidMemoryPageOrType;
                            operationSuccessfull = false;
                        }
                    }
                    else
                    {
                        errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
                        operationSuccessfull = false;
                    }
                    if ((errorCode != CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess))
                    {
                        string errorString = "ReadMemory_UpdateAdrsSpecificProperties Error: adrs " + adrs.ToString("X") + 
                                                   ", ErrorCode = " + errorCode.ToString() + 
                                                   ", requested range = 0x" + req.StartAdrs.ToString("X") + "- 0x" + req.EndAdrs.ToString("X");
                        CcsMemoryServerMgr.TraceLog(false || CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError, TraceLevel.Error, false, errorString,
                            "CcsMemoryServerClass.ReadMemory_UpdateAdrsSpecificProperties", null, Target.Info.StrTargetProcessorId);
                    }
                }
                catch (Exception e)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception", "CcsMemoryServerClass.ReadMemory_UpdateAdrsSpecificProperties", e, Target.Info.StrTargetProcessorId);
                }
            }
            finally
            {
                // Release runs on every path, exceptions included, so the temporary descriptor is
                // always given back.
                req.Release();
            }
            return (operationSuccessfull);  
        }
        /// <summary>
        /// This number is the number of HOST BYTES that the formatted memory item will need to have memory read into
        /// </summary>
        /// <param name="formatDataType"></param>
        /// <param name="memoryPageNum"></param>
        /// <returns></returns>
        public int GetNumMAUsPerMemoryItem(CodeComposer.enumDspValueType formatDataType, short memoryPageNum)
        {
            int numMAUs = 0;
            // Builds a throwaway descriptor only to carry the format and page into the
            // descriptor-based overload, then releases it.
            CcsMemoryRequestDescriptor req = memoryRequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;
            req.FormatDataType = formatDataType;
            req.TargetMemoryPageNumber = memoryPageNum;
            numMAUs = GetNumMAUsPerMemoryItem(req);
            req.Release();
            return numMAUs;
        }

        public int GetNumMAUsPerMemoryItem(CcsMemoryRequestDescriptor req)
        {
            // Falls back to 4 MAUs when the page has no handler; otherwise the page handler
            // derives the size from req's format.
            int numMAUsPerMemoryItem = 4; 
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            if (memPageHandler != null)
            {
                numMAUsPerMemoryItem = (int)memPageHandler.GetNumMAUsPerMemoryItem(req);
            }
            
            return(numMAUsPerMemoryItem);
        }

        public int proxy_GetNumMAUsPerMemoryItem(object ccsMemoryRequestDescriptor)
        {
            // A non-descriptor object becomes null and the overload throws on
            // req.TargetMemoryPageNumber; nothing here catches it.
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            return GetNumMAUsPerMemoryItem(req);
        }

        public int GetAddressIncrementInMAUs(CcsMemoryRequestDescriptor req)
        {
            int numMAUsPerMemoryItem = GetNumMAUsPerMemoryItem(req);
            int adrsIncrement = 4;
            // target.Info converts the item size into the address step for the page; the initial 4
            // is always overwritten.
            adrsIncrement = target.Info.GetAdrsIncrementInMAUs(numMAUsPerMemoryItem, req.TargetMemoryPageNumber);
            return(adrsIncrement);
        }

        public string GetSpecialDataStringForMemoryItem(CcsMemoryRequestDescriptor req, EnumSpecialDisplayStrings stringType)
        {
            // "?" is returned when the page has no handler; otherwise the page handler supplies
            // the text for the requested kind, such as NoDataAvailable or ErrorReadingMemory.
            string strDataString = "?";
            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            if (memPageHandler != null)
            {
                strDataString = memPageHandler.GetSpecialDataString(req, stringType);
            }
            return (strDataString);
        }

        public string proxy_GetSpecialDataStringForMemoryItem(object ccsMemoryRequestDescriptor, short enumSpecialDisplayStrings)
        {
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            // The short is cast straight to the enum; values outside it are passed on unchanged.
            EnumSpecialDisplayStrings enumSpecialDisplayString = (EnumSpecialDisplayStrings)enumSpecialDisplayStrings;

            return GetSpecialDataStringForMemoryItem(req, enumSpecialDisplayString);
        }

        public long ReadMemory_Data(long adrs, CcsMemoryRequestDescriptor req, out long nextAdrs, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            // Numeric counterpart of ReadMemory_String. Callers must check errorCode, because -1
            // is both the failure value and a possible data value. nextAdrs comes from GetNextAdrs
            // on the failure paths and from the page handler after a read.
            long returnValue = -1;
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            EnumGtiMemResult gtiMemResult = EnumGtiMemResult.MemAccessOK;
            if ((adrs < req.StartAdrs) || (adrs > req.EndAdrs))
            {
                errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
                nextAdrs = (long) target.Info.GetNextAdrs((ulong)adrs, (ulong) GetNumMAUsPerMemoryItem(req), req.TargetMemoryPageNumber);
            }
            else
            {
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                if (memPageHandler != null)
                {
                    returnValue = memPageHandler.ReadMemory_Data(adrs, req, out nextAdrs, out gtiMemResult);
                    errorCode = GetMemoryServerErrorCode(gtiMemResult);
                }
                else
                {
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidMemoryPageOrType;
                    nextAdrs = (long)target.Info.GetNextAdrs((ulong)adrs, (ulong)GetNumMAUsPerMemoryItem(req), req.TargetMemoryPageNumber);
                }
            }
            if ((errorCode != CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess))
            {
                string errorString = "ReadMemory_Data Error: adrs " + adrs.ToString("X") +
                    ", ErrorCode = " + errorCode.ToString() +
                    ", requested range = 0x" + req.StartAdrs.ToString("X") + "- 0x" + req.EndAdrs.ToString("X") +
                    ", MemoryView =" + req.MemoryView.ToString();
                const bool makeTraceAnError = false;
                CcsMemoryServerMgr.TraceLog(makeTraceAnError, TraceLevel.Error, true, errorString, this.ToString(), null, Target.Info.StrTargetProcessorId);
            }
            return (returnValue);
        }

        public long proxy_ReadMemory_Data(long adrs, // must be called for every address passed from GTM
                                          object ccsMemoryRequestDescriptor, 
                                          out long nextAdrs, out long enumMemoryServerErrorCode)
        {
            // Same untyped entry as proxy_ReadMemory_String: exceptions are swallowed, leaving -1,
            // eFailed and nextAdrs equal to adrs.
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            nextAdrs = adrs;
            long returnValue = -1;
            try
            {
                returnValue = ReadMemory_Data(adrs, req, out nextAdrs, out errorCode);
            }
            catch
            {

            }
            enumMemoryServerErrorCode = (short)errorCode;
            return returnValue;
        }
        
        public Color ReadMemoryForegroundColor(long adrs, CcsMemoryRequestDescriptor req, bool dataAtAdrsHasChanged, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            // Each later rule overrides the earlier ones: unwriteable gives grey; running with
            // grey-italic enabled, unless halted at a probe point, gives grey; changed data gives
            // the palette's modified colour; disconnected gives grey last. Example: changed data
            // on a disconnected target is grey. errorCode is always eSuccess.
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            Color foreColor = Color.FromKnownColor(KnownColor.WindowText);
            // colors corrupted memory items
            CcsServerOwnedGuiProperties serverProperties = GetServerOwnedGuiPropertiesForPage(req.TargetMemoryPageNumber);

            CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
            if ((memPageHandler != null) && (!IsAdrsWriteable(adrs, req)))
            {
                foreColor = SystemColors.GrayText;
            }
            if (Target.Running && serverProperties.IsGreyItalicTextWhenRunning)
            {
                if ((probePointListMgr == null) || (ProbePointListMgr.IsHaltedDueToProbePoint == false))
                {
                    foreColor = SystemColors.GrayText;
                }
            }
            if (dataAtAdrsHasChanged)
            {
                foreColor = ColorOfModifiedText;
            }

            if (Target.Disconnected)
            {
                foreColor = SystemColors.GrayText;
            }
            return(foreColor);
        }

        public Color proxy_ReadMemoryForegroundColor(long adrs, object ccsMemoryRequestDescriptor, bool dataAtAdrsHasChanged, out long enumMemoryServerErrorCode)
        {
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            // Defaults to WindowText and eFailed when the typed call throws.
            Color foreColor = SystemColors.WindowText;
            try
            {
                foreColor = ReadMemoryForegroundColor(adrs, req, dataAtAdrsHasChanged, out errorCode);
            }
            catch
            {

            }
            enumMemoryServerErrorCode = (short)errorCode;
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "ForegroundColor = " + foreColor.ToString(),
                            "CcsMemoryServerClass.ReadMemoryForegroundColor", null, Target.Info.StrTargetProcessorId);
            }
            return foreColor;
        }
        
        public virtual Color ReadMemoryBackgroundColor(long adrs, CcsMemoryRequestDescriptor req, bool dataAtAdrsHasChanged, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            // Picks the background from the memory level holding adrs. Disconnected targets and
            // inaccessible addresses get the page's InaccessibleBackColor. Otherwise the hierarchy
            // hit code is turned into a memory type: in Cache mode only a cache type colours the
            // cell, in MemoryLevel mode any level does, and with no match the window colour stays.
            // Without client properties the mode is Cache.
            bool returnColorWindowColor = false;
            Color backColor = SystemColors.Window;
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            if ((adrs < req.StartAdrs) || (adrs > req.EndAdrs))
            {
                errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
            }
            else
            {
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                if (memPageHandler != null)
                {
                    if (target.Disconnected)
                    {
                        backColor = memPageHandler.ServerOwnedGuiProperties.InaccessibleBackColor;
                        returnColorWindowColor = true;
                    }
                    else
                    {
                        if (req.TargetMemoryLevelEnableFlags == 0)
                        {
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                            {
                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "req.TargetMemoryLevelEnableFlags == 0!",
                                                        "CcsMemoryServer.ReadMemoryBackgroundColor", null, target.Info.StrTargetProcessorId);
                            }
                            // A descriptor with no level flags is given the all-levels mask in
                            // place, so later calls with the same descriptor skip this step.
                            req.TargetMemoryLevelEnableFlags = memPageHandler.MemoryHierarchy.MemoryLevelEnableFlags_AllLevels;
                        }
                        if (IsAdrsAccessible(adrs, req) == false)
                        {
                            backColor = memPageHandler.ServerOwnedGuiProperties.InaccessibleBackColor;
                            returnColorWindowColor = true;
                        }
                        if (returnColorWindowColor == false)
                        {
                            string memTypeName = "";
                            bool checkMemLevelRdStateFlags = false;

                            ushort hitCode_Cache_DefaultView = 0;
                            long memoryValue = 0;
                            hitCode_Cache_DefaultView = memPageHandler.ReadMemory_HierarchyInfo(adrs, req, out memoryValue);
                            ushort gtiEnabledMemLevelBits = memPageHandler.MemoryHierarchy.GtiHierarchyReadEnableFlags_AllLevels;
                            EnumBackgroundColoringOptions backgroundColoringOption = EnumBackgroundColoringOptions.Cache;
                            if (req.clientOwnedGuiProperties != null)
                                backgroundColoringOption = req.clientOwnedGuiProperties.BackgroundColoringMode;
                            if (backgroundColoringOption == EnumBackgroundColoringOptions.MemoryLevel)
                            {
                                // Only MemoryLevel mode asks the lookup to check each level's
                                // read-state flags.
                                checkMemLevelRdStateFlags = true;
                            }

                            // The hierarchy is looked up by page index in
                            // memoryHierarchyHandlerList rather than through the page handler; the
                            // two agree while every page has a handler.
                            CcsMemoryHierarchyHandler memHierarchyHdlr = (CcsMemoryHierarchyHandler)memoryHierarchyHandlerList[req.TargetMemoryPageNumber];

                            ArrayList sortedListOfMemTypes = new ArrayList();
                            CcsMemoryTypeDescriptor memTypeReturned = null;

                            memTypeReturned = memHierarchyHdlr.GetListOfMemoryTypesForGtiHitCode(adrs, checkMemLevelRdStateFlags,
                                                               hitCode_Cache_DefaultView, gtiEnabledMemLevelBits,
                                                               sortedListOfMemTypes);

                            if (memTypeReturned != null)
                            {
                                switch (backgroundColoringOption)
                                {
                                    case EnumBackgroundColoringOptions.Cache:
                                        {
                                            if (memTypeReturned.IsCache)
                                            {
                                                backColor = memTypeReturned.BackgroundColor;
                                            }
                                        }
                                        break;

                                    case EnumBackgroundColoringOptions.MemoryLevel:
                                        {
                                            backColor = memTypeReturned.BackgroundColor;
                                        }
                                        break;

                                    default:
                                        break;
                                }

                                memTypeName = memTypeReturned.Name;
                            }

                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                            {
                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Adrs 0x" + adrs.ToString("X") + " BackColor : " +
                                                                                              memTypeName + " : " + backColor.ToString() +
                                                                                              ", gtiEnabledMemLevelBits = " + gtiEnabledMemLevelBits.ToString("X"),
                                      "CcsMemoryServerClass.ReadMemoryBackgroundColor", null, Target.Info.StrTargetProcessorId);
                                if (memTypeName.Length == 0)
                                {
                                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "memory type not found for adrs " + adrs.ToString("X") + ", gtiHitCode=0x" +
                                        hitCode_Cache_DefaultView.ToString("X"), "CcsMemoryServerClass.ReadMemoryBackgroundColor",
                                        null, Target.Info.StrTargetProcessorId);
                                }
                            }
                        }
                        else
                        {
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                            {
                                bool presenceBit = target.Disconnected;
                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Adrs 0x" + adrs.ToString("X") + " Presence bit is :" + presenceBit.ToString(),
                                    "CcsMemoryServerClass.ReadMemoryBackgroundColor", null, Target.Info.StrTargetProcessorId);
                            }
                        }
                    }
                }
                else
                {
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidMemoryPageOrType;
                }
            }
            if ((errorCode != CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess))
            {
                string errorString = "ReadMemoryBackgroundColor Error: adrs " + adrs.ToString("X") +
                                           ", ErrorCode = " + errorCode.ToString() +
                                           ", requested range = 0x" + req.StartAdrs.ToString("X") + "- 0x" + req.EndAdrs.ToString("X");
                const bool debugTrace = false;
                CcsMemoryServerMgr.TraceLog(debugTrace || (!CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError), TraceLevel.Error, false, errorString,
                    this.ToString(), null, Target.Info.StrTargetProcessorId);
            }
            return(backColor);
        }

        public Color proxy_ReadMemoryBackgroundColor(long adrs, object ccsMemoryRequestDescriptor, bool dataAtAdrsHasChanged, out long enumMemoryServerErrorCode)
        {
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            // Defaults to the window colour and eFailed when the typed call throws.
            Color backColor = SystemColors.Window;
            try
            {
                backColor = ReadMemoryBackgroundColor(adrs, req, dataAtAdrsHasChanged, out errorCode);
            }
            catch
            {

            }
            enumMemoryServerErrorCode = (short)errorCode;
            return backColor;
        }

        public Color ReadMemoryOutlineColor(long adrs, CcsMemoryRequestDescriptor req, bool dataAtAdrsHasChanged, out EnumOutlineBorderFlags borderFlags, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            // Marks cache-line starts. With memory-level colouring on, the client's selected
            // cache-line marker type defines the line containing adrs; only the first address of
            // that line gets the left and top edge flags and the server's marker colour. Example:
            // for a line from 0x1000 to 0x103F, 0x1000 is outlined and 0x1004 is not. Every other
            // case returns the Control colour with no edges.
            Color outlineColor = Color.FromKnownColor(KnownColor.Control);
            borderFlags = EnumOutlineBorderFlags.None;
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            if (req.clientOwnedGuiProperties != null && req.clientOwnedGuiProperties.IsMemoryLevelColoringEnabled)
            {
                ulong nextAdrs = target.Info.GetNextAdrs((ulong)adrs, (ulong)GetNumMAUsPerMemoryItem(req), req.TargetMemoryPageNumber);

                CcsMemoryTypeDescriptor memTypeDesc = null;
                errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
                if ((adrs < req.StartAdrs) || (adrs > req.EndAdrs))
                {
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eInvalidAdrs;
                }
                else
                {
                    CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(req.TargetMemoryPageNumber);
                    // Requires at least one cache in the client's list as well as a page handler.
                    if ((memPageHandler != null) && (req.ClientOwnedGuiProperties.ListOfCaches.Count > 0))
                    {
                        memTypeDesc = req.clientOwnedGuiProperties.GetSelectedCacheLineBoundaryMarkerDescriptor();
                        if (memTypeDesc != null)
                        {
                            CcsMemoryHierarchyHandler memHierarchyHdlr = memPageHandler.MemoryHierarchy;
                            // The marker type's level flags select its view index, and the view
                            // list gives the matching cache map.
                            ushort viewNum = memHierarchyHdlr.GetMemoryViewIndex(memTypeDesc.MemoryLevelEnableFlags);
                            CcsMapClass cacheMap = memPageHandler.MemoryViewList.GetCcsCache(viewNum);

                            CcsAdrsRegion adrsRegionForCache = (CcsAdrsRegion)cacheMap.FindAdrsRegionContainingAdrs((ulong)adrs);
                            if (adrs == memTypeDesc.GetStartAddressOfLineContainingAdrs(adrs))
                            {
                                borderFlags |= EnumOutlineBorderFlags.LeftEdge;
                                borderFlags |= EnumOutlineBorderFlags.TopEdge;
                            }

                            ulong endCacheLineAdrs = (ulong)memTypeDesc.GetEndAddressOfLineContainingAdrs(adrs);
                        }

                        if (borderFlags != EnumOutlineBorderFlags.None)
                        {
                            CcsServerOwnedGuiProperties serverProperties = GetServerOwnedGuiPropertiesForPage(memPageHandler.MemoryPageNumber);
                            outlineColor = serverProperties.CacheLineBoundaryMarkerColor;
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                                ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
                            {
                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Outline Color = " + outlineColor.ToString(), "CcsMemoryServerClass.ReadMemoryOutlineColor",
                                    null, Target.Info.StrTargetProcessorId);
                            }
                        }
                    }
                }
                if ((errorCode != CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess))
                {
                    string errorString = "ReadMemoryOutlineColor Error: adrs " + adrs.ToString("X") +
                        ", ErrorCode = " + errorCode.ToString() +
                        ", requested range = 0x" + req.StartAdrs.ToString("X") + "- 0x" + req.EndAdrs.ToString("X");
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, errorString, ToString(), null, Target.Info.StrTargetProcessorId);
                }
            }
            return outlineColor;
        }

        public Color proxy_ReadMemoryOutlineColor(long adrs, object ccsMemoryRequestDescriptor, 
                                                   bool dataAtAdrsHasChanged, 
                                                   out long enumOutlineBorderFlags, out long enumMemoryServerErrorCode)
        {
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            // Border flags are returned as an int widened to long; a failure gives the window
            // colour, no flags and eFailed.
            EnumOutlineBorderFlags borderFlags = EnumOutlineBorderFlags.None;
            Color outlineColor = SystemColors.Window;
            try
            {
                outlineColor = ReadMemoryOutlineColor(adrs, req, dataAtAdrsHasChanged, out borderFlags, out errorCode);
            }
            catch
            {

            }
            enumOutlineBorderFlags = (int)borderFlags;
            enumMemoryServerErrorCode = (short)errorCode;
            return outlineColor;
        }

        public FontStyle ReadMemoryFontStyle(long adrs, CcsMemoryRequestDescriptor req, bool dataAtAdrsHasChanged, out CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode)
        {
            errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            // Italic while running with grey-italic enabled, unless halted at a probe point; bold
            // whenever an enabled analyzer property asks for highlighting at adrs. Bold is
            // assigned, not OR-ed, so a highlighted address on a running target is only bold.
            FontStyle fontStyle = FontStyle.Regular;
            CcsServerOwnedGuiProperties guiProps = GetServerOwnedGuiPropertiesForPage(req.TargetMemoryPageNumber);
            if (Target.Running)
            {
                if ((probePointListMgr == null) || (ProbePointListMgr.IsHaltedDueToProbePoint == false))
                {
                    if (guiProps.IsGreyItalicTextWhenRunning)
                    {
                        fontStyle = FontStyle.Italic;
                    }
                }
            }
            if (req.ClientOwnedGuiProperties != null)
            {
                foreach (SeltaRia.CcsPropertySpec spec in req.ClientOwnedGuiProperties.Properties)
                {
                    // The type test runs first and && short-circuits, so only analyzer-tagged
                    // properties have their value cast to bool; those must hold boolean values.
                    if (spec.TagObject is ICcsMemoryAnalyzer && ((bool)spec.Value))
                    {
                        ICcsMemoryAnalyzer analyzer = (ICcsMemoryAnalyzer)spec.TagObject;
                        long analyzerAdrs = adrs;
                        CcsMemoryRequestDescriptor analyzerReqDesc = req;
                        string retString = null;

                        if (analyzer.IsAdrsHighlightingRequired(analyzerAdrs, analyzerReqDesc, out retString))
                            fontStyle = FontStyle.Bold;
                    }
                }
            }

            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
               ((adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs) && (adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)))
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "FontStyle = " + fontStyle.ToString(),
                            "CcsMemoryServerClass.ReadMemoryFontStyle", null, Target.Info.StrTargetProcessorId);
            }
            return(fontStyle);
        }

        public bool proxy_ReadMemoryFontStyle(long adrs, object ccsMemoryRequestDescriptor, 
                                              bool dataAtAdrsHasChanged, 
                                              out bool isUnderlined, out bool isBold, out bool isItalic,
                                              out long enumMemoryServerErrorCode)
        {
            // Splits the style flags into three booleans for callers without FontStyle; the
            // results come only through the out parameters.
            bool returnValue = false;
            isBold = false;
            isItalic = false;
            isUnderlined = false;
            FontStyle fontStyle = FontStyle.Regular;
            CcsMemoryRequestDescriptor req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
            try
            {
                fontStyle = ReadMemoryFontStyle(adrs, req, dataAtAdrsHasChanged, out errorCode);
                // OR'ing supports all the multiple font styles
                if ((fontStyle & FontStyle.Italic) > 0)
                {
                    isItalic = true;
                }
                if ((fontStyle & FontStyle.Bold) > 0)
                {
                    isBold = true;
                }
                if ((fontStyle & FontStyle.Underline) > 0)
                {
                    isUnderlined = true;
                }
            }
            catch
            {
                
            }
            enumMemoryServerErrorCode = (short)errorCode;
            return returnValue;
        }

        public virtual CcsMemoryHierarchyHandler GetMemoryHierarchyHandler(short memoryPageNum)
        {
            // Out-of-range pages return null and record the problem in LastError, which also
            // traces it; the callers that fill MemoryLevelEnableFlags use the result directly.
            CcsMemoryHierarchyHandler returnMemHierarchyHdlr = null;
            if (memoryPageNum < memoryHierarchyHandlerList.Count)
            {
                returnMemHierarchyHdlr = memoryHierarchyHandlerList[memoryPageNum] as CcsMemoryHierarchyHandler;
            }
            else
            {
                LastError = "CcsMemoryServer.GetMemoryHierarchyHandler: Invalid Memory Page number param :" + memoryPageNum.ToString();
            }
            return (returnMemHierarchyHdlr);
        }

        private CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes GetMemoryServerErrorCode(EnumGtiMemResult gtiMemResult)
        {
            // Collapses GTI results into server codes: failures and unknown results become
            // eFailed, not-present and not-attempted become eAdrsReadWriteProtected, a security
            // violation becomes eNotAuthorizedBySecurityState, and anything not listed,
            // MemAccessOK included, stays eSuccess.
            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eSuccess;
            EnumGtiMemResult tmpGtiMemResult = gtiMemResult;
            switch (tmpGtiMemResult)
            {
                case EnumGtiMemResult.MemAccessFailed: 
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed; 
                    break;
                case EnumGtiMemResult.MemAccessInvalid:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
                    break;
                case EnumGtiMemResult.MemNotPresent:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eAdrsReadWriteProtected;
                    break;
                case EnumGtiMemResult.MemAccessNotAttempted:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eAdrsReadWriteProtected;
                    break;
                case EnumGtiMemResult.MemRegionDspMemoryObjectNull:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
                    break;
                case EnumGtiMemResult.UndefinedMemAccessErrorCode:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eFailed;
                    break;
                case EnumGtiMemResult.MemAccessSecurityViolation:
                    errorCode = CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.eNotAuthorizedBySecurityState;
                    break;
            }
            
            return(errorCode);
        }

        public virtual string GetContextAsXmlString()
        {
            // Both context calls go to the workspace XML handler built in Init.
            return(workspaceXmlHandler.GetContextAsXmlString());
        }

        public virtual void SetContextFromXmlString(string xPathSearchPrefix, string strXmlContext)
        {
            workspaceXmlHandler.SetContextFromXmlString(xPathSearchPrefix, strXmlContext);
        }
        
		#region Callbacks from SDK Server Manger to process SDK events
		// DspUserEvent4 EVENTS

		private void DspUserEvent4_OnTargetConnectedEvent(object sender, EventArgs e)
        {
            // Disconnected is cleared before the flush so FlushAllHostCachesOfTargetMemory sees a
            // connected target and may start a register read; device ids are read again because
            // Init skipped them for a disconnected hardware target.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "Target Connected", "CcsMemoryServerClass.DspUserEvent4_OnTargetConnectedEvent", null, target.Info.StrTargetProcessorId);
            }
            Target.Disconnected = false;
            
            FlushAllHostCachesOfTargetMemory((long)CcsMemoryServerCOMInterface.EnumReasonForRefresh.eTargetConnectedEvent);

            xmlFileDiscoveryHandler.ReadDeviceIds();

            // The trace routing from the device XML is applied again on each connect.
            if (target.Info.XmlDeviceInfoHandler.IsSendTraceEventsToOutputWindowEnabledInXmlFile)
            {
                CcsMemoryServerMgr.SendTraceToOutputWindow = true;
                CcsMemoryServerMgr.TraceOutputWindowHdlr = outputWindowHdlr;
            }
        }

		private void DspUserEvent4_OnTargetDisconnectedEvent(object sender, EventArgs e)
		{
			// Marks the target disconnected first, so new requests fail with TargetDisconnected,
			// then drops every request waiting on the target; client-queue entries stay. A
			// whole-target refresh follows so views can redraw.
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "Target Disconnected", "CcsMemoryServerClass.DspUserEvent4_OnTargetDisconnectedEvent", null, 
                                            target.Info.StrTargetProcessorId);
			}
            Target.Disconnected = true;
            DiscardAllTargetRequests();
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, 
                                              CcsMemoryServerCOMInterface.EnumReasonForRefresh.eTargetDisconnectedEvent, "OnTargetDisconnectedEvent");
        }

		// DspUserEvent1 EVENTS
		private void DspUserEvent1_OnRunningEvent(object sender, EventArgs e)
        {
            // The continuous-refresh state is refreshed before the test. A flush happens on the
            // change from halted to running, or on every running event while continuous refresh is
            // on. Running is set after the flush, so a first running event flushes while the
            // target still counts as halted.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "Running", "CcsMemoryServerClass.DspUserEvent1_OnRunningEvent", null, target.Info.StrTargetProcessorId);
            }
            Target.RefreshContinuousRefreshEnabledState();
            if ((Target.Running == false) || Target.ContinuousRefreshEnabled)
            {
                FlushAllHostCachesOfTargetMemory((long)CcsMemoryServerCOMInterface.EnumReasonForRefresh.eRunningEvent);
                Target.Running = true;
            }
        }

		private void DspUserEvent1_OnHaltEvent(object sender, EventArgs e)
        {
            // Running is cleared before flushing. A register read still flagged as in progress
            // would make later flushes return early, so the flag is reset here; the flush itself
            // passes eHaltEvent and therefore raises the refresh directly.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "Halted", "CcsMemoryServerClass.DspUserEvent1_OnHaltEvent", null, target.Info.StrTargetProcessorId);
            }
            Target.Running = false;
            if (ListOfRegisterHandlers.IsReadingRegisterContextValues == true)
            {
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, "ListOfRegisterHandlers.IsReadingRegisterContextValues = true when OnHaltEvent fired.  Setting to False",
                                                "CcsMemoryServerClass.DspUserEvent1_OnHaltEvent", null, target.Info.StrTargetProcessorId);
                }
                ListOfRegisterHandlers.IsReadingRegisterContextValues = false;
            }
            FlushAllHostCachesOfTargetMemory((long)CcsMemoryServerCOMInterface.EnumReasonForRefresh.eHaltEvent);
        }
        private void DspUserEvent1_OnMemoryUpdateEvent(object sender, CcsDspUserEvents1Handler.MemoryUpdateArgs e)
        {
            // Separates memory changes caused by this server's own queued accesses from changes
            // made by others. A change matching a queued target access is left to the
            // request-complete handler; any other change drops the cached regions overlapping the
            // changed range in every view of that page and raises a partial refresh for it.
            ulong startAdrs = (ulong)e.Address;
            ulong lengthInMAUs = (ulong)e.NumMAUs;
            object dspMemoryObject = e.DspMemoryObj;
            short memoryPageNumber = e.Page;

            bool isFoundInMemAccessQueue = false;
            try
            {
                // Fast path: the oldest queued access is the usual match.
                CcsMemoryRequestDescriptor nextRequestPending = (CcsMemoryRequestDescriptor)targetAccessRequestQueue.PeekAtFirstRequest();
                if (nextRequestPending != null)
                {
                    isFoundInMemAccessQueue = nextRequestPending.Compare(e.DspMemoryObj, e);
                }

                // Someone not launching GTI (for example DVT) could have halted the CPU and disturbed the 
                // request queues.  We do this expensive comparison ONLY if the above quick compare fails
                if (isFoundInMemAccessQueue == false && targetAccessRequestQueue.Count >= 2)
                {
                    // The scan starts at index 1 because the head was already compared; it is
                    // skipped when the queue holds fewer than two entries.
                    for (int requestIndex = 1; requestIndex < targetAccessRequestQueue.Count; requestIndex++)
                    {
                        nextRequestPending = (CcsMemoryRequestDescriptor)targetAccessRequestQueue.PeekAtRequestAtIndex(requestIndex);
                        if (nextRequestPending.Compare(e.DspMemoryObj, e))
                        {
                            isFoundInMemAccessQueue = true;
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                            {
                                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnMemoryUpdateEvent found at targetAccessQueue[" + requestIndex.ToString() +
                                    "]: Adrs=" +
                                    e.Address.ToString("X") +
                                    ", numMAUs=" + e.NumMAUs.ToString("X") +
                                    ", Page=" + e.Page,
                                    this.ToString(), null,
                                    target.Info.StrTargetProcessorId);
                            }
                            break;
                        }
                    }
                }

                if (isFoundInMemAccessQueue == false)
                {
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnMemoryUpdateEvent != targetAccessQueue[0]: Adrs=" + 
                            e.Address.ToString("X") +
                            ", numMAUs=" + e.NumMAUs.ToString("X") +
                            ", Page=" + e.Page,
                            this.ToString(), null,
                            target.Info.StrTargetProcessorId);
                    }

                    // Cached regions are collected per view map and removed, so the next read of
                    // that range goes to the target.
                    ArrayList cacheFlushedRegionList = new ArrayList();
                    CcsCacheList cacheList = GetMemoryViewListForPage(memoryPageNumber);
                    foreach (CcsMapClass cacheMap in cacheList)
                    {
                        cacheMap.GetListOfRegionsInAddressRange(startAdrs, lengthInMAUs, cacheFlushedRegionList);
                        foreach (CcsAdrsRegion cacheFlushedRegion in cacheFlushedRegionList)
                        {
                            cacheMap.RemoveRegion(cacheFlushedRegion);
                        }
                    }

                    // The partial refresh carries the event's address and MAU count for the page,
                    // e.g. start 0x2000 and length 16 for a 16-MAU change.
                    RaiseOnMemoryRefreshRequiredEvent(true, memoryPageNumber, e.Address, e.NumMAUs, 
                                              CcsMemoryServerCOMInterface.EnumReasonForRefresh.eMemoryUpdateEvent, "OnMemoryUpdateEvent");
                }

            }
            catch (Exception e2)
            {
                LastError = target.GetExceptionInfo(e2);
                target.LogException(e2);
            }
            
        }

        /// <summary>
        /// Callback handler for the OnRequestCompleteEvent.
        /// </summary>
        /// <param name="dspMemoryObj"></param>
        /// <param name="args"></param>
        private void DspUserEvent1_OnRequestCompleteEvent(object dspMemoryObj, CcsDspUserEvents1Handler.MemoryUpdateArgs args)
        {
            // Matches a target completion to the request it answers, normally the head of
            // targetAccessRequestQueue. When the head does not match, the queue is scanned, the
            // scan stops at the first matching request not yet notified, and a listing of the
            // queue is traced. A matched request gets its final status and the event args, is
            // removed from the queue, notified and released. With no match, or an empty queue, the
            // event is discarded and its DSP memory object released.
            bool abortRequest = args.Aborted;
            bool isFound = false;
            CcsMemoryRequestDescriptor nextRequestPending = null;
            try
            {
                if (targetAccessRequestQueue.Count > 0)
                {
                    nextRequestPending = (CcsMemoryRequestDescriptor)targetAccessRequestQueue.PeekAtRequestAtIndex(0);
                    if (nextRequestPending != null)
                    {
                        isFound = nextRequestPending.Compare(dspMemoryObj, args);
                    }
                    if (isFound == false)
                    {
                        string result = "CcsMemoryServer: Unexpected DspUserEvent1_OnRequestCompleteEvent.\nArgs = " + args.ToString() +
                                        "\nNext pending request in the targetAccessRequestQueue: " + nextRequestPending.ToString() +
                                        "\nCount in queue = " + targetAccessRequestQueue.Count.ToString() + ", Event raised for "+ args.ToString();
                        int reqNdex = 0;
                        foreach (CcsRequestDescriptorBaseClass request in TargetAccessRequestQueue)
                        {
                            result += "\n[" + reqNdex.ToString() + "]: " + request.RequestIdStr;
                            if (request is CcsMemoryRequestDescriptor)
                            {
                                CcsMemoryRequestDescriptor memReq = request as CcsMemoryRequestDescriptor;
                                if (memReq != null)
                                {
                                    result += ", startAdrs=0x" + memReq.StartAdrs.ToString("X") +
                                              ", length=0x" + memReq.LengthInMAUs.ToString("X") +
                                              ", type=" + memReq.RequestType.ToString() +
                                              ", client=" + memReq.ClientToNotifyOnRequestComplete;
                                    if (memReq.ClientToNotifyOnRequestComplete is CcsRegisterHandler)
                                    {
                                        result += "Register Name = " + (memReq.ClientToNotifyOnRequestComplete as CcsRegisterHandler).Name;
                                    }
                                    isFound = memReq.Compare(dspMemoryObj, args);
                                    if (isFound)
                                    {
                                        nextRequestPending = memReq;
                                        if (nextRequestPending.NumTimesNotifyCalled == 0)
                                        {
                                            result += "<= Using this request (out of order!)";
                                            break;
                                        }
                                        else
                                        {
                                            result += "<= Not using this request (NumTimesNotifyCalled = " + nextRequestPending.NumTimesNotifyCalled.ToString() + ")";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                CcsCExprEvalRequestDescriptor cExprRequest = request as CcsCExprEvalRequestDescriptor;
                                result += ", Expression = " + cExprRequest.StrCExpression +
                                          ", client=" + cExprRequest.ClientToNotifyOnRequestComplete;
                                
                            }
                            reqNdex++;
                        }
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, result, "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent",
                            null, target.Info.StrTargetProcessorId);
                    }
                    else if (nextRequestPending.NumTimesNotifyCalled == 0)
                    {
                        isFound = true;
                    }
                    else
                    {
                        // A head that matches but was already notified is still processed, since
                        // isFound is true from the compare; this branch only traces.
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                        {
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "DspUserEvent1_OnRequestCompleteEvent: nextRequestPending is still being processed - " +
                                                        "removing it from the queue. " + nextRequestPending.ToString(),
                                                        "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent", null, target.Info.StrTargetProcessorId);
                        }
                    }
                }
                if (isFound)
                {
                    if (abortRequest)
                    {
                        nextRequestPending.RequestStatus = EnumCcsMemoryRequestStates.RequestAborted;
                    }
                    else
                    {
                        nextRequestPending.RequestStatus = EnumCcsMemoryRequestStates.RequestComplete;
                    }
                    nextRequestPending.MemoryUpdateInfo = args;

                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "SDK OnRequestCompleteEvent. About to call NotifyClient() for " + nextRequestPending.ToString(),
                                                "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent", null, target.Info.StrTargetProcessorId);
                    // Removed before NotifyClient, so by the time the client runs the queue head
                    // is already the next outstanding access; the descriptor is released
                    // explicitly after notification.
                    targetAccessRequestQueue.DeleteRequest(nextRequestPending, false); // Fixes ordering of request in queue
                    nextRequestPending.NotifyClient(); // back into stub
                    nextRequestPending.Release();
                }
                else
                {
                    string result = "CcsMemoryServer: Unexpected DspUserEvent1_OnRequestCompleteEvent:" + 
                                    "\nNo matching requests found in the targetAccessRequestQueue" +
                                    "\nDiscarding event raised for " + args.ToString();
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, result, "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent",
                                                null, target.Info.StrTargetProcessorId);

                    // Release the orphaned DSP memory object
                    if (args != null && args.DspMemoryObj != null)
                    {
                        // No request takes this COM object, so it is released here and the args
                        // field is cleared afterwards.
                        if (Marshal.IsComObject(args.DspMemoryObj)) Marshal.ReleaseComObject(args.DspMemoryObj);
                        args.DspMemoryObj = null;
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are only traced, and only when info tracing is on.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                {
                    string argsString = "null";
                    if (args != null)
                    {
                        argsString = args.ToString();
                    }
                    if (nextRequestPending != null)
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "DspUserEvent1_OnRequestCompleteEvent: Exception while processing nextRequestPending, - " +
                            "removing it from the queue. " + nextRequestPending.ToString() + "[args: " + argsString + "]",
                                                "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent", exc, target.Info.StrTargetProcessorId);
                    }
                    else
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "DspUserEvent1_OnRequestCompleteEvent: Exception while processing args: " + argsString,
                                                    "CcsMemoryServer.DspUserEvent1_OnRequestCompleteEvent", exc, target.Info.StrTargetProcessorId);
                    }
                }
            }
        }

        private void DspUserEvent1_OnNewSymbolEvent(object sender, EventArgs e)
        {
            // Symbols are cleared but not reloaded here; loading happens on the file-loaded event.
            // Each page then gets a non-partial refresh spanning its range, e.g. a page from
            // 0x0000 to 0xFFFF gives a length of 0x10000 MAUs.
            if (this.SymbolMgr != null)
            {
                this.SymbolMgr.ClearSymbols();
            }            
            for (short page = 0; page < target.Info.NumMemoryPages; page++)
            {
                long numMAUsInRange = (long)(target.Info.GetMaxAdrsInMemoryPage(page) - target.Info.GetMinAdrsInMemoryPage(page) + 1);
                RaiseOnMemoryRefreshRequiredEvent(false, page, (long)target.Info.GetMinAdrsInMemoryPage(page), numMAUsInRange, CcsMemoryServerCOMInterface.EnumReasonForRefresh.eNewSymbolEvent, "OnNewSymbolEvent");
            }
        }
        
        private void DspUserEvent1_OnFileLoadedEvent(object sender, EventArgs e)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "File Loaded", "CcsMemoryServerClass.DspUserEvent1_OnFileLoadedEvent", null, 
                    target.Info.StrTargetProcessorId);
            }

            //NOTE: Cleanup the current symbols, should be a smarter way of doing this, perhaps add to the symbol list for
            //multiple files loaded in
            System.GC.Collect();

            // Symbols are reloaded after the forced collection; this handler raises no refresh.
            this.SymbolMgr.GetSymbols();
        }
        
        private void DspUserEvent1_OnCExprEvalCompleteEvent(object sender, CcsDspUserEvents1Handler.CExpressionEvalResultArgs args)
        {
            // Completions carry no request id, so the queued request is found by exact expression
            // text; if two queued requests share the text, the earliest one takes this result.
            // ErrorCode 0 marks completion, any other value failure. An unmatched completion is
            // stored in LastError and written to the event log.
            int requestIndex = 0;
            bool isFound = false;
            try
            {
                while ((requestIndex < CExprEvalRequestQueue.Count) && isFound == false)
                {
                    CcsCExprEvalRequestDescriptor request = (CcsCExprEvalRequestDescriptor)CExprEvalRequestQueue.PeekAtRequestAtIndex(requestIndex);
                    if (request != null && request.StrCExpression == args.OriginalCExpression)
                    {
                        isFound = true;
                        request.StoreEvaluationResult(args.ErrorCode, args.DspValueObj);
                        if (args.ErrorCode == 0)
                        {
                            request.RequestStatus = EnumCcsMemoryRequestStates.RequestComplete;
                        }
                        else
                        {
                            request.RequestStatus = EnumCcsMemoryRequestStates.RequestFailed;
                        }

                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "SDK OnCExprEvalCompleteEvent. About to call NotifyClient()", "DspUserEvent1_OnCExprEvalCompleteEvent",
                                                    null, target.Info.StrTargetProcessorId);
                        CExprEvalRequestQueue.DeleteRequestAtIndex(requestIndex, false); // Fixes ordering of request in queue
                        // As with memory completions, the request leaves the queue before its
                        // client is notified and is released afterwards.
                        request.NotifyClient();
                        request.Release();

                    }

                    if (isFound == false)
                    {
                        requestIndex++;
                    }
                }
                if (isFound == false)
                {
                    LastError = "CcsMemoryServerClass: Unexpected DspUserEvent1_OnCExprEvalCompleteEvent.";
                    target.LogEvent(EventLogEntryType.Error, lastError);
                }
            }
            catch (Exception e)
            {
                LastError = target.GetExceptionInfo(e);
                target.LogException(e);
            }
        }

        // DspUserEvent2 EVENTS
        private void DspUserEvent2_OnContinuousRefreshUpdateEvent(object sender, EventArgs e)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "ContinuousRefreshUpdate", "CcsMemoryServerClass.DspUserEvent2_OnContinuousRefreshUpdateEvent", null, target.Info.StrTargetProcessorId);
            }
            // Memory analysis is switched off on every page before the refresh, which also keeps
            // later flushes from taking the register-read path on analysis grounds.
            for (short page = 0; page < target.Info.NumMemoryPages; page++)
            {
                CcsServerOwnedGuiProperties serverGuiProps = GetServerOwnedGuiPropertiesForPage(page);
                serverGuiProps.IsMemoryAnalysisEnabled = false;
            }
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1,
                                              CcsMemoryServerCOMInterface.EnumReasonForRefresh.eContinuousRefreshUpdateEvent, "OnContinuousRefreshUpdateEvent");
        }

        /// <summary>
        /// Attached in Init and detached in the finalizer; takes no action on register updates.
        /// </summary>
        private void DspUserEvent1_OnRegisterUpdateEvent(object sender, CcsDspUserEvents1Handler.RegisterUpdateArgs e)
        {
        }

        private void DspUserEvent5_OnMemoryMapChangedEvent(object sender, EventArgs e)
        {
            // Each page's cache is flushed and its region list re-read from the new map before
            // that page's refresh is raised, so clients reading during the refresh see the new
            // map.
            foreach (CcsMemoryPageHandler memPageHandler in memoryPageHandlerList)
            {
                memPageHandler.FlushCache();
                memPageHandler.MemoryMapRegionList.Init();
                RaiseOnMemoryRefreshRequiredEvent(false, memPageHandler.MemoryPageNumber, 
                                                    (long)target.Info.GetMinAdrsInMemoryPage(memPageHandler.MemoryPageNumber), 
                                                    (long)target.Info.GetMaxAdrsInMemoryPage(memPageHandler.MemoryPageNumber), 
                                                    CcsMemoryServerCOMInterface.EnumReasonForRefresh.eMemoryMapChangedEvent, "MemoryMapChangedEvent");
            }
        }

        private void DspUserEvent1_OnTargetRestartedEvent(object sender, EventArgs e)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "TargetRestarted", "CcsMemoryServerClass.DspUserEvent1_OnTargetRestartedEvent", null, target.Info.StrTargetProcessorId);
            }
            // Flushes every page and raises one refresh per page; no register re-read is started
            // here.
            foreach (CcsMemoryPageHandler memPageHandler in memoryPageHandlerList)
            {
                memPageHandler.FlushCache();
                RaiseOnMemoryRefreshRequiredEvent(false, memPageHandler.MemoryPageNumber, (long)target.Info.GetMinAdrsInMemoryPage(memPageHandler.MemoryPageNumber),
                                                  (long)target.Info.GetMaxAdrsInMemoryPage(memPageHandler.MemoryPageNumber), CcsMemoryServerCOMInterface.EnumReasonForRefresh.eTargetRestartedEvent, "TargetRestartedEvent");
            }
        }

        private void DspUserEvent1_OnTargetResetEvent(object sender, EventArgs e)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "Target Reset", "CcsMemoryServerClass.DspUserEvent1_OnTargetResetEvent", null, target.Info.StrTargetProcessorId);
            }
            // Same per-page flush and refresh as a restart, with reason eTargetResetEvent.
            foreach (CcsMemoryPageHandler memPageHandler in memoryPageHandlerList)
            {
                memPageHandler.FlushCache();
                RaiseOnMemoryRefreshRequiredEvent(false, memPageHandler.MemoryPageNumber, (long)target.Info.GetMinAdrsInMemoryPage(memPageHandler.MemoryPageNumber),
                                                    (long)target.Info.GetMaxAdrsInMemoryPage(memPageHandler.MemoryPageNumber),
                                                    CcsMemoryServerCOMInterface.EnumReasonForRefresh.eTargetResetEvent, "TargetResetEvent");
            }
        }

        private void DspUserEvent5_OnExtMemoryChangedEvent(object sender, bool enabled)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, true, "Extended Memory enabled = " + enabled.ToString(),
                                "CcsMemoryServerClass.DspUserEvent5_OnExtMemoryChangedEvent", null, target.Info.StrTargetProcessorId);
            }

            // The enabled flag is only traced; clients get a whole-target refresh either way.
            CcsMemoryServerCOMInterface.EnumReasonForRefresh reasonForRefresh = CcsMemoryServerCOMInterface.EnumReasonForRefresh.eExtendedMemoryMapChangedEvent;
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, reasonForRefresh, reasonForRefresh.ToString());
        }

        private void listOfRegisterHandlers_OnGetRegisterContextValuesComplete(object sender, EventArgs e)
        {
            // Runs when the asynchronous register read started by FlushAllHostCachesOfTargetMemory
            // finishes. The sender must be the register list, since registerList is used without a
            // null check. Cache tag RAM is refreshed from the new context, then the deferred
            // refresh is raised with the reason stored on the register list, eNotSpecified being
            // reported as eCpuSuspendChangedEvent.
            CcsRegisterList registerList = sender as CcsRegisterList;
            GetServerOwnedGuiPropertiesForPage(0);
            GetCacheTagRamInfo(registerList);

            CcsMemoryServerCOMInterface.EnumReasonForRefresh reasonForRefresh = registerList.ReasonForRefresh;
            if (reasonForRefresh == CcsMemoryServerCOMInterface.EnumReasonForRefresh.eNotSpecified)
            {
                reasonForRefresh = CcsMemoryServerCOMInterface.EnumReasonForRefresh.eCpuSuspendChangedEvent;
            }
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, reasonForRefresh, reasonForRefresh.ToString());
        }
       
        private void GetCacheTagRamInfo(CcsRegisterList registerList)
        {
            // Views from index 1 on are checked, view 0 being skipped. Tag info is fetched only
            // for caches that support tag RAM decoding, outside real-time mode and with memory
            // analysis on; a failure for one cache is ignored and the loop goes on. The analysis
            // flag is read from page 0's properties for every page.
            CcsMemoryTypeDescriptor memTypeDesc = null;
            bool isMemoryAnalysisEnabled = false;
            CcsServerOwnedGuiProperties serverGuiProps = null;
            CcsMemoryHierarchyHandler memHierarchyHdlr = null;
            serverGuiProps = GetServerOwnedGuiPropertiesForPage(0);
            for (UInt16 page = 0; page < target.Info.NumMemoryPages; page++)
            {
                isMemoryAnalysisEnabled = serverGuiProps.IsMemoryAnalysisEnabled;
                memHierarchyHdlr = (CcsMemoryHierarchyHandler)memoryHierarchyHandlerList[page];
                for (UInt16 viewNum = 1; viewNum < memHierarchyHdlr.ListOfMemoryViews.Count; viewNum++)
                {
                    memTypeDesc = memHierarchyHdlr.ListOfMemoryViews[viewNum] as CcsMemoryTypeDescriptor;


                    if (memTypeDesc.IsCache && (Target.RealTimeModeEnabled == false) && (memTypeDesc.IsCacheTagRamDecodingSupported))
                    {
                        if (isMemoryAnalysisEnabled)
                        {
                            try
                            {
                                if (memTypeDesc.CacheTagRamHandler != null)
                                {
                                    memTypeDesc.CacheTagRamHandler.GetCacheTagInfo();
                                }
                            }
                            catch (Exception e)
                            {
                                string errorMsg = e.Message;
                            }
                        }
                    }

                }
            }

        }

        private void xmlFileDiscoveryHandler_OnXmlFileDiscoveryComplete(object sender, EventArgs e)
        {
            // Rebuilds the memory model once device XML is known: target info is re-read, each
            // page handler is re-initialised, the hierarchy list is rebuilt and a default view
            // chosen again. The default display address saved below is put back on the new default
            // view. Listeners to OnMemoryHierarchyUpdatedEvent are told before the whole-target
            // refresh is raised.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "XML File Discovery Complete", "CcsMemoryServerClass.xmlFileDiscoveryHandler_OnXmlFileDiscoveryComplete"
                                            , null, target.Info.StrTargetProcessorId);
            }

            // The memory window keeps its address in the default page's descriptor; it outlives the rebuild (a reconnect)
            string defaultDisplayAddressString = GetMemoryTypeDescriptorForDefaultPage().DefaultDisplayAddressString;
            foreach (CcsMemoryPageHandler pageHdlr2 in memoryPageHandlerList)
            {
                target.Info.GetTargetInfoFromXmlFile();
            }
            for (short page = 0; page < target.Info.NumMemoryPages; page++)
            {
                // memPageHandler is used without a check, so every page up to NumMemoryPages needs
                // a handler here.
                CcsMemoryPageHandler memPageHandler = GetMemoryPageHandlerForPage(page);
                memPageHandler.Init();
            }
            InitMemoryHierarchyHandlerList(); 
            GetMemoryTypeDescriptorForDefaultPage().DefaultDisplayAddressString = defaultDisplayAddressString;
            
            if (target.Info.XmlDeviceInfoHandler.IsSendTraceEventsToOutputWindowEnabledInXmlFile)
            {
                CcsMemoryServerMgr.SendTraceToOutputWindow = true;
                CcsMemoryServerMgr.TraceOutputWindowHdlr = outputWindowHdlr;
            }

            // Diagnostic options are configured on page 0 again, as in Init.
            CcsServerOwnedGuiProperties serverProperties = GetServerOwnedGuiPropertiesForPage(0);
            serverProperties.ConfigDiagnosticOptions();
            if (target.Info.XmlDeviceInfoHandler.IsSendTraceEventsToOutputWindowEnabledInXmlFile)
            {
                CcsMemoryServerMgr.SendTraceToOutputWindow = true;
                CcsMemoryServerMgr.TraceOutputWindowHdlr = outputWindowHdlr;
            }

            if (OnMemoryHierarchyUpdatedEvent != null)
            {
                OnMemoryHierarchyUpdatedEvent(this, EventArgs.Empty);
            }
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, CcsMemoryServerCOMInterface.EnumReasonForRefresh.eMemoryMapChangedEvent, "XmlFileDiscoveryComplete");
        }

        private void mmuPgTblHdlr_OnGetPageTableComplete(object sender, EventArgs e)
        {
            // Raises a whole-target refresh with reason eNotSpecified.
            CcsMemoryServerCOMInterface.EnumReasonForRefresh reasonForRefresh = CcsMemoryServerCOMInterface.EnumReasonForRefresh.eNotSpecified;
            RaiseOnMemoryRefreshRequiredEvent(false, -1, -1, -1, reasonForRefresh, reasonForRefresh.ToString());
        }
        #endregion Callbacks from SDK Server Manger to process SDK events
		//-----------------------------------------------------------------------------------------
		#region ICcsMemoryServer related methods and events
		//-----------------------------------------------------------------------------------------
        /// <summary>
        /// Allows new clients to register for callback when any variable associated with the DspServer,
        /// such as symbols, values of variables, event handles, need to be refreshed.
        /// </summary>
        /// <param name="clientInstance"></param>
        public void RegisterForRefreshRequiredCallback(CcsMemoryServerCOMInterface.ICcsClientRefreshRequired clientInstance)
        {
            // Duplicates are refused and traced as errors; ArrayList.Contains compares entries
            // with Equals.
            if (!listOfCallbackClientsForRefreshRequired.Contains(clientInstance))
            {
                listOfCallbackClientsForRefreshRequired.Add(clientInstance);
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Registered RefreshRequired callback client " + clientInstance.ToString() + " [count = " + listOfCallbackClientsForRefreshRequired.Count.ToString(),
                            "CcsMemoryServer.UnRegisterForRefreshRequiredCallback", null, target.Info.StrTargetProcessorId);
            }
            else
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Failed to register RefreshRequired callback client " + clientInstance.ToString() + " [already in list, count = " + listOfCallbackClientsForRefreshRequired.Count.ToString(),
                            "CcsMemoryServer.UnRegisterForRefreshRequiredCallback", null, target.Info.StrTargetProcessorId);
            }
        }
        /// <summary>
        /// Allows COM Client to UnRegister for Memory Server callbacks when a refresh is required.
        /// </summary>
        /// <param name="clientInstance"></param>
        /// <param name="releaseClientInstance"></param>
        public void UnRegisterForRefreshRequiredCallback(CcsMemoryServerCOMInterface.ICcsClientRefreshRequired clientInstance, bool releaseClientInstance)
        {
            // The client is released only when it was in the list, releaseClientInstance is true
            // and it is a COM object; an unknown client is only traced.
            if (listOfCallbackClientsForRefreshRequired.Contains(clientInstance))
            {
                listOfCallbackClientsForRefreshRequired.Remove(clientInstance);
                if (clientInstance != null) 
                {
                    if(releaseClientInstance && (Marshal.IsComObject(clientInstance) == true))
                    {
                        Marshal.ReleaseComObject(clientInstance);
                    }
                }
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "UnRegistered RefreshRequired callback client " + clientInstance?.ToString() + " [count = " + listOfCallbackClientsForRefreshRequired.Count.ToString() + "]",
                            "CcsMemoryServer.UnRegisterForRefreshRequiredCallback", null, target.Info.StrTargetProcessorId);
            }
            else
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Could not UnRegistered RefreshRequired callback client " + clientInstance?.ToString() + " [not found in list, count = " + listOfCallbackClientsForRefreshRequired.Count.ToString(),
                            "CcsMemoryServer.UnRegisterForRefreshRequiredCallback", null, target.Info.StrTargetProcessorId);
            }
        }
        /// <summary>
        /// Managed listeners; RaiseOnMemoryRefreshRequiredEvent sends them the same args object as
        /// the registered COM clients.
        /// </summary>
        public event EventHandler OnMemoryRefreshRequiredEvent;
        /// <summary>
        /// Raised only after XML discovery has rebuilt the hierarchy, before that rebuild's
        /// refresh.
        /// </summary>
        public event EventHandler OnMemoryHierarchyUpdatedEvent;

		/// <summary>
		/// Fires OnMemoryRefreshRequired events to all listeners and calls back into all registered clients.
		/// </summary>
		/// <param name="partialRefresh"></param>
		/// <param name="memoryPage"></param>
		/// <param name="startAdrs"></param>
		/// <param name="lengthInMAUs"></param>
		/// <param name="reasonForRefresh"></param>
		/// <param name="debugInfoString"></param>
		public virtual void RaiseOnMemoryRefreshRequiredEvent(bool partialRefresh, short memoryPage, long startAdrs, long lengthInMAUs, CcsMemoryServerCOMInterface.EnumReasonForRefresh reasonForRefresh, string debugInfoString)
		{
            // One args object is built and shared by managed listeners and COM clients. A throwing
            // managed handler is traced and does not stop the COM callbacks. The COM loop sits in
            // a single try, so an exception from one client skips every client after it; a client
            // that registers or unregisters during its callback changes the list mid-enumeration,
            // which makes the ArrayList enumerator throw into that catch.
            CcsRefreshRequiredEventArgs ccsRefreshEventArgs = new CcsRefreshRequiredEventArgs(partialRefresh, memoryPage, startAdrs, lengthInMAUs, reasonForRefresh, 
																		debugInfoString);
            if (OnMemoryRefreshRequiredEvent != null)
			{
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnMemoryRefreshRequiredEvent raised: " + reasonForRefresh + ", " + debugInfoString +
                                                ", partialRefresh = " + partialRefresh.ToString() + ", start =" + startAdrs.ToString("X") + ", numMAUs=" + lengthInMAUs.ToString(),
								this.ToString(), null, target.Info.StrTargetProcessorId);
				}
				try
				{
					if (OnMemoryRefreshRequiredEvent != null)
					{
						OnMemoryRefreshRequiredEvent(this, ccsRefreshEventArgs);
					}
				}
				catch (Exception e)
				{
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception raised in OnMemoryRefreshRequiredEvent handler: " + reasonForRefresh + ", " + debugInfoString +
                                                    ", partialRefresh = " + partialRefresh.ToString() + ", start =" + startAdrs.ToString("X") + ", numMAUs=" + lengthInMAUs.ToString(),
									 this.ToString(), e, target.Info.StrTargetProcessorId);
					}
				}
                
			}
            try
            {
                // Call back into any registered clients
                foreach (CcsMemoryServerCOMInterface.ICcsClientRefreshRequired client in listOfCallbackClientsForRefreshRequired)
                {
                    client.OnCcsClientRefreshRequired(this, ccsRefreshEventArgs);
                }
            }
            catch (Exception e6)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception when calling back into ICcsClientRefreshRequired client",
                    "CcsMemoryServerClass.RaiseOnMemoryRefreshRequiredEvent", e6, target.Info.StrTargetProcessorId);
            }
        }

        public void Dispose()
        {
            // SuppressFinalize stops the finalizer, which detaches the event handlers, from
            // running for this object after Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Set on the first Dispose call, from either Dispose() or the finalizer.
        /// </summary>
        private bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // This is the equivalent to the destructor
            }
            this.disposed = true;
        }
        #endregion

        private void serverProperties_OnColorChangedEvent(object sender, EventArgs e)
        {
            // Only the registered COM clients are called, once per page with that page's full
            // range and reason eNotSpecified; managed OnMemoryRefreshRequiredEvent listeners are
            // not raised. An exception from any client ends the remaining pages and clients.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "About to notify COM Clients to refresh", "CcsMemoryServerClass.serverProperties_OnColorChangedEvent", null, target.Info.StrTargetProcessorId);
            }
            try
            {
                for (short page = 0; page < target.Info.NumMemoryPages; page++)
                {
                    // Length is max minus min plus one, e.g. a page from 0x0000 to 0xFFFF gives
                    // 0x10000 MAUs.
                    long numMAUsInRange = (long)(target.Info.GetMaxAdrsInMemoryPage(page) - target.Info.GetMinAdrsInMemoryPage(page) + 1);
                    CcsMemoryServerCOMInterface.ICcsRefreshRequiredArgs args = new CcsRefreshRequiredEventArgs(false, page, (long)target.Info.GetMinAdrsInMemoryPage(page), numMAUsInRange,
                                                                                      CcsMemoryServerCOMInterface.EnumReasonForRefresh.eNotSpecified,
                                                                                      "Colors Changed");
                    foreach (CcsMemoryServerCOMInterface.ICcsClientRefreshRequired instance in listOfCallbackClientsForRefreshRequired)
                    {
                        instance.OnCcsClientRefreshRequired(this, args);
                    }

                }
            }
            catch (Exception e6)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception when calling back into ICcsClientRefreshRequired client",
                    "CcsMemoryServerClass.serverProperties_OnColorChangedEvent", e6, target.Info.StrTargetProcessorId);
            }
        }
        #endregion

        // Memory page numbers the viewers pass to the page-indexed calls.
        public static class MemoryPage { public const short MEMORY_PAGE_0 = 0; }
    }
}
