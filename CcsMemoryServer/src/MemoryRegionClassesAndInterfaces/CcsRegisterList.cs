/*
 * Holds a target's register handlers and ties them to the target-access request queue, where each
 * added handler's read and write requests become queued memory request descriptors.
 * GetRegisterContextValues issues reads for registers flagged to be read on halt, or for all
 * registers when forced. It raises OnGetRegisterContextValuesComplete once the last of those reads
 * reports completion. Lookups by name, list index or register id return the first match or null,
 * and register-update events from the target go to the handler with the matching id.
 * ReasonForRefresh behaves as a FIFO queue: each set adds a reason and each get consumes one.
 */
using System;
using System.Collections;

namespace CcsMemoryServer.MemoryRegionClassesAndInterfaces
{
    //-------------------------------------------------------
    public class CcsRegisterList : System.Collections.IEnumerable, System.Collections.IEnumerator
    {
        #region Event Support 
        /// <summary>
        /// Raised from OnGetRegisterContextValuesCompleted when the last register of a context-read
        /// batch finishes, or when its read request throws.
        /// </summary>
        public event EventHandler OnGetRegisterContextValuesComplete;
        /// <summary>
        /// Raised only through OnRestoreRegisterContextValuesCompleted, which nothing in this class
        /// calls itself.
        /// </summary>
        public event EventHandler OnRestoreRegisterContextValuesComplete;
        #endregion Event Support 
    
        #region Constructors & Destructors
        //-------------------------------------------------------
        public CcsRegisterList(
            CcsTargetHandler targetDevice,
            CcsRequestDescriptorQueue targetAccessRequestQueueObj,
            CcsRequestDescriptorQueue cexprEvalRequestQueueObj)
            : this(targetDevice, targetAccessRequestQueueObj, cexprEvalRequestQueueObj, true)
        {
        }

        //-------------------------------------------------------
        public CcsRegisterList(
            CcsTargetHandler targetDevice,
            CcsRequestDescriptorQueue targetAccessRequestQueueObj,
            CcsRequestDescriptorQueue cexprEvalRequestQueueObj,
            bool readRegisterInfoFromXmlFile)
        {
            this.target = targetDevice;
            // Subscribed in both constructor paths, before the XML read, so updates can arrive
            // while registers are still being loaded.
            this.target.EventHandler.DspUserEvent1.OnRegisterUpdateEvent += new CcsDspUserEvents1Handler.OnRegisterUpdateHandler(DspUserEvent1_OnRegisterUpdateEvent);
            this.targetAccessRequestQueue = targetAccessRequestQueueObj;
            this.cexprEvalRequestQueue = cexprEvalRequestQueueObj;
            this.listOfRegisters = new ArrayList();
            this.listOfDecoders = new ArrayList();

            if( readRegisterInfoFromXmlFile ) 
            {
                // The device info's XML handler is given this list itself, so this has to run
                // after the register and decoder lists exist.
                this.target.Info.XmlDeviceInfoHandler.ReadRegisterInfoFromXmlFile(this);
            }

            this.reasonForRefreshQueue = new Queue();
        }

        //---------------------------------------------------
        private ArrayList listOfRegisters = null;
        private CcsTargetHandler target = null;
        private CcsRequestDescriptorQueue targetAccessRequestQueue = null;
        private CcsRequestDescriptorQueue cexprEvalRequestQueue = null;
        /// <summary>
        /// Pending refresh reasons, consumed one per read of ReasonForRefresh.
        /// </summary>
        private Queue reasonForRefreshQueue = null;
        /// <summary>
        /// True from the start of a context-read batch until its completion is raised; it can also
        /// be set from outside through IsReadingRegisterContextValues.
        /// </summary>
        private bool isReadingRegisterContextValues = false;
        private ArrayList listOfDecoders = null;
        /// <summary>
        /// The register whose read-complete event marks the end of the current context-read batch;
        /// it is set only when a batch has at least one register to read.
        /// </summary>
        private CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler lastRegHdlrInListOfRegsReadOnHalt = null;
        /// <summary>
        /// Cursor for the IEnumerator members, where -1 means before the first register. A foreach
        /// over this list does not use it, because GetEnumerator returns the ArrayList's own
        /// enumerator.
        /// </summary>
        private int currentIndex = -1;
        #endregion
    
