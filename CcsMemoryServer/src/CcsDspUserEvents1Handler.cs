/*
 * Registers itself as the sink for a CodeComposer DspUser's IDspUserEvents connection point and
 * re-raises the CCS callbacks as .NET events. Memory, request-complete and register callbacks read
 * page, start address and length from the COM object CCS passes in, wrap them in MemoryUpdateArgs
 * or RegisterUpdateArgs, and release the temporary DspValues they create. Exceptions there go to
 * LastError and the event log, not back to CCS. Other callbacks raise a plain EventArgs event,
 * some after an info trace, or have empty bodies. The constructor registers, Dispose unregisters,
 * and tracing callbacks read dspUser, so they expect an undisposed handler.
 */
namespace CcsMemoryServer {

using System;
using CodeComposer;
using System.Runtime.InteropServices;
using System.Diagnostics;

    [
        IDispatchImpl(IDispatchImplType.CompatibleImpl),
        ClassInterface(ClassInterfaceType.None)
    ]
    public class CcsDspUserEvents1Handler : IDspUserEvents, IDisposable
    {
        // DspUserEvents1
        // Occurs when the Real-time Data Exchange is updated on ReadBlock 
        // or ReadBlock2 requests with PageId of Memory Page.
        public event OnMemoryUpdateHandler OnMemoryUpdateEvent;

        // Occurs when the Real-time Data Exchange is updated 
        // on ReadRegisters and ReadModify operations. 
        // This event occurs at a specified refresh rate, which is set by the Tools > Real-Time Data Exchanger Options menu command. 
        public event OnRegisterUpdateHandler OnRegisterUpdateEvent;

        // Occurs when evaluation of quick watch window or watch window 
        // expression has completed.
        public event OnCExprEvalCompleteHandler OnCExprEvalCompleteEvent;

        // Occurs when CCS halts execution on the target processor.
        public event OnHaltHandler OnHaltEvent;

        // For each probe point, CCS calls this method to get the name of the 
        // function to call. If the user does not implement a callback for 
        // this, CCS will generate a name. Users should implement a callback 
        // for this method if they have many probe points that use 
        // non-standard functions. 
        public event OnGetUserNameForProbePointsEventHandler OnGetUserNameForProbePointsEvent;

        // Occurs after symbolmgr-SymbolsUpdated. 
        public event OnNewSymbolHandler OnNewSymbolEvent;

        // Occurs when a ReadBlock, ReadBlock2, ReadRegisters, or Modify 
        // request has completed. 
        public event OnRequestCompleteHandler OnRequestCompleteEvent;

        // Occurs immediately after the execution of the target is resumed 
        // following either a restart or a break in execution.
        public event OnRunningHandler OnRunningEvent;

        // Occurs when a remote process (such as another CCS client) completes a file load.
        public event OnFileLoadedHandler OnFileLoadedEvent;

        // Occurs after the Restart operation has completed.
        public event OnTargetRestartedHandler OnTargetRestartedEvent;

        // Occurs after the target is reset.
        public event OnTargetResetHandler OnTargetResetEvent;

        // Delegates
        public delegate void OnMemoryUpdateHandler(object sender, MemoryUpdateArgs e);
		    /// <summary>
		    /// Carries one memory block notification: page, start address, length in MAUs, whether
		    /// this handler raised it from a CCS callback (IsSelf), whether the request was
		    /// aborted, and the DspMemory object itself. The DspMemory object is the only settable
		    /// member.
		    /// </summary>
		    public class MemoryUpdateArgs : System.EventArgs
		    {
			    public long Address { get {return address;} }
			    public int NumMAUs { get {return numMAUs;} }
			    public short Page { get {return page;} }
			    public bool IsSelf { get {return self;} }
			    public bool Aborted { get {return aborted;} }

                public CodeComposer.DspMemory DspMemoryObj {
                    get { return dspMemoryObj; }
                    set { dspMemoryObj = value; }
                }

			    private long address = 0;
			    private int numMAUs  = 0;
			    private short page   = 0;
			    private bool self = false;
			    private bool aborted = false;
                private CodeComposer.DspMemory dspMemoryObj;

			    public MemoryUpdateArgs(
						    short Page,
						    long Address,
						    int LengthInMAUs,
						    bool IsSelf,
						    bool Aborted,
                            DspMemory memObj
				    )
			    {
				    page = Page;
				    address = Address;
				    numMAUs = LengthInMAUs;
				    self = IsSelf;
				    aborted = Aborted;
                    dspMemoryObj = memObj;
			    }

