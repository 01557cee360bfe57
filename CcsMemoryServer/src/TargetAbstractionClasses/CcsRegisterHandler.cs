/*
 * Models one target register that is reached in one of two ways. A memory-mapped register is
 * reached through a DspMemory object built once from its address and page. A symbolic register is
 * reached through a fresh DspRegister object per request, built from the register id that its name
 * resolves to. Each constructor runs InitDspUser first, because the shared dspAdrs and dspValue
 * scratch objects are used when the address or id is set up. RequestRegisterRead and
 * RequestRegisterWrite tell request listeners, then issue a queued or blocking call on dspUser.
 * Queued results come back through OnCcsMemoryRequestCompleteHandler, which fills DataValues and
 * ContextSaveValues and raises the completion and change events.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.XPath;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using CodeComposer;
using System.Diagnostics;

using CcsMemoryServer.XmlHandlers;

namespace CcsMemoryServer.TargetAbstractionClasses
{
	/// <summary>
	/// Summary description for CcsRegisterHandler.
	/// </summary>
	public class CcsRegisterHandler: IDisposable, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient
	{

		#region Public Constructors

        // This constructor is used when the CcsRegisterHandler is instantiated by user code.
        public CcsRegisterHandler(string registerName, int registerLengthInMAUs, ushort numRegistersInSet, ulong registerAdrs, short memoryPageNumber, ArrayList listOfDecodersForThisRegister, CcsTargetHandler targetHdlr)
            : this(registerName, (int)numRegistersInSet, targetHdlr)
        {
            // Here numMAUSperRegister is the whole length, not divided by the set count as in the
            // XML constructor, so a multi-register set built here has a write stride equal to the
            // full length.
            lengthInMAUs = (ulong)registerLengthInMAUs;
            numMAUSperRegister = (int)lengthInMAUs;

            this.memoryPageNumber = memoryPageNumber;
            
            adrs = registerAdrs;
            isMemoryMapped = true;

            // dspAdrs was created by InitDspUser in the chained constructor; the memory object is
            // only built when a target handler exists.
            if (this.targetHdlr != null)
            {
                // isMemoryMapped was set just above, so this branch is always taken in this
                // constructor.
                if (isMemoryMapped)
                {
                    ((IDspValue)dspAdrs).AssignLong((int)adrs);
                    // The memory object spans LengthInMAUs MAUs from the address on the given
                    // page; its presence is what makes IsTargetAccessRequestEnabled true for a
                    // mapped register. The address is narrowed to int for AssignLong.
                    dspMemoryObj = ((IDspUser)dspUser).CreateDspMemory(dspAdrs, (int)LengthInMAUs, this.memoryPageNumber); ;
                }
            }
            else
            {
                dspMemoryObj = null;
            }

            // An id of -1 marks the register as not symbolic, so Adrs reports the stored address.
            registerId = -1;

            // Each decoder is constructed from the given decoder with this handler as its owner,
            // so handlers do not share decoder instances.
            listOfDecoders = new ArrayList();
            foreach (CcsRegisterDecoder dec in listOfDecodersForThisRegister)
            {
                listOfDecoders.Add(new CcsRegisterDecoder(this, dec));
            }
        }

        // This constructor is used when the CcsRegisterHandler is instantiated by user code.
        public CcsRegisterHandler(string registerName, string sdkSymbolicName, int registerLengthInMAUs, ulong registerAdrs, ArrayList listOfDecodersForThisRegister, CcsTargetHandler targetHdlr)
            : this(registerName, 1, targetHdlr)
        {
            // A symbolic register always has a set size of 1 and no memory object; reads and
            // writes go through DspRegister objects built from registerId.
            symbolName = sdkSymbolicName;
            lengthInMAUs = (ulong)registerLengthInMAUs;
            numMAUSperRegister = (int)lengthInMAUs;
            isMemoryMapped = false;
            dspMemoryObj = null;

            // Only a non-empty name is resolved to an id; otherwise registerId keeps its -1
            // initial value.
            if (symbolName.Length > 0)
            {
                InitDspRegisterStuff();
            }

            listOfDecoders = new ArrayList();
            foreach (CcsRegisterDecoder dec in listOfDecodersForThisRegister)
            {
                listOfDecoders.Add(new CcsRegisterDecoder(this, dec));
            }
        }

		#endregion

		#region Protected or private members

        /// <summary>
        /// Display name, used in trace messages.
        /// </summary>
        private string name = "";

        // We allow registers to be specified (and read/written) using symbolic labels defined in the 
        // SDK header file for the device of interest or via explicitly specified addresses.  If the
        // register is to be specified by label, the requests for read and write operations will be
        // routed through the CCS DspRegister object.
        private ulong adrs;

        /// <summary>
        /// Label resolved to registerId by InitDspRegisterStuff; it is only used when the register
        /// is not memory-mapped.
        /// </summary>
        private string symbolName = "";

        /// <summary>
        /// Total length of all registers in the set, in MAUs; it sizes both the DspMemory and the
        /// DspRegister objects.
        /// </summary>
        private ulong lengthInMAUs = 1;

        /// <summary>
        /// MAU stride between set elements when packing a symbolic write: element i goes to offset
        /// i * numMAUSperRegister.
        /// </summary>
        private int numMAUSperRegister = 4; 

        /// <summary>
        /// Last access result; assign it through MemAccessErrorCode so that failures get logged.
        /// </summary>
        private EnumGtiMemResult memAccessErrorCode;

        /// <summary>
        /// Chooses the access path in every request and completion method: DspMemory when true,
        /// DspRegister when false.
        /// </summary>
        private bool isMemoryMapped = true;

        /// <summary>
        /// When true, writes use the blocking calls and no completion callback is expected from
        /// this handler's request.
        /// </summary>
        private bool useBlockingWrites = false;

        private bool useBlockingReads = false;

        /// <summary>
        /// Element count of DataValues and ContextSaveValues, fixed when the collections are
        /// created.
        /// </summary>
        private long numRegistersInSet = 1;

        private short memoryPageNumber = 0;

        private CcsTargetHandler targetHdlr = null;

        private bool isRegValueReadOnHalt = false;

        private bool isContextRestoreReqd = false;

        /// <summary>
        /// Set to true after every read completion, because ContextSaveValues then holds a fresh
        /// copy of the read values.
        /// </summary>
        private bool isContextValid = false;

        private ArrayList listOfDecoders;

        private object tagObject = null;

        /// <summary>
        /// Stays -1 unless resolved from symbolName or assigned; when it is 0 or above and access
        /// is enabled, Adrs reports it in place of the address.
        /// </summary>
        private long registerId = -1;
       
        /// <summary>
        /// COM objects from InitDspUser; dspAdrs and dspValue are reused scratch values shared by
        /// every read, write and Update call.
        /// </summary>
        private DspUser dspUser = null;
        private DspValue dspAdrs = null;
        private DspValue dspValue = null;
        private DspMemory dspMemoryObj = null;

        /// <summary>
        /// inUseQueue_DspReg holds every DspRegister handed out by getDspRegisterObj until a
        /// completion handler or Dispose releases it; freeQueue_DspReg is only drained in Dispose.
        /// </summary>
        private ArrayList freeQueue_DspReg = null;
        private ArrayList inUseQueue_DspReg = null;

        private DataValueCollection dataValues;
        private DataValueCollection contextSaveValues;
 
        /// <summary>
        /// Backing delegates for the events below; they are invoked directly at the raise sites,
        /// without taking the lock.
        /// </summary>
        private RegisterReadRequestEventHandler registerReadRequest = null;
        private RegisterWriteRequestEventHandler registerWriteRequest = null;
        private EventHandler registerReadRequestCompleteEvent = null;
        private EventHandler registerValueChangedEvent = null;

        #endregion

        #region Constructor used for bulk construction through XML processing

        /// <summary>
        /// Reads each setting relative to strXPathQueryRoot and falls back to the given default
        /// when the element is absent.
        /// </summary>
        public CcsRegisterHandler(string strXPathQueryRoot, XPathNavigator xPathNav, ArrayList listOfDecodersForDevice, CcsTargetHandler targetHdlr)
        {
            this.targetHdlr = targetHdlr;

            // This must run before the address setup below, which uses dspAdrs.
            InitDspUser();
           
            freeQueue_DspReg = new System.Collections.ArrayList();
            inUseQueue_DspReg = new System.Collections.ArrayList();

            CcsXmlHelper xmlHelper = new CcsXmlHelper(strXPathQueryRoot, xPathNav);

            name = xmlHelper.GetString("Name", "none");
            // The name is assigned through the property, which stores it unchanged.
            SymbolName = xmlHelper.GetString("SymbolName", "");

            lengthInMAUs = xmlHelper.GetULong("LengthInMAUs", 1);

            adrs = xmlHelper.GetULong("Address", 0);

            memoryPageNumber = (short)xmlHelper.GetUShort("MemoryPageNumber", 0);

            isMemoryMapped = xmlHelper.GetBool("IsMemoryMapped", true);

            dspMemoryObj = null;
            registerId = -1;

            // The guard tests targetHdlr.DspUser, while the calls below use the dspUser field
            // obtained in InitDspUser.
            if (this.targetHdlr.DspUser != null)
            {
                if (isMemoryMapped)
                {
                    ((IDspValue)dspAdrs).AssignLong((int)adrs);

                    dspMemoryObj = ((IDspUser)dspUser).CreateDspMemory(dspAdrs, (int)LengthInMAUs, memoryPageNumber); ;
                }
                else if (symbolName.Length > 0)
                {
                    InitDspRegisterStuff();
                }
            }

            isRegValueReadOnHalt = xmlHelper.GetBool("IsRegValueReadOnHalt", false);
            isContextRestoreReqd = xmlHelper.GetBool("IsRegValueContextRestoreReqd", false);

            numRegistersInSet = xmlHelper.GetUShort("NumRegistersInSet", 1);

            // Both collections are sized to the set count read just above, so the value arrays
            // always have matching lengths.
            dataValues = new DataValueCollection(this, (int)numRegistersInSet);
            contextSaveValues = new DataValueCollection(this, (int)numRegistersInSet);

            // Integer division: 8 MAUs over 2 registers gives a stride of 4; 5 over 2 gives 2.
            // NumRegistersInSet must be nonzero here.
            numMAUSperRegister = (int)(lengthInMAUs/(ulong)numRegistersInSet);

            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "RegisterHandler " + name + " created. ", "CcsRegisterList xml constructor", null, "");

            listOfDecoders = new ArrayList();
            // Without a device decoder list, the register keeps an empty decoder list and
            // GetDecoder returns null.
            if (listOfDecodersForDevice != null)
            {
                xmlHelper.ReadListOfDecodersForThisRegister("", this, listOfDecodersForDevice);
            }
        }

        #endregion

        #region Private constructors (called by public constructors to avoid duplicate code)

        /// <summary>
        /// Shared setup for both public constructors: name, target, DSP scratch objects, value
        /// collections and queues. The callers then choose the access mode.
        /// </summary>
        private CcsRegisterHandler(string registerName, int numRegistersInSet, CcsTargetHandler targetHdlr)
        {
            this.name = registerName;
            this.targetHdlr = targetHdlr;

            InitDspUser();
      
            this.numRegistersInSet = numRegistersInSet;

            dataValues = new DataValueCollection(this, numRegistersInSet);
            contextSaveValues = new DataValueCollection(this, numRegistersInSet);

            freeQueue_DspReg = new System.Collections.ArrayList();
            inUseQueue_DspReg = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Dispose(false) releases no COM objects, because releasing only happens on the disposing
        /// path; it just marks the instance disposed.
        /// </summary>
        ~CcsRegisterHandler()
        {
            Dispose(false);
        }

        #endregion

        #region Public properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string SymbolName
        {
            get { return symbolName; }
            set { symbolName = value; }
        }

        public ulong LengthInMAUs
        {
            get { return lengthInMAUs; }
            set { lengthInMAUs = value; }
        }

        public int NumMAUSperRegister
        {
            get { return numMAUSperRegister; }
            set { numMAUSperRegister = value; }
        }

        public bool IsMemoryMapped
        {
            get { return isMemoryMapped; }
        }

        public bool UseBlockingWrites
        {
            get { return useBlockingWrites; }
            set { useBlockingWrites = value; }
        }

        public bool UseBlockingReads
        {
            get { return useBlockingReads; }
            set { useBlockingReads = value; }
        }

        /// <summary>
        /// For example, a symbolic register with registerId 0x20 reports 0x20, while a
        /// memory-mapped register keeps registerId -1 and reports its stored address. Error logs
        /// print this value.
        /// </summary>
        public ulong Adrs
        {
            get
            {
                ulong result = adrs;

                if (IsTargetAccessRequestEnabled && registerId >= 0)
                {
                    result = (ulong)registerId;
                }

                return result;
            }
        }

        public long NumRegistersInSet
        {
            get { return numRegistersInSet; }
            set { this.numRegistersInSet = value; }
        }

        public short MemoryPageNumber
        {
            get { return memoryPageNumber; }
        }

        public CcsTargetHandler TargetHdlr
        {
            get { return targetHdlr; }
        }

        /// <summary>
        /// True for any symbolic register, and for a mapped register only once its DspMemory
        /// exists.
        /// </summary>
        public bool IsTargetAccessRequestEnabled
        {
            get
            {
                bool res = false;
                
                if (!isMemoryMapped || dspMemoryObj != null) 
                    res = true;

                return res;
            }
        }

        public EnumGtiMemResult MemAccessErrorCode
        {
            get { return memAccessErrorCode; }
            // Logs only non-OK results, and only when error tracing is switched on.
            set 
            { 
                memAccessErrorCode = value;

                if (memAccessErrorCode != EnumGtiMemResult.CCS_MEMACCESSSERVER_OK
                    && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, 
                        "Error reading register " + Name + " (Adrs = 0x" + Adrs.ToString("X") + ")",
                        "CcsRegisterHandler.set_MemAccessErrorCode", null, "");
                }
            }
        }

        public bool IsRegValueReadOnHalt
        {
            get { return isRegValueReadOnHalt; }
            set { isRegValueReadOnHalt = value; }
        }

        public bool IsContextRestoreReqd
        {
            get { return isContextRestoreReqd; }
            set { isContextRestoreReqd = value; }
        }

        public bool IsContextValid
        {
            get { return isContextValid; }
            set { isContextValid = value; }
        }

        public ArrayList ListOfDecoders
        {
            get { return listOfDecoders; }
        }

        public object TagObject
        {
            get { return tagObject; }
            set { tagObject = value; }
        }
       
        public long RegisterId
        {
            get { return registerId; }
            set { registerId = value; }
        }

        public DspMemory DspMemoryObj
        {
            get { return dspMemoryObj; }
        }

        public DataValueCollection DataValues
        {
            get { return dataValues; }
        }

        /// <summary>
        /// Shortcut to element 0 of the set.
        /// </summary>
        public long DataValue
        {
            get 
            { 
                return DataValues[0];
            }
            set 
            {
                // The setter always issues a write; broadcast is true only when the value differs.
                // For example, writing 5 over 5 still writes but raises no change event.
                bool hasValueChanged = false;  

                if (DataValues.Count > 0)
                {
                    if (DataValues[0] != value) 
                    {
                        hasValueChanged = true;
                    }
                    DataValues[0] = value;
                }

                RequestRegisterWrite(hasValueChanged);
            }
        }

        public DataValueCollection ContextSaveValues
        {
            get { return contextSaveValues; }
        }

        /// <summary>
        /// Only element 0; an assignment is dropped when the collection is empty.
        /// </summary>
        public long ContextSaveValue
        {
            get
            {
                return ContextSaveValues[0];
            }
            set
            {
                if (ContextSaveValues.Count > 0)
                {
                    ContextSaveValues[0] = value;
                }
            }
        }

        /// <summary>
        /// Pulls each element from the given DspRegister through the shared dspValue and raises one
        /// change event if any element differs. Unlike read completion, it leaves ContextSaveValues
        /// and IsContextValid untouched.
        /// </summary>
        public void Update(DspRegister dspReg)
        {
            bool hasValueChanged = false;
            long val = 0;

            for (int i = 0; i < DataValues.Count; i++)
            {
                dspReg.GetDspValue(dspValue, i);
                val = dspValue.ToLong();
                
                if (DataValues[i] != val) 
                {
                    DataValues[i] = val;

                    hasValueChanged = true;
                }
            }

            if (hasValueChanged && registerValueChangedEvent != null)
            {
                registerValueChangedEvent(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Public events 
        
        /// <summary>
        /// The synchronized accessors lock this instance, so subscription changes from different
        /// threads are serialized.
        /// </summary>
        public event RegisterReadRequestEventHandler OnReadRequestEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                registerReadRequest += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                registerReadRequest -= value;
            }
        }

        public event RegisterWriteRequestEventHandler OnWriteRequestEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                registerWriteRequest += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                registerWriteRequest -= value;
            }
        }

        public event EventHandler OnRegisterReadRequestCompleteEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                registerReadRequestCompleteEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                registerReadRequestCompleteEvent -= value;
            }
        }

        public event EventHandler OnRegisterValueChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                registerValueChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                registerValueChangedEvent -= value;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the address scratch value as UINT32 and falls back to the ADDRESS type when the
        /// first has size 0. Failures are logged, and the fields that were not created stay null.
        /// </summary>
        private void InitDspUser()
        {
            try
            {
                dspUser = targetHdlr.Info.GetDspUser();

                if (dspUser != null)
                {
                    dspAdrs = dspUser.CreateDspValue(enumDspValueType.DSP_TYPE_UINT32, 0);
                    if (dspAdrs.SizeOf() == 0)
                        dspAdrs = dspUser.CreateDspValue(enumDspValueType.DSP_TYPE_ADDRESS, 0);

                    dspValue = dspUser.CreateDspValue(enumDspValueType.DSP_TYPE_INT32, 0);
                }
            }
            catch (Exception ex)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true,
                    "Exception creating dsp Value objects",
                    "CcsRegisterHandler.InitDspUser", ex, targetHdlr.Info.StrTargetProcessorId);
            }
        }

        /// <summary>
        /// Resolves symbolName to the register id used by getDspRegisterObj and reported by Adrs.
        /// </summary>
        private void InitDspRegisterStuff()
        {
            if (targetHdlr.DspUser != null)
            {
                registerId = dspUser.get_DspRegisterId(symbolName);
            }
        }

        /// <summary>
        /// Each object is added to the in-use list so that Dispose can release any object whose
        /// request never completed.
        /// </summary>
        private DspRegister getDspRegisterObj()
        {
            // The dsp objects appear to be very fragile.  If we create them once and
            // hold on to them, they will eventually go bad.  The most robust solution is
            // to create a new dsp object for each request and then release it when the
            // request comes back.

            DspRegister result = null;

            result = dspUser.CreateDspRegister((int)registerId, (int)LengthInMAUs);
            inUseQueue_DspReg.Add(result);

            return result;
        }

        /// <summary>
        /// Drops the object from the in-use list and releases its COM reference; called from the
        /// completion handlers.
        /// </summary>
        private void releaseDspRegisterObj(DspRegister dspRegister)
        {
            if (dspRegister != null)
            {
                inUseQueue_DspReg.Remove(dspRegister);
            }

            if (Marshal.IsComObject(dspRegister)) Marshal.ReleaseComObject(dspRegister);
        }

        /// <summary>
        /// Returns the first decoder whose name matches exactly, using Equals, or null when none
        /// matches.
        /// </summary>
        public CcsRegisterDecoder GetDecoder(string decoderName)
        {
            CcsRegisterDecoder result = null;

            foreach (CcsRegisterDecoder dec in listOfDecoders)
            {
                if (dec.Name.Equals(decoderName))
                {
                    result = dec;
                    break;
                }
            }

            return result;
        }

        #endregion 

        #region Public request methods

        /// <summary>
        /// Returns true only on the memory-mapped path; the symbolic path and any logged exception
        /// return false. Order: pack the values, tell write listeners, then issue a queued or
        /// blocking write.
        /// </summary>
        public bool RequestRegisterWrite(bool broadcast)
        {
            bool res = false;

            try
            {
                if (!IsMemoryMapped)
                {
                    DspRegister dspReg = getDspRegisterObj();

                    for (int i = 0; i < DataValues.Count; i++)
                    {
                        // Element i is placed at MAU offset i * numMAUSperRegister; with a stride
                        // of 4 the offsets are 0, 4, 8, and each value is narrowed to int.
                        dspReg.set_Mem(i * numMAUSperRegister, (int)DataValues[i]);
                    }

                    if (registerWriteRequest != null)
                    {
                        // Listeners receive the DspRegister before the target call is made.
                        registerWriteRequest(this, dspReg, UseBlockingWrites);
                    }

                    if (!useBlockingWrites)
                    {
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                        {
                            CcsMemoryServerMgr.TraceLog(
                            false, TraceLevel.Info, true,
                            "About to call dspUser.RequestRegisterWrite for RegHdlr " + Name + "[" + symbolName + ", id=0x" + registerId.ToString("X") + "), write data = 0x" + DataValue.ToString("X8"),
                            "CcsRegisterHandler.RequestRegisterWrite", null, targetHdlr.Info.StrTargetProcessorId);
                        }

                        // The DspRegister stays in the in-use list until
                        // OnWriteRequestCompleteHandler or Dispose releases it.
                        dspUser.RequestRegisterWrite(dspReg, broadcast);
                    }
                    else
                    {
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                        {
                            CcsMemoryServerMgr.TraceLog(
                            false, TraceLevel.Info, true,
                            "About to call dspUser.BlockingRegisterWrite for RegHdlr " + Name + "[" + symbolName + ", id=0x" + registerId.ToString("X") + "), write data = 0x" + DataValue.ToString("X8"),
                            "CcsRegisterHandler.RequestRegisterWrite", null, targetHdlr.Info.StrTargetProcessorId);
                        }

                        // Blocking writes pass false for broadcast; the local change event below
                        // still follows the caller's broadcast flag.
                        dspUser.BlockingRegisterWrite(dspReg, false);
                        OnWriteRequestCompleteHandler(dspReg);
                    }
                }
                else if (dspMemoryObj != null)
                {
                    // Each element goes to index i of the persistent memory object through the
                    // shared dspValue, narrowed to int.
                    for (int i = 0; i < DataValues.Count; i++)
                    {
                        dspValue.AssignLong((int)DataValues[i]);
                        dspMemoryObj.SetDspValue(dspValue, i);
                    }

                    if (registerWriteRequest != null)
                    {
                        // On the memory path listeners receive null in place of a DSP object.
                        registerWriteRequest(this, null, UseBlockingWrites);
                    }

                    if (!useBlockingWrites)
                    {
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                        {
                            CcsMemoryServerMgr.TraceLog(
                            false, TraceLevel.Info, true,
                            "About to call dspUser.RequestMemoryWrite for RegHdlr " + Name + "[" + symbolName + ", id=0x" + registerId.ToString("X") + "), write data = 0x" + DataValue.ToString("X8"),
                            "CcsRegisterHandler.RequestRegisterWrite", null, targetHdlr.Info.StrTargetProcessorId);
                        }
                        
                        dspUser.RequestMemoryWrite(dspMemoryObj, broadcast);
                    }
                    else
                    {
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                        {
                            CcsMemoryServerMgr.TraceLog(
                            false, TraceLevel.Info, true,
                            "About to call dspUser.BlockingMemoryWrite for RegHdlr " + Name + "[" + symbolName + ", id=0x" + registerId.ToString("X") + "), write data = 0x" + DataValue.ToString("X8"),
                            "CcsRegisterHandler.RequestRegisterWrite", null, targetHdlr.Info.StrTargetProcessorId);
                        }
                        
                        dspUser.BlockingMemoryWrite(dspMemoryObj, false);
                    }

                    res = true;
                }

                // Raised as soon as the request is issued, not when the target confirms it.
                if (broadcast && registerValueChangedEvent != null)
                {
                    registerValueChangedEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                CcsMemoryServerMgr.TraceLog(
                    true, TraceLevel.Error, true, 
                    "Exception writing to RegHdlr " + Name + "[" + symbolName + ", id=0x" + registerId.ToString("X") + "), write data = 0x" + DataValue.ToString("X8"),
                    "CcsRegisterHandler.RequestRegisterWrite", ex, targetHdlr.Info.StrTargetProcessorId);
            }

            return res;
        }

        /// <summary>
        /// This method has no exception handling, so failures propagate to the caller. Values come
        /// into DataValues in OnReadRequestCompleteHandler (called here for a blocking symbolic read)
        /// or Update.
        /// </summary>
        public bool RequestRegisterRead()
        {
            bool res = false;

            if (!IsMemoryMapped)
            {
                if (dspUser != null)
                {
                    DspRegister dspReg = getDspRegisterObj();

                    if (registerReadRequest != null)
                    {
                        // Symbolic reads notify listeners on both the queued and the blocking
                        // path.
                        registerReadRequest(this, dspReg, UseBlockingReads);
                    }

                    if (!UseBlockingReads)
                    {
                        dspUser.RequestRegisterRead(dspReg, false);
                        res = true;
                    }
                    else
                    {
                        res = dspUser.BlockingRegisterRead(dspReg, false);
                        // No completion comes for a blocking read: complete it here.
                        OnReadRequestCompleteHandler(dspReg);
                        res = true;
                    }
                }
            }
            else if (dspMemoryObj != null)
            {
                if (registerReadRequest != null)
                {
                    registerReadRequest(this, dspMemoryObj, UseBlockingReads);
                }

                if (!UseBlockingReads)
                {
                    dspUser.RequestMemoryRead(dspMemoryObj, false);
                    res = true;
                }
                else
                {
                    res = dspUser.BlockingMemoryRead(dspMemoryObj, false);
                    res = true;
                }
            }

            return res;
        }

        #endregion

        #region Transaction completion handlers
        /// <summary>
        /// Copies the read values into both DataValues and ContextSaveValues and marks the context
        /// valid. It then raises the completion event, followed by the change event if any element
        /// differed.
        /// </summary>
        private void OnReadRequestCompleteHandler(object dspObject)
        {
            bool hasValueChanged = false;
            long val = 0;

            if (IsMemoryMapped)
            {
                for (int i = 0; i < DataValues.Count; i++)
                {
                    // If no memory object exists, val stays 0, so every element is set to 0.
                    if (dspMemoryObj != null)
                    {
                        dspMemoryObj.GetDspValue(dspValue, i);
                        val = dspValue.ToLong();
                    }

                    if (DataValues[i] != val)
                    {
                        hasValueChanged = true;
                    }
                    DataValues[i] = val;
                    ContextSaveValues[i] = val;
                }

                IsContextValid = true;
            }
            else 
            {
                if (dspUser != null)
                {
                    DspRegister dspReg = dspObject as DspRegister;

                    for (int i = 0; i < DataValues.Count; i++)
                    {
                        // Here element i is read with get_Mem(i), while writes pack element i at
                        // offset i * numMAUSperRegister.
                        val = dspReg.get_Mem(i);
                        if (DataValues[i] != val)
                        {
                            hasValueChanged = true;
                        }
                        DataValues[i] = val;
                        ContextSaveValues[i] = val;
                    }

                    IsContextValid = true;
                    // Releasing here ends the life of the DspRegister created for this read
                    // request.
                    releaseDspRegisterObj(dspReg);
                }
            }

            if (registerReadRequestCompleteEvent != null) 
            { 
                registerReadRequestCompleteEvent(this, EventArgs.Empty); 
            }

            if (hasValueChanged && registerValueChangedEvent != null)
            {
                registerValueChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only symbolic writes hold a per-request DspRegister; memory-mapped writes reuse
        /// dspMemoryObj, so they need no cleanup.
        /// </summary>
        private void OnWriteRequestCompleteHandler(object dspObject)
        {
            if (!IsMemoryMapped)
            {
                DspRegister dspReg = dspObject as DspRegister;
                releaseDspRegisterObj(dspReg);
            }
        }

        #endregion

        # region IDisposable

        //Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// COM references are released only on the disposing path, and the disposed flag stops a
        /// second release. dspUser is not released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (dspMemoryObj != null)
                    {
                        if (Marshal.IsComObject(dspMemoryObj)) Marshal.ReleaseComObject(dspMemoryObj);
                    }
                    if (dspAdrs != null)
                    {
                        if (Marshal.IsComObject(dspAdrs)) Marshal.ReleaseComObject(dspAdrs);
                    }
                    if (dspValue != null)
                    {
                        if (Marshal.IsComObject(dspValue)) Marshal.ReleaseComObject(dspValue);
                    }

                    DspRegister dspReg = null;

                    while (inUseQueue_DspReg.Count > 0)
                    {
                        dspReg = inUseQueue_DspReg[0] as DspRegister;
                        inUseQueue_DspReg.RemoveAt(0);

                        if (Marshal.IsComObject(dspReg)) Marshal.ReleaseComObject(dspReg);
                    }

                    while (freeQueue_DspReg.Count > 0)
                    {
                        dspReg = inUseQueue_DspReg[0] as DspRegister;
                        freeQueue_DspReg.RemoveAt(0);

                        if (Marshal.IsComObject(dspReg)) Marshal.ReleaseComObject(dspReg);
                    }
                }
            }

            this.disposed = true;
        }


        private bool disposed = false;

        #endregion 

        #region ICcsMemoryRequestClient Members

        /// <summary>
        /// No C-expression requests are issued by this handler, so this callback does nothing.
        /// </summary>
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
        }

        /// <summary>
        /// ClientTagObject carries the DSP object for the request; only Read and Write request
        /// types are handled, and any other type is ignored.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
            CcsMemoryRequestDescriptor desc = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;

            switch (desc.RequestType)
            {
                case EnumCcsMemoryRequestTypes.Read:
                    {
                        OnReadRequestCompleteHandler(desc.ClientTagObject);
                        break;
                    }
                case EnumCcsMemoryRequestTypes.Write:
                    {
                        OnWriteRequestCompleteHandler(desc.ClientTagObject);
                        break;
                    }
            }

        }

        #endregion

        #region Public delegates
        /// <summary>
        /// clientTagObject is a DspRegister for symbolic requests, the DspMemory for mapped reads,
        /// and null for mapped writes.
        /// </summary>
        public delegate void RegisterReadRequestEventHandler(object sender, object clientTagObject, bool isBlocking);
        public delegate void RegisterWriteRequestEventHandler(object sender, object clientTagObject, bool isBlocking);
        #endregion 
    }
}