        //-------------------------------------------------------
        public CcsMemoryServerCOMInterface.EnumReasonForRefresh ReasonForRefresh
        {
            get
            {
                // Reading consumes the oldest queued reason, and with nothing queued the result is
                // eNotSpecified. Example: after setting A then B, reads return A, then B, then
                // eNotSpecified.
                CcsMemoryServerCOMInterface.EnumReasonForRefresh refreshReason = CcsMemoryServerCOMInterface.EnumReasonForRefresh.eNotSpecified;
                if (reasonForRefreshQueue.Count > 0)
                {
                    refreshReason = (CcsMemoryServerCOMInterface.EnumReasonForRefresh)this.reasonForRefreshQueue.Dequeue();
                }
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    CcsMemoryServerMgr.TraceLog(false, 
                        System.Diagnostics.TraceLevel.Info, 
                        false,
                        "CcsRegisterList.get_ReasonForRefresh: " + refreshReason.ToString() 
                        + "[queue count = "+reasonForRefreshQueue.Count.ToString()+"]", ToString(),null,
                        this.target.Info.StrTargetProcessorId);
                return refreshReason;
            }
            set
            {
                // Values are not overwritten: each set is queued, so two sets before one get leave
                // one reason pending.
                this.reasonForRefreshQueue.Enqueue(value);                
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    CcsMemoryServerMgr.TraceLog(false, 
                        System.Diagnostics.TraceLevel.Info, 
                        false,
                        "CcsRegisterList.get_ReasonForRefresh: " + value.ToString() 
                        + "[queue count = "+reasonForRefreshQueue.Count.ToString()+"]", ToString(),null,
                        this.target.Info.StrTargetProcessorId);
            }
        }
        //-------------------------------------------------------
        public CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler this[UInt16 registerIndex]  
        {
            get 
            {
                // Unlike GetRegister, an index past the end throws instead of returning null.
                if (registerIndex >= this.listOfRegisters.Count) throw new IndexOutOfRangeException();
                return (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler)listOfRegisters[registerIndex];
            }
        }
        //-------------------------------------------------------
        public int Count 
        {
            get { return this.listOfRegisters.Count;  }
        }
        //-------------------------------------------------------
        public int NumRegistersToReadOnFlush
        {
            get 
            { 
                int numRegistersToReadOnFlush = 0;
                // Counts the registers flagged to be read on halt. With forceReadNow false,
                // GetRegisterContextValues requests exactly this many reads when none of the
                // requests throws.
                foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler obj in this)
                {
                    if (obj.IsRegValueReadOnHalt)
                    {
                        ++numRegistersToReadOnFlush;
                    }
                }
                return numRegistersToReadOnFlush;
            }
        }
        //-------------------------------------------------------
        public bool IsReadingRegisterContextValues
        {
            get { return isReadingRegisterContextValues; }
            set { isReadingRegisterContextValues = value; }
        }

        public ArrayList ListOfDecoders
        {
            get { return listOfDecoders; }
        }
    
        //-------------------------------------------------------
        public void Add( CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr)
        {
            // Each add subscribes this list to the handler's read and write requests, which are
            // then turned into queued descriptors. Adding the same handler twice lists it twice
            // and subscribes twice.
            listOfRegisters.Add( regHdlr );
            regHdlr.OnReadRequestEvent += new CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler.RegisterReadRequestEventHandler(regHdlr_OnReadRequestEvent);
            regHdlr.OnWriteRequestEvent += new CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler.RegisterWriteRequestEventHandler(regHdlr_OnWriteRequestEvent);
        }