                /// <summary>
                /// Builds a one-line trace summary that leaves out the page. For address 0x1000,
                /// 0x20 MAUs, not aborted and self, it yields "Adrs=0x00001000, numMAUs=0x20,
                /// aborted=False, isSelf=True". It adds a note when the memory object is null or is
                /// a DspRegister, and nothing for any other DspMemory.
                /// </summary>
                public override string ToString()
                {
                    string s =
                        "Adrs=0x" + address.ToString("X8") +
                        ", numMAUs=0x" + numMAUs.ToString("X") +
                        ", aborted=" + aborted.ToString() +
                        ", isSelf=" + IsSelf.ToString();
                    if (dspMemoryObj == null) {
                        s += ", dspMemoryObj == null";
                    } else if (dspMemoryObj is DspRegister) {
                        s += ", dspMemoryObj is a DspRegister";
                    }
                    return s;
                }
		    }

        public delegate void OnRegisterUpdateHandler(object sender, RegisterUpdateArgs e);
		    /// <summary>
		    /// Carries one register notification. The constructor takes (Id, name, Value, Page,
		    /// Address, Length, IsSelf, register object, Aborted), while MemoryUpdateArgs takes
		    /// Page first and the COM object last, so callers must match positions with care.
		    /// </summary>
		    public class RegisterUpdateArgs : System.EventArgs
		    {
			    public int ID { get {return id;} }
			    public string Name { get {return name;} }
			    public int Value { get {return valueArg;} }
			    public long AddressOfRegister { get {return addressOfRegister;} }
			    public int NumMAUs { get {return numMAUs;} }
			    public short PageRegisterIsLocatedIn { get {return pageRegisterIsLocatedIn;} }
			    public bool IsSelf { get {return isSelf;} }
			    public bool Aborted { get {return aborted;} }

                public CodeComposer.DspRegister DspRegisterObj {
                    get { return dspRegisterObj; }
                }

			    private int id = 0;
			    private string name = null;
			    private int valueArg = 0;
			    private long addressOfRegister = 0;
			    private int numMAUs  = 0;
			    private short pageRegisterIsLocatedIn = 0;
			    private bool isSelf = false;
			    private bool aborted = false;
                private CodeComposer.DspRegister dspRegisterObj;

			    public RegisterUpdateArgs(
						    int Id,
						    string name,
						    int Value,
						    short Page,
						    long Address,
						    int LengthInMAUs,
						    bool IsSelf,
						    CodeComposer.DspRegister ccsDspRegister,
						    bool Aborted
				    )
			    {
				    id = Id;
				    this.name = name;
				    valueArg = Value;
				    pageRegisterIsLocatedIn = Page;
				    addressOfRegister = Address;
				    numMAUs = LengthInMAUs;
				    isSelf = IsSelf;
				    dspRegisterObj = ccsDspRegister;
				    aborted = Aborted;
			    }
		    }

    public delegate void OnCExprEvalCompleteHandler(object sender, CExpressionEvalResultArgs e);
        /// <summary>
        /// Carries the result of one C expression evaluation. The field defaults are replaced by
        /// whatever the constructor receives, null included.
        /// </summary>
        public class CExpressionEvalResultArgs : System.EventArgs
        {
            public CodeComposer.DspValue DspValueObj { get { return dspValueObj; } }
            public short ErrorCode { get { return errorCode; } }
            public string OriginalCExpression { get { return originalCExpression; } }

            private CodeComposer.DspValue dspValueObj = null;
            private short errorCode = 0;
            private string originalCExpression = "";

            public CExpressionEvalResultArgs(string origString, short errCode, CodeComposer.DspValue dspValue)
            {
	            originalCExpression = origString;
	            errorCode = errCode;
	            dspValueObj = dspValue;
            }
        }

    public delegate void OnHaltHandler(object sender, System.EventArgs e);

    /// <summary>
    /// This delegate returns its result through an out parameter. When several handlers are
    /// attached, each invocation overwrites it, and the caller sees the value written by the last
    /// handler.
    /// </summary>
    public delegate void OnGetUserNameForProbePointsEventHandler(object sender, out string name);

    public delegate void OnNewSymbolHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Request completion reuses MemoryUpdateArgs, so subscribers to both memory events get the
    /// same argument shape.
    /// </summary>
    public delegate void OnRequestCompleteHandler(object sender, MemoryUpdateArgs e);

    public delegate void OnRunningHandler(object sender, System.EventArgs e);

    public delegate void OnFileLoadedHandler(object sender, System.EventArgs e);

    public delegate void OnTargetRestartedHandler(object sender, System.EventArgs e);

    public delegate void OnTargetResetHandler(object sender, System.EventArgs e);


        // The public property LastError contains the last error reported by this class's own methods.
        // Methods for debugging and clients are excluded.
        private string lastError = null;
        /// <summary>
        /// The catch blocks of the callbacks below write this property. Each assignment also goes
        /// to TraceLog at error level, with a null processor name once Dispose has cleared dspUser.
        /// </summary>
        public string LastError
        {
            get { return lastError; }
            set {
                lastError = value; 
                CcsMemoryServerMgr.TraceLog( lastError != null && lastError.Length > 0, TraceLevel.Error, false, lastError, (ToString()), null, dspUser != null ? dspUser.ProcessorName : null);
            }
        }

        //********************* Methods invoked by Code Composer when handling IDspUserEvents1 events ************************
        public void RequestMemoryRead(long StartAddr, int NumOfRows)
        {
            return;
        }

        public void RequestMemoryRead2(long StartAddr, int EndAddr)
        {
            return;
        }

        public void OnGetUserNameForProbePoints(out string name)
        {
            // name starts as the empty string so the out parameter is assigned even with no
            // subscribers, and CCS then receives an empty name.
            name = "";
            if (OnGetUserNameForProbePointsEvent != null)
                OnGetUserNameForProbePointsEvent(this, out name);
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnGetUserNameForProbePoints event: client returned name = " + name, (ToString()), null, dspUser.ProcessorName);
        }

        public void OnDestroy()
        {
        }

        // Occurs when CCS halts execution on the target processor.
        public void OnHalt(object currentPC)
        {
            if (OnHaltEvent != null)
                OnHaltEvent(this, new System.EventArgs());
        }

        // Occurs immediately after the execution of the target is resumed 
        // following either a restart or a break in execution.
        public void OnRunning()
        {
            if (OnRunningEvent != null)
                OnRunningEvent(this, new System.EventArgs());
        }

        // Occurs when a ReadBlock, ReadBlock2, ReadRegisters, 
        // or Modify request has completed.
        public void OnRequestComplete(object mem, bool requestAborted)
        {
            // The cast sits outside the try. A null mem passes it and fails on PageNumber inside
            // the try, where it is logged, but an object that is not a DspMemory throws
            // InvalidCastException back to the caller.
            CodeComposer.DspMemory memObj = (CodeComposer.DspMemory)mem;
            try
            {
                short page = memObj.PageNumber;
                // A BIG DspValue is tried first to receive the start address. A size of zero makes
                // the code release it and use a UINT value instead.
                DspValue CONST_CurrentPC = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_BIG, 0);
                if (CONST_CurrentPC.SizeOf() == 0)
                {
                    // CCS not loaded on this process's DSP yet.
                    if (Marshal.IsComObject(CONST_CurrentPC)) Marshal.ReleaseComObject(CONST_CurrentPC);
                    CONST_CurrentPC = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_UINT, 0);
                }
                // GetStartAddress fills the DspValue in place, and ToLong then reads it as a
                // number.
                memObj.GetStartAddress(CONST_CurrentPC);
                long address = CONST_CurrentPC.ToLong();
                // A negative result is masked to its low 32 bits, so an address read back as -2
                // becomes 0xFFFFFFFE (4294967294).
                if (address < 0) address &= 0xFFFFFFFF;
		        // IsSelf is true here and false in the test invokers below. The DspMemory object
		        // is attached so subscribers can reach the block itself.
		        MemoryUpdateArgs e = new MemoryUpdateArgs(
							        page,
							        address,
							        memObj.Length,
							        true,
							        requestAborted,
                                    memObj
					        );

                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, 
                        "OnRequestComplete(startAdrs=0x" + address.ToString("X8") +
                        ", length = 0x" + memObj.Length.ToString("X") + 
                            "), aborted = " + requestAborted.ToString(),
                        (ToString()), null, dspUser.ProcessorName);
                // Subscribers receive the raw mem object as sender, not this handler, unlike
                // OnMemoryUpdate.
                if (OnRequestCompleteEvent != null)
                    OnRequestCompleteEvent(mem, e);