        //-------------------------------------------------------
        public CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler GetRegisterHandler(string regName)
        {
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = null;
            // The match ignores case and surrounding whitespace on both sides, so " pc " finds a
            // register named "PC". The first match wins, and null means no match.
            string regNameToFind = regName.Trim().ToUpper();
            string regNameInList;
            foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler obj in this.listOfRegisters) 
            {
                regNameInList = obj.Name.Trim().ToUpper();
                if ( regNameToFind.Equals(regNameInList) )
                {
                    regHdlr = obj;
                    break;
                }
            }
            return regHdlr;
        }

        //-------------------------------------------------------
        public void Flush()
        {
            foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler obj in this.listOfRegisters) 
            {
                // This only invalidates the cached values; nothing is read from the target until
                // GetRegisterContextValues or a handler read runs.
                obj.IsContextValid = false;
            }
        }
    
        //--------------------------------------------------------
        public int GetRegisterContextValues()
        {
            // Reads only registers flagged to be read on halt; pass true to read every register.
            return GetRegisterContextValues(false);
        }

        //--------------------------------------------------------
        public int GetRegisterContextValues(bool forceReadNow)
        {
            // Reads register values that are set to be read when an event of interest (e.g., target halts) occurs
            // Return the number of register context values to read ... to help with blocking (in case you want it).
            int numRegistersToReadOnContextSave = 0;
            // The first pass only finds the last register that will be read. This local shadows
            // the field, which is overwritten only when at least one register qualifies.
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler lastRegHdlrInListOfRegsReadOnHalt = null;
            foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr in this) 
            {
                if (forceReadNow || regHdlr.IsRegValueReadOnHalt)
                {
                    lastRegHdlrInListOfRegsReadOnHalt = regHdlr;
                }
            }

            // With no register to read, nothing is subscribed and the reading flag is left as it
            // was. No completion event is raised and 0 is returned.
            if (lastRegHdlrInListOfRegsReadOnHalt != null)
            {
                isReadingRegisterContextValues = true;
                this.lastRegHdlrInListOfRegsReadOnHalt = lastRegHdlrInListOfRegsReadOnHalt;
                // Completion of this last register's read is treated as completion of the whole
                // batch. Example: of five registers with the second and fourth flagged, the fourth
                // is subscribed and two reads are requested.
                this.lastRegHdlrInListOfRegsReadOnHalt.OnRegisterReadRequestCompleteEvent += new EventHandler(lastRegHdlrInListOfRegsReadOnHalt_OnRegisterReadRequestCompleteEvent);

                foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr in this) 
                {
                    if (forceReadNow || regHdlr.IsRegValueReadOnHalt)
                    {
                        regHdlr.IsContextValid = false;
                        try
                        {
                            regHdlr.RequestRegisterRead();
                            // Counted only after the request returns, so a register whose request
                            // throws is not included in the returned count.
                            ++numRegistersToReadOnContextSave;
                            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose)
                                CcsMemoryServerMgr.TraceLog(false, 
                                    System.Diagnostics.TraceLevel.Verbose, 
                                    false,"regHdlr.Name = "+regHdlr.Name+" ["+"0x"+regHdlr.Adrs.ToString("X8")+"]"+" = 0x"+regHdlr.ContextSaveValue.ToString("X8"), "CcsRegisterList.GetRegisterContextValues",null,
                                    this.target.Info.StrTargetProcessorId);
                        }
                        catch(Exception exception)
                        {
                            CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, 
                                false,"regHdlr.Name = "+regHdlr.Name,
                                "CcsRegisterList.GetRegisterContextValues",
                                exception,
                                this.target.Info.StrTargetProcessorId);
                            // If the request for the batch's last register throws, its completion
                            // handler is called directly, so the completed event still fires and
                            // the reading flag is cleared.
                            if (regHdlr == this.lastRegHdlrInListOfRegsReadOnHalt)
                                lastRegHdlrInListOfRegsReadOnHalt_OnRegisterReadRequestCompleteEvent(regHdlr, EventArgs.Empty);
                        }
                    }
                }
            }
        
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose) 
            { 
                foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr in this) 
                {
                    // Logs the registers that are not read on halt or that have no tag object
                    // attached.
                    if (!regHdlr.IsRegValueReadOnHalt || regHdlr.TagObject==null)
                        CcsMemoryServerMgr.TraceLog(false, 
                            System.Diagnostics.TraceLevel.Verbose, 
                            false,"regHdlr.Name = "+regHdlr.Name+" ["+"0x"+regHdlr.Adrs.ToString("X8")+"]"+" IsRegValueReadOnHalt = "+regHdlr.IsRegValueReadOnHalt, "CcsRegisterList.GetRegisterContextValues",null,
                            this.target.Info.StrTargetProcessorId);
                }
            }
            return numRegistersToReadOnContextSave;
        }

        //-------------------------------------------------------
        public void Remove(CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regObj)
        {
            // A register tagged with an address region has that region released before the
            // register leaves the list; any other tag object is left alone.
            CcsMemoryServer.ICcsMemoryRegion adrsRegion = regObj.TagObject as CcsAdrsRegion;
            if (adrsRegion != null)
            {
                adrsRegion.Release();
            }
            listOfRegisters.Remove(regObj);
        }

        //-------------------------------------------------------
        public CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler GetRegister(UInt16 registerListIndex)
        {
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = null;
            // An index at or past Count gives null rather than throwing.
            if (registerListIndex < listOfRegisters.Count)
                regHdlr = (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler)listOfRegisters[registerListIndex];
            return regHdlr;
        }

        //-------------------------------------------------------
        public CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler FindRegister(Int64 registerId)
        {
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = null;
            foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler obj in listOfRegisters) 
            {
                // The first handler with this id wins, and null is returned when none matches.
                if (obj.RegisterId == registerId)
                {
                    regHdlr = obj;
                    break;
                }
            }  
            return regHdlr;
        }

        internal void Clear()
        {
            // Flush runs before the lists are cleared, so the removed handlers are left marked
            // invalid; queued refresh reasons are kept.
            Flush();
            listOfRegisters.Clear();
            listOfDecoders.Clear();
            this.Reset();

        }

        //---------------------------------------------------------------------------
        // Test Region
        //---------------------------------------------------------------------------
        public void TEST_HookInTestableObjects(CcsMemoryRWHandlerBaseClass testableRWHandler, 
            CcsAdrsRegionClassFactory testableAdrsRegionClassFactory)
        {
        }

        //----------------------------------------------------------------------
        // EVENTS
        //----------------------------------------------------------------------
        public virtual void OnGetRegisterContextValuesCompleted(EventArgs e)
        {
            // The flag is cleared before subscribers run, so they already see the batch as
            // finished.
            this.isReadingRegisterContextValues = false;

            if (OnGetRegisterContextValuesComplete != null)
            {
                this.OnGetRegisterContextValuesComplete(this, e);
            }
            else
            {
                // With no subscriber, the completion is only traced, and only at Info level.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) 
                    CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "EventHandler is Null, could not raise event.", "CcsRegisterList.OnGetRegisterContextValuesCompleted", null,		
                        this.target.Info.StrTargetProcessorId);
            }
        }
        #region IEnumerable Members

        //----------------------------------------------------------------
        // IEnumerable Methods
        //----------------------------------------------------------------
        // these are methods that support the iteration thru this collection

        //---------------------------------------------------------------
        public void Reset() 
        { 
            // Only the IEnumerator cursor is rewound; the register list itself is unchanged.
            this.currentIndex = -1; 
        }
    
        //------------------------------------------
        public object Current 
        { 
            get 
            {
                object item = null;
                // Returns null when the cursor is at or past Count.
                if (this.listOfRegisters.Count > this.currentIndex)
                {
                    item = this.listOfRegisters[this.currentIndex];	
                }
                return item;
            }  
        }
    
        //------------------------------------------
        public bool MoveNext() 
        {
            bool advanced = false;
            // Advances only while a next register exists, so the cursor stops on the last index
            // and MoveNext returns false from then on.
            if ((this.currentIndex+1)<this.listOfRegisters.Count) 
            {
                ++this.currentIndex;
                advanced = true;
            }
            return advanced;
        }

        #endregion

        //----------------------------------------------------------------
        // IEnumerator Methods
        //----------------------------------------------------------------
        // these are methods that support the iteration thru this collection

        public System.Collections.IEnumerator GetEnumerator()
        {
            // This rewinds the IEnumerator cursor, but iteration uses the ArrayList enumerator, so
            // adding or removing registers during a foreach over this list throws
            // InvalidOperationException.
            this.Reset();
            return this.listOfRegisters.GetEnumerator();
            
        }

        #region Register TargetAbstractionClasses.CcsRegisterHandler Event Handling
        private void regHdlr_OnReadRequestEvent(object sender, 
            object clientTagObject, bool isBlocking) // client can pass in tagObj like SET <regName>
        {
            // Each register read becomes one descriptor from the queue's own factory. It covers
            // LengthInMAUs at the register's address and page in absolute view, formatted as
            // unsigned hex, and the client's tag object travels with it.
            CcsMemoryRequestDescriptor newRequest = targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;  // this is how we handle memory requests for now
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = sender as CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler;
            newRequest.Config(regHdlr, EnumCcsMemoryRequestTypes.Read, 
                CodeComposer.DSP_VALUE_FMT.DSP_VALUE_FORMAT_HEX, 
                CodeComposer.enumDspValueType.DSP_VALUE_TYPE_UNSIGNED_INT, regHdlr.MemoryPageNumber,
                0, 0, null, null, (Int64)regHdlr.Adrs, (Int64)regHdlr.LengthInMAUs, 
                CcsMemoryServerCOMInterface.EnumMemoryViews.eAbsoluteView, regHdlr, clientTagObject );
            targetAccessRequestQueue.AddRequest(newRequest, isBlocking);
        }

        private void regHdlr_OnWriteRequestEvent(object sender, 
            object clientTagObject, bool isBlocking) // client can pass in tagObj like SET <regName>
        {
            CcsMemoryRequestDescriptor newRequest = targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;  // this is how we handle memory requests for now
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = sender as CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler;
            // Built the same way as the read descriptor, differing only in its Write request type.
            newRequest.Config(regHdlr, EnumCcsMemoryRequestTypes.Write, 
                CodeComposer.DSP_VALUE_FMT.DSP_VALUE_FORMAT_HEX, 
                CodeComposer.enumDspValueType.DSP_VALUE_TYPE_UNSIGNED_INT, regHdlr.MemoryPageNumber,
                0, 0, null, null, (Int64)regHdlr.Adrs, (Int64)regHdlr.LengthInMAUs, 
                CcsMemoryServerCOMInterface.EnumMemoryViews.eAbsoluteView, regHdlr, clientTagObject );
            targetAccessRequestQueue.AddRequest(newRequest, isBlocking);
        }

        private void lastRegHdlrInListOfRegsReadOnHalt_OnRegisterReadRequestCompleteEvent(object sender, EventArgs e)
        {
            // The sender is the register whose subscription is removed, which is the batch's last
            // register both on normal completion and on the direct call from the catch block.
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr = sender as CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler;
            // Unsubscribing before raising the event keeps one completion subscription per batch,
            // so the next GetRegisterContextValues call does not stack a second handler on the
            // same register.
            regHdlr.OnRegisterReadRequestCompleteEvent -= new EventHandler(lastRegHdlrInListOfRegsReadOnHalt_OnRegisterReadRequestCompleteEvent);

            // Raise event(s) ...
            OnGetRegisterContextValuesCompleted(e);
        }


        #endregion
        #region OnUpdateCompleted Event Support 
        public virtual void OnRestoreRegisterContextValuesCompleted(EventArgs e) 
        {
            if (OnRestoreRegisterContextValuesComplete != null)
            {
                this.OnRestoreRegisterContextValuesComplete(this, e);
            }
            else
            {
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) 
                    CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "EventHandler is Null, could not raise event.", "CcsRegisterList.OnRestoreRegisterContextValuesCompleted", null,
                        this.target.Info.StrTargetProcessorId);
            }
        }
        #endregion

        #region EventHandlers

        private void DspUserEvent1_OnRegisterUpdateEvent(object sender, CcsDspUserEvents1Handler.RegisterUpdateArgs e)
        {
            // The list is searched as each event arrives, so registers added after construction
            // are matched as well.
            foreach (CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler regHdlr in this.listOfRegisters)
            {
                if (regHdlr.RegisterId == e.ID)
                {
                    // Only the first handler with the event's register id is updated; ids with no
                    // handler are ignored.
                    regHdlr.Update(e.DspRegisterObj);
                    break;
                }
            }
        }

        #endregion
    } // end class
} // end namespace