                // Only the DspValue this method created is released. The DspMemory passed in is
                // not released here, since subscribers get it through the args.
                if (Marshal.IsComObject(CONST_CurrentPC)) Marshal.ReleaseComObject(CONST_CurrentPC);
            }
            catch (Exception ex)
            {
                // A failure in reading the block or in a subscriber lands here. The formatted
                // exception text becomes LastError, which also traces it, and the exception is
                // written to the event log, so CCS never sees it.
                LastError = CcsMemoryServerMgr.CcsEventLog.GetExceptionInfo(ex);
                CcsMemoryServerMgr.CcsEventLog.LogException(ex, "");
            }
        }
        // Method for testing only.
        public void InvokeOnRequestCompleteEvent(short pageNum, long startAdrs, int numMAUs)
        {
		    // Synthetic args carry no memory object and have IsSelf and Aborted false. Here this
		    // handler is the sender, and Test_InvokeOnRequestCompleteEvent below does the same.
		    MemoryUpdateArgs e = new MemoryUpdateArgs(
							    pageNum,
							    startAdrs,
							    numMAUs,
							    false,
							    false,
							    null
					    );
            if (OnRequestCompleteEvent != null)
                OnRequestCompleteEvent(this, e);
        }
        // Method for testing only.
        public void Test_InvokeOnRequestCompleteEvent(short pageNum, long startAdrs, int numMAUs)
        {
		    MemoryUpdateArgs e = new MemoryUpdateArgs(
							    pageNum,
							    startAdrs,
							    numMAUs,
							    false,
							    false,
							    null
					    );
            if (OnRequestCompleteEvent != null)
                OnRequestCompleteEvent(this, e);
        }

        // Occurs when the Real-time Data Exchange is updated on ReadBlock 
        // or ReadBlock2 requests with PageId of Memory Page.
        public void OnMemoryUpdate(object mem, bool requestAborted)
        {
            // Follows the same steps as OnRequestComplete, with two differences: the trace formats
            // the address with ToStringTIStyleHex on the DspValue, and subscribers get this
            // handler as sender.
            CodeComposer.DspMemory memObj = (CodeComposer.DspMemory)mem;
            try
            {
                short page = memObj.PageNumber;
                DspValue CONST_CurrentPC = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_BIG, 0);
                if (CONST_CurrentPC.SizeOf() == 0)
                {
                    // CCS not loaded on this process's DSP yet.
                    if (Marshal.IsComObject(CONST_CurrentPC)) Marshal.ReleaseComObject(CONST_CurrentPC);
                    CONST_CurrentPC = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_UINT, 0);
                }
                memObj.GetStartAddress(CONST_CurrentPC);
                long address = CONST_CurrentPC.ToLong();
                if (address < 0) address &= 0xFFFFFFFF;
		        MemoryUpdateArgs e = new MemoryUpdateArgs(
							        page,
							        address,
							        memObj.Length,
							        true,
							        requestAborted,
                                    memObj
					        );

                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                        "OnMemoryUpdate(startAdrs=0x" + CONST_CurrentPC.ToStringTIStyleHex() +
                        ", length = 0x" + memObj.Length.ToString("X") + 
                            "), aborted = " + requestAborted.ToString(),
                        (ToString()), null, dspUser.ProcessorName);
                if (OnMemoryUpdateEvent != null)
                    OnMemoryUpdateEvent(this, e);

                if (Marshal.IsComObject(CONST_CurrentPC)) Marshal.ReleaseComObject(CONST_CurrentPC);
            }
            catch (Exception ex)
            {
                LastError = CcsMemoryServerMgr.CcsEventLog.GetExceptionInfo(ex);
                CcsMemoryServerMgr.CcsEventLog.LogException(ex, "");
            }
        }
        // Method for testing only.
        public void Test_InvokeOnMemoryUpdateEvent(short pageNum, int startAdrs, int numMAUs)
        {
		    // startAdrs is an int widened to long, so a negative input stays negative here, unlike
		    // the masked addresses read from CCS.
		    MemoryUpdateArgs e = new MemoryUpdateArgs(
							    pageNum,
							    startAdrs,
							    numMAUs,
							    false,
							    false,
							    null
					    );
            if (OnMemoryUpdateEvent != null)
                OnMemoryUpdateEvent(this, e);
        }

        // Occurs when the Real-time Data Exchange is updated 
        // on ReadRegisters and ReadModify operations. 
        // This event occurs at a specified refresh rate, 
        // which is set by the Tools > Real-Time Data Exchanger Options menu command. 
        public void OnRegisterUpdate(object regs, bool requestAborted)
        {
            // As in the memory callbacks, a non-DspRegister object makes this cast throw before
            // the try is entered.
            CodeComposer.DspRegister regObj = (CodeComposer.DspRegister)regs;
            try
            {
                // Only the first register of the block is reported. Its ID selects the name from
                // the DspUser, and its value is read into a BIG DspValue at index 0.
                int ID = regObj.GetFirstRegister();
                string name = dspUser.get_DspRegisterName(ID);
                DspValue regValue = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_BIG, 0);
                regObj.GetDspValue(regValue, 0);

                // The start address uses the same BIG-then-UINT fallback and 32-bit masking as the
                // memory callbacks. regValue above has no such fallback.
                DspValue memStartAddr = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_BIG, 0);
                if (memStartAddr.SizeOf() == 0)
                {
                    // CCS not loaded on this process's DSP yet.
                    if (Marshal.IsComObject(memStartAddr)) Marshal.ReleaseComObject(memStartAddr);
                    memStartAddr = dspUser.CreateDspValue(enumDspValueType.DSPVALTYPE_UINT, 0);
                }
                regObj.GetStartAddress(memStartAddr);
                long address = memStartAddr.ToLong();
                if (address < 0) address &= 0xFFFFFFFF;
		        RegisterUpdateArgs e = new RegisterUpdateArgs( ID,
                                                                name,
							                                regValue.ToLong(),
							                                regObj.PageNumber,
							                                address,
							                                regObj.Length, // 1 register = 1 MAU = 32 addresses
							                                false, // requestAborted is passed in through the OnRequestComplete event arg.
							                                regObj,
							                                requestAborted
					                                    );
                // This trace passes a fixed source name and an empty processor name instead of
                // ToString() and dspUser.ProcessorName.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, 
                        "Register " + name + " (ID=0x" + ID.ToString("X") + ") = 0x" +
                        regValue.ToLong().ToString("X8"), "CcsDspUserEvents1Handler.OnRegisterUpdate", null, "");
                if (OnRegisterUpdateEvent != null)
                    OnRegisterUpdateEvent(this, e);

                // Both DspValues created here are released after subscribers return. The args keep
                // only the number read from regValue, while regObj itself is passed through.
                if (Marshal.IsComObject(regValue)) Marshal.ReleaseComObject(regValue);
                if (Marshal.IsComObject(memStartAddr)) Marshal.ReleaseComObject(memStartAddr);
            }
            catch (Exception ex)
            {
                LastError = CcsMemoryServerMgr.CcsEventLog.GetExceptionInfo(ex);
                CcsMemoryServerMgr.CcsEventLog.LogException(ex, "");
            }
        }

        // Occurs after symbolmgr-SymbolsUpdated. 
        public void OnNewSymbols(bool symbolsListMinimized)
        {
            // This trace reads dspUser, like the other tracing callbacks. symbolsListMinimized is
            // not passed on.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnNewSymbols event", (ToString()), null, dspUser.ProcessorName);
            if (OnNewSymbolEvent != null)
                OnNewSymbolEvent(this, new System.EventArgs());
        }

        /// <summary>
        /// The breakpoint, probe point, profile point and local frame callbacks have empty bodies,
        /// so these CCS notifications arrive but raise no event.
        /// </summary>
        public void OnBreakPointSet(object bkptAddr)
        {
        }

        public void OnBreakPointClear(object bkptAddr)
        {
        }

        public void OnProbePointSet(object probeptAddr)
        {
        }

        public void OnProbePointClear(object probeptAddr)
        {
        }

        public void OnProfilePointSet(object profileAddr)
        {
        }

        public void OnProfilePointClear(object profileAddr)
        {
        }

        public void OnNewLocalFrame()
        {
        }

        public void OnCExprEvaluated(object result, short errorCode, string originalExpression)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                // The trace text is built whether or not anyone subscribes. A null result, or one
                // that is not a DspValue, is shown as "not a valid DspValue" instead of being
                // converted.
                string s = "OnCExprEvaluated(" + originalExpression + ")=";
                if (result != null && result is CodeComposer.DspValue)
                    s += ((CodeComposer.DspValue)result).ToStringCStyleHex();
                else
                    s += "not a valid DspValue";
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, 
                    s + "), errorCode = " + errorCode.ToString(), 
                    (ToString()), null, dspUser.ProcessorName);
            }
            try
            {
                if (OnCExprEvalCompleteEvent != null) {
                    // Args are built only when there is a subscriber. A non-null result that is
                    // not a DspValue makes the cast throw, and the catch records it in LastError.
                    // A null result passes through as a null DspValueObj.
                    CExpressionEvalResultArgs e = new CExpressionEvalResultArgs(originalExpression, errorCode, (DspValue)result);
                    OnCExprEvalCompleteEvent(this, e);
                }
            }
            catch (Exception ex)
            {
                LastError = CcsMemoryServerMgr.CcsEventLog.GetExceptionInfo(ex);
                CcsMemoryServerMgr.CcsEventLog.LogException(ex, "");
            }
        }
        // Method for testing only.
        public void Test_InvokeOnCExprEvaluated(object result, short errorCode, string originalExpression)
        {
		     // Unlike OnCExprEvaluated, this builds the args before the subscriber check and
		     // outside any try, so a bad result throws to the caller even with no subscribers.
		     CExpressionEvalResultArgs e = new CExpressionEvalResultArgs(originalExpression, errorCode, (DspValue)result);
            if (OnCExprEvalCompleteEvent != null)
                OnCExprEvalCompleteEvent(this, e);
        }
        // Occurs when a remote process (such as another CCS client) completes a file load.
        public void OnFileLoaded(CodeComposer.FileLoadError errorCode, bool symbolsOnly)
        {
            // errorCode and symbolsOnly are dropped. Subscribers get only an empty EventArgs, and
            // no trace is written.
            if (OnFileLoadedEvent != null)
                OnFileLoadedEvent(this, new System.EventArgs());
        }

        // Occurs after the target is reset.
        public void OnReset(int errorCode)
        {
            // The CCS errorCode is not passed on, and OnRestart below follows the same pattern.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnReset event", (ToString()), null, dspUser.ProcessorName);
            if (OnTargetResetEvent != null)
                OnTargetResetEvent(this, new System.EventArgs());
        }

        // Occurs after the Restart operation has completed.
        public void OnRestart(int errorCode)
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnRestart event", (ToString()), null, dspUser.ProcessorName);
            if (OnTargetRestartedEvent != null)
                OnTargetRestartedEvent(this, new System.EventArgs());
        }

        #region IDisposable Members

        private object owner = null;
        private DspUser dspUser = null;
        private UCOMIConnectionPoint icp = null;
        /// <summary>
        /// -1 means no Advise cookie is held, and Dispose calls Unadvise only when the cookie
        /// differs from it.
        /// </summary>
        private int dspUserEventCookie = -1;

        private bool disposed = false;

        /// <summary>
        /// With a null DspUser no Advise is made, leaving icp null and the cookie -1, so Dispose
        /// skips unregistering. A DspUser that is not a connection point container makes the cast
        /// throw here.
        /// </summary>
        public CcsDspUserEvents1Handler(CodeComposer.DspUser dspUserObj, object sender)
        {
            dspUser = dspUserObj;
            owner = sender;

            // Register the connection point (to handle events from CCS).
            if (dspUser != null)
            {
                UCOMIConnectionPointContainer cpc = (UCOMIConnectionPointContainer)dspUser;
                Guid dspUserEventsIID = typeof(IDspUserEvents).GUID;
                cpc.FindConnectionPoint(ref dspUserEventsIID, out icp);
                icp.Advise(this, out dspUserEventCookie);
            }
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Unadvise or release failures are swallowed. The fields below are still
                    // cleared because they sit outside the try.
                    try
                    {
                        // Unregister the connection point (to handle events from CCS).
                        if (icp != null)
                        {
                            if (dspUserEventCookie != -1)
                                icp.Unadvise(dspUserEventCookie);
                            if (Marshal.IsComObject(icp)) Marshal.ReleaseComObject(icp);
                            icp = null;
                        }
                    }
                    catch
                    {
                    }
                    dspUserEventCookie = -1;
                    dspUser = null;
                    owner = null;
                }
            }
            // disposed is set whatever the disposing flag was, so any second call does nothing.
            disposed = true;
        }
        #endregion
    } // end class CcsDspUserEvents1Handler
} // end namespace
