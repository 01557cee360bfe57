/*
 * Reads and writes single memory items on a debug target through a DspUser and the DspValue and
 * DspMemory objects it creates, and turns read results into display strings, integers, floats or
 * memory hierarchy hit codes. A caller first configures the handler with Config or
 * ConfigForCpuViewLongData, which set the data type, display style, Q factor, page and view. The
 * FormatDataType setter keeps one cached DspValue per data type and points dspValue at the
 * matching one, and every read and write then converts through that shared dspValue and the shared
 * address holder dspAdrs. Reads index into the DspMemory object held by an address region, check
 * that MAU's error code, and either convert the value or substitute a filler string. Numeric
 * writes go straight to DoMemoryWrite, while SetString queues a C expression evaluation whose
 * completion callback, OnCcsCExpressionEvaluationCompleteHandler, builds a new target request and
 * performs the write.
 */
using System;
using System.Text;

using System.Diagnostics;

using CcsMemoryServerCOMInterface;
using CcsMemoryServer.TargetAbstractionClasses;

using CodeComposer;


namespace CcsMemoryServer
{
    /// <summary>
    /// Class        : CcsMemoryRWHandler
    /// Purpose     : This class is used for all target memory access via the DspUser interface.
    ///             : It has methods to support both reading of GTIMemoryData values and writing values back
    ///             : to target address.
    ///             : 
    /// </summary>
    public class CcsMemoryRWHandler : CcsMemoryRWHandlerBaseClass, ICcsMemoryRequestClient
    {
        /// <summary>
        /// Pairs a DspValue COM object with the data type it was created for, so the handler can
        /// cache one value object per type, find it again by type, and release all of them
        /// together.
        /// </summary>
        public class CcsDspValueAndItsType
        {
            /// <summary>
            /// The wrapped value object; Release sets it to null, so later calls to Release,
            /// including the one from the finalizer, do nothing.
            /// </summary>
            public CodeComposer.DspValue DspValueObj;
            /// <summary>
            /// Type the value was created with; the FormatDataType setter compares this against the
            /// requested type to find a cached entry.
            /// </summary>
            public CodeComposer.enumDspValueType DspValueType;

            public CcsDspValueAndItsType(CodeComposer.DspValue dspValueObj, CodeComposer.enumDspValueType dspValueType)
            {
                DspValueObj = dspValueObj;
                DspValueType = dspValueType;
            }

            /// <summary>
            /// The finalizer calls Release, so an entry that was never released explicitly still
            /// gives up its COM reference when it is collected.
            /// </summary>
            ~CcsDspValueAndItsType()
            {
                this.Release();
            }

            /// <summary>
            /// Releases the COM reference only when the object really is a COM object, writes a
            /// verbose trace naming the type, then clears the field so a second call finds it null
            /// and returns.
            /// </summary>
            public void Release()
            {
                if (DspValueObj != null)
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(DspValueObj)) System.Runtime.InteropServices.Marshal.ReleaseComObject(DspValueObj);
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Released DspValue(type = " + DspValueType.ToString() + ") COM Object", ToString(), null, "");
                    }
                    DspValueObj = null;
                }
            }

        }

        // reference to owner who created this object
        protected CcsMemoryPageHandler owner = null;

        /// <summary>
        /// reference to target information
        /// </summary>
        protected CcsTargetDeviceInfo targetInfo = null;

        /// <summary>
        /// DspUser obtained from the target info; it creates every DspValue and DspMemory used here
        /// and carries out the actual memory writes.
        /// </summary>
        private CodeComposer.DspUser dspUser = null;

        /// <summary>
        /// Reusable address holder: each read or write loads the target address into it with
        /// AssignLong before the memory object is accessed, so its earlier contents never matter.
        /// </summary>
        private CodeComposer.DspValue dspAdrs = null;
        /// <summary>
        /// Value object for the current FormatDataType; InitDspUser and the FormatDataType setter
        /// point it at the DspValueObj of currentDspValueAndItsType, and both reads and writes
        /// convert through it, so successive calls on one handler share this state.
        /// </summary>
        private CodeComposer.DspValue dspValue = null;
        /// <summary>
        /// Cache entry whose DspValueObj is the one currently held in dspValue; the type setter
        /// uses it to skip the cache search when the type already matches.
        /// </summary>
        protected CcsDspValueAndItsType currentDspValueAndItsType = null;
        /// <summary>
        /// Cache of DspValue objects, one per data type seen so far; entries are added by
        /// InitDspUser and the FormatDataType setter and released together by Release.
        /// </summary>
        protected System.Collections.ArrayList listOfDspValuesWithDifferentDataTypes = null;

        /// <summary>
        /// Value used to convert to a displayable string
        /// </summary>
        public CcsDataValueFormatter dataValueFormatter = null;

        /// <summary>
        /// Request from the last Config call; ConfigForCpuViewLongData clears it. DoMemoryWrite
        /// passes it to the temporary request it queues, and the evaluation completion handler uses
        /// its request queue.
        /// </summary>
        private CcsMemoryRequestDescriptor originalRequest = null;

        /// <summary>
        /// Queue for target-access requests; DoMemoryWrite and the evaluation completion handler
        /// create new descriptors from its factory and add them to it.
        /// </summary>
        private CcsRequestDescriptorQueue targetAccessRequestQueue = null;
        /// <summary>
        /// Queue for C expression evaluations: SetString queues the expression to be written, and
        /// DoMemoryWrite queues a window refresh expression after a non-CPU-view write.
        /// </summary>
        private CcsRequestDescriptorQueue cExprEvalRequestQueue = null;

        /// <summary>
        /// Last exception text; it is assigned through the LastError property so that each change
        /// is also traced.
        /// </summary>
        private string lastError = "";

        /// <summary>
        /// Target memory page used for item size lookups, next-address calculation and DspMemory
        /// creation.
        /// </summary>
        private short memoryPageNumber = 0;
        /// <summary>
        /// Read enable flags derived from the request's level flags through the owner's memory
        /// hierarchy; zero when there is no owner or after ConfigForCpuViewLongData.
        /// </summary>
        private ushort memoryHierarchyReadEnableFlags = 0;

        /// <summary>
        /// Attribute flags from the request; only the LocationInMemoryHierarchy bit is tested here,
        /// to decide whether hit codes are read at all.
        /// </summary>
        private EnumAttributeTypeFlags requestedMemoryAttributeFlags = 0;

        /// <summary>
        /// Display style handed to the formatter; the constructor sets it to hex until Config
        /// supplies the request's style.
        /// </summary>
        CodeComposer.DSP_VALUE_FMT formatStyle;
        /// <summary>
        /// Data type for conversions; assign it through FormatDataType so that dspValue is switched
        /// to an object of the same type.
        /// </summary>
        protected CodeComposer.enumDspValueType formatDataType;

        /// <summary>
        /// Q factor for fixed-point data; writes scale values by 2 to the power Q, so with the
        /// default 15 the value 0.5 becomes 16384.
        /// </summary>
        private short floatingPointQ = 15;

        /// <summary>
        /// Selects the write path in DoMemoryWrite: the two CPU views write directly, every other
        /// view goes through the MMU handler and a blocking write.
        /// </summary>
        private EnumMemoryViews memoryView = EnumMemoryViews.MemoryViewCPU;

        /// <summary>
        /// MMU handler that non-CPU-view writes query for the enable context and temporarily
        /// reconfigure for physical addresses.
        /// </summary>
        private CcsMmuHandler mmuHdlr = null;

        /// <summary>
        /// Stores the collaborators through their properties, defaults the style to hex, creates
        /// the cache list and the formatter, and only then calls InitDspUser, which needs
        /// targetInfo and the list to exist before it can cache its first value object.
        /// </summary>
        public CcsMemoryRWHandler(CcsMemoryPageHandler owner, CcsTargetDeviceInfo deviceInfo, CcsRequestDescriptorQueue targetAccessRequestQueue, CcsRequestDescriptorQueue cExpressionEvalRequestQueue, CcsMmuHandler mmuHdlr)
        {
            this.owner = owner;
            this.targetInfo = deviceInfo;
            this.TargetAccessRequestQueue = targetAccessRequestQueue;
            this.CExprEvalRequestQueue = cExpressionEvalRequestQueue;
            this.mmuHdlr = mmuHdlr;
            this.FormatStyle = CodeComposer.DSP_VALUE_FMT.VALUE_FMT_HEX;

            listOfDspValuesWithDifferentDataTypes = new System.Collections.ArrayList();
            this.DataValueFormatter = new CcsDataValueFormatter(targetInfo);

            InitDspUser();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CcsMemoryRWHandler()
        {
            // The finalizer releases the address holder and the current value object when they are
            // COM objects; cached entries that Release did not free are left to their own
            // finalizers.
            if (dspAdrs != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(this.dspAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.dspAdrs);
            }

            if (dspValue != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(this.dspValue)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.dspValue);
            }
        }

        /// <summary>
        /// Leaves every field at its initializer value: no DspUser is obtained, no formatter is
        /// created and the cache list stays null, so this constructor does no target access.
        /// </summary>
        protected CcsMemoryRWHandler()
        {
        }

        /// <summary>
        /// Property   : CcsDataValueFormatter Accessor
        /// Purpose    : Property to access dataValueFormatter
        /// Signature   : public CcsDataValueFormatter DataValueFormatter{ get; set; }
        /// </summary>
        public CcsDataValueFormatter DataValueFormatter
        {
            get { return this.dataValueFormatter; }
            set { this.dataValueFormatter = value; }
        }

        /// <summary>
        /// Property   : CcsRequestDescriptorQueue Accessor
        /// Purpose    : Property to access targetAccessRequestQueue
        /// Signature   : public CcsRequestDescriptorQueue TargetAccessRequestQueue{ get; set; }
        /// </summary>
        public CcsRequestDescriptorQueue TargetAccessRequestQueue
        {
            get { return this.targetAccessRequestQueue; }
            set { this.targetAccessRequestQueue = value; }
        }

        /// <summary>
        /// Property   : CcsRequestDescriptorQueue Accessor
        /// Purpose    : Property to access cExprEvalRequestQueue
        /// Signature   : public CcsRequestDescriptorQueue CExprEvalRequestQueue{ get; set; }
        /// </summary>
        public CcsRequestDescriptorQueue CExprEvalRequestQueue
        {
            get { return this.cExprEvalRequestQueue; }
            set { this.cExprEvalRequestQueue = value; }
        }

        /// <summary>
        /// Property   : CcsMemoryRequestDescriptor Accessor
        /// Purpose    : Property to get originalRequest
        /// Signature   : public CcsMemoryRequestDescriptor OriginalRequest{ get; }
        /// </summary>
        public CcsMemoryRequestDescriptor OriginalRequest
        {
            get { return this.originalRequest; }
        }

        /// <summary>
        /// Setting this traces the message at Error level using the target processor id; the first
        /// trace argument is true only when the message is non-empty, so clearing it with an empty
        /// string traces with that argument false.
        /// </summary>
        public string LastError
        {
            get { return this.lastError; }
            set
            {
                this.lastError = value;

                CcsMemoryServerMgr.TraceLog(lastError.Length > 0, TraceLevel.Error, false, this.lastError, this.ToString(), null, this.targetInfo.StrTargetProcessorId);
            }
        }

        public override short MemoryPageNumber
        {
            get { return memoryPageNumber; }
            set { memoryPageNumber = value; }
        }

        public override ushort MemoryHierarchyReadEnableFlags
        {
            get { return memoryHierarchyReadEnableFlags; }
            set { memoryHierarchyReadEnableFlags = value; }
        }

        public EnumAttributeTypeFlags RequestedMemoryAttributeFlags
        {
            get { return requestedMemoryAttributeFlags; }
            set { requestedMemoryAttributeFlags = value; }
        }

        public override CodeComposer.DSP_VALUE_FMT FormatStyle
        {
            get { return formatStyle; }
            set { formatStyle = value; }
        }

        /// <summary>
        /// Changing the type switches dspValue to a value object of that type, reusing a cached one
        /// or creating a new one at value 0 and adding it to the cache. For example, UINT8 then
        /// FLOAT creates a FLOAT entry, and switching back to UINT8 reuses the first entry.
        /// Assigning the current type does nothing at all.
        /// </summary>
        public override CodeComposer.enumDspValueType FormatDataType
        {
            get { return formatDataType; }
            set 
            {
                if (formatDataType != value)
                {
                    formatDataType = value;
                    // A handler whose DspUser could not be obtained earlier retries here;
                    // InitDspUser also writes UINT8 into the type field and the cache when it
                    // succeeds.
                    if (dspUser == null)
                    {
                        InitDspUser();
                    }

                    // Skips the cache search when the current entry already holds the requested
                    // type.
                    if (currentDspValueAndItsType == null || currentDspValueAndItsType.DspValueType != formatDataType)
                    {
                        bool found = false;
                        // Linear search of the cache by type; the first match becomes both
                        // dspValue and the current entry.
                        foreach (CcsDspValueAndItsType dspValueAndItsType in listOfDspValuesWithDifferentDataTypes)
                        {
                            if (dspValueAndItsType.DspValueType == formatDataType)
                            {
                                this.dspValue = dspValueAndItsType.DspValueObj;
                                currentDspValueAndItsType = dspValueAndItsType;
                                found = true;
                                break;
                            }
                        }
                        // First use of this type: create a fresh value object from the DspUser and
                        // remember it so later switches back reuse it.
                        if (!found)
                        {
                            this.dspValue = this.dspUser.CreateDspValue(formatDataType, 0);
                            currentDspValueAndItsType = new CcsDspValueAndItsType(this.dspValue, formatDataType);
                            listOfDspValuesWithDifferentDataTypes.Add(currentDspValueAndItsType);
                        }
                    }
                }
            }
        }

        public override short FloatingPointQ
        {
            get { return floatingPointQ; }
            set { floatingPointQ = value; }
        }

        public override EnumMemoryViews MemoryView
        {
            get { return memoryView; }
            set { memoryView = value; }
        }

        public CcsMmuHandler MmuHdlr
        {
            get { return mmuHdlr; }
            set { mmuHdlr = value; }
        }

        /// <summary>
        /// Method     : InitDspUser
        /// Purpose    : initializes DSP_User object
        /// Signature   : void InitDspUser()
        /// Inputs     : none.
        /// Returns    : void
        /// Notes      : 
        /// </summary>
        private void InitDspUser()
        {
            // Initialize dspUser
            try
            {
                // Gets the DspUser from the target info; if it returns null, the value fields stay
                // null, nothing is cached and GetNumMAUsPerMemoryItem later reports a
                // configuration error.
                dspUser = this.targetInfo.GetDspUser();
                if (dspUser != null)
                {
                    // Creates the shared address holder with the hardware-address type.
                    this.dspAdrs = dspUser.CreateDspValue(enumDspValueType.HWADDR, 0);
                    // If the hardware-address value reports a size of zero MAUs, it is released
                    // and replaced by a FLOAT-typed value, which then serves as the address holder
                    // for every access.
                    if (dspAdrs.SizeOf() == 0)
                    {
                        if (System.Runtime.InteropServices.Marshal.IsComObject(this.dspAdrs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.dspAdrs);
                        dspAdrs = dspUser.CreateDspValue(enumDspValueType.FLOAT, 0);
                    }
                    // Seeds the value cache with a UINT8 object and sets the type field directly,
                    // bypassing the FormatDataType setter and its search.
                    this.dspValue = dspUser.CreateDspValue(enumDspValueType.UINT8, 0);
                    this.formatDataType = enumDspValueType.UINT8;
                    currentDspValueAndItsType = new CcsDspValueAndItsType(this.dspValue, formatDataType);
                    listOfDspValuesWithDifferentDataTypes.Add(currentDspValueAndItsType);
                }
            }
            catch (Exception e)
            {
                // Exceptions are recorded through LastError and the owner's logger only when an
                // owner exists; otherwise nothing is recorded and the fields keep whatever was
                // assigned before the failure.
                if (owner != null) 
                {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
            }
        }

        /// <summary>
        /// Method     : Config
        /// Purpose    : configures the CcsMemoryRWHandler object to prepare it to read memory
        /// Signature   : void Config(CcsMemoryRequestDescriptor request)
        /// Inputs     : CcsMemoryRequestDescriptor request
        /// Returns    : void
        /// Notes      : This must be done prior to calling Update.
        /// </summary>
        /// <param name="request">object containing information about type of memory requested and starting address</param>
        public override void Config(CcsMemoryRequestDescriptor request)
        {
            // Must run before reads or writes: it stores the request and copies its format
            // settings. FormatDataType goes through the setter, which may create or switch the
            // cached value object; page and view are written straight to their fields.
            originalRequest = request;

            FormatDataType = request.FormatDataType;
            FormatStyle = request.FormatStyle;
            FloatingPointQ = request.FloatingPointQ;

            memoryPageNumber = request.TargetMemoryPageNumber;
            memoryView = request.MemoryView;

            if (owner != null)
            {
                // Read enable flags come from the owner's memory hierarchy for the requested level
                // flags; with no owner they are 0.
                memoryHierarchyReadEnableFlags = owner.MemoryHierarchy.GetMemoryHierarchyReadEnableFlags(request.TargetMemoryLevelEnableFlags, true, false);
            }
            else
            {
                memoryHierarchyReadEnableFlags = 0;
            }
            // The attribute flags decide later whether GetGtiMemoryHierarchyHitCode reads hit
            // codes.
            requestedMemoryAttributeFlags = request.TargetMemoryAttributeFlags;
        }

        /// <summary>
        /// Prepares an unsigned decimal read of numMAUs MAUs on a page with no request attached:
        /// the type comes from the total byte count, Q is 0, and hierarchy and attribute flags are
        /// cleared so no hit codes are read.
        /// </summary>
        public void ConfigForCpuViewLongData(ushort numMAUs, short memPageNum)
        {
            // Clearing originalRequest means later non-CPU-view writes configure their temporary
            // requests with no original request.
            originalRequest = null;

            MemoryPageNumber = memPageNum;
            // Total bytes is MAUs times bytes per MAU on that page; for example 2 MAUs of 2 bytes
            // gives 4 and selects UNSIGNED, 1 byte selects ASCII, and 7 bytes or anything above 8
            // falls to the default, also UNSIGNED.
            switch (numMAUs * targetInfo.GetNumBytesPerMauInMemoryPage(memPageNum))
            {
                case 1: FormatDataType = enumDspValueType.ASCII; break;
                case 2: FormatDataType = enumDspValueType.UINT16; break;
                case 3: FormatDataType = enumDspValueType.INT24; break;
                case 4: FormatDataType = enumDspValueType.UNSIGNED; break;
                case 5: FormatDataType = enumDspValueType.UINT40; break;
                case 6: FormatDataType = enumDspValueType.UINT48; break;
                case 8: FormatDataType = enumDspValueType.UINT64; break;
                default: FormatDataType = enumDspValueType.UNSIGNED; break;
            }
            FloatingPointQ = 0;
            FormatStyle = DSP_VALUE_FMT.VALUE_FMT_DEC;

            MemoryHierarchyReadEnableFlags = 0;
            requestedMemoryAttributeFlags = 0;
        }

        /// <summary>
        /// Method     : GetString
        /// Purpose    : Reads the memory item at adrs as a display string and gets the next memory address
        /// Inputs     : address, memory region
        /// Returns    : string of data
        /// </summary>
        public override string GetString(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode)
        {
            // Returns an empty string if the read throws, after recording the exception through
            // the owner.
            string data = "";
            // The error code is passed by reference into the reader, so it keeps this value if an
            // exception occurs before the reader assigns it.
            memAccessErrorCode = EnumGtiMemResult.MemAccessNotAttempted;

            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            // The next address is computed before reading so the caller can advance even when the
            // read fails or throws; the target info works it out from the address, the item size
            // in MAUs and the page.
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            try
            {
                {
                    data = DoDspUserMemoryRead_String(adrs, memoryRegion, out memAccessErrorCode);
                }
            }
            catch (Exception e)
            {
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
            }
            return data;
        }

        /// <summary>
        /// Maps a special state to a filler string as wide as one item: '.' not requested, '-' no
        /// data, '?' read error, '*' secure memory, 'X' nonexistent memory. Any other value, such
        /// as None, returns a single space.
        /// </summary>
        public override string GetSpecialDataString(EnumSpecialDisplayStrings stringType)
        {
            string data = " ";

            switch (stringType)
            {
                case EnumSpecialDisplayStrings.DataNotRequested:
                    data = this.GetUnknownDataStringForMemoryItem(".");
                    break;
                case EnumSpecialDisplayStrings.NoDataAvailable:
                    data = this.GetUnknownDataStringForMemoryItem("-");
                    break;
                case EnumSpecialDisplayStrings.ErrorReadingMemory:
                    data = this.GetUnknownDataStringForMemoryItem("?");
                    break;
                case EnumSpecialDisplayStrings.NonEmulatableSecureMemory:
                    data = this.GetUnknownDataStringForMemoryItem("*");
                    break;
                case EnumSpecialDisplayStrings.MemoryDoesNotExist:
                    data = this.GetUnknownDataStringForMemoryItem("X");
                    break;
                default:
                    break;
            }

            return data;
        }

        /// <summary>
        /// Builds two filler characters per byte of each MAU, one per nibble, repeated for every
        /// MAU of the current item. Example: 1 byte per MAU, a 4-MAU item and '?' give '??' per MAU
        /// and '????????' in total.
        /// </summary>
        private string GetUnknownDataStringForMemoryItem(string nibbleString)
        {
            string unknownDataString = "";
            string nibbleStrings = "";

            int numBytesPerMAU = targetInfo.GetNumBytesPerMauInMemoryPage(this.MemoryPageNumber);
            // The post-decrement loop runs exactly numBytesPerMAU times; a value of 0 or less
            // leaves the per-MAU string empty and so the whole result empty.
            while (numBytesPerMAU-- > 0)
            {
                nibbleStrings += nibbleString + nibbleString;
            }

            // Runs once per MAU of the item; GetNumMAUsPerMemoryItem returns 1 when there is no
            // current value object, giving a single MAU's worth of filler.
            for (ulong numMAUsPerItem = this.GetNumMAUsPerMemoryItem(); numMAUsPerItem-- > 0; )
            {
                unknownDataString += nibbleStrings;
            }
            return unknownDataString;
        }

        /// <summary>
        /// Method     : GetData
        /// Purpose    : Reads the memory item at adrs as an integer and gets the next memory address
        /// Inputs     : address, memory region
        /// Returns    : data value
        /// </summary>
        public override long GetData(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode)
        {
            // Unlike GetString this has no exception handler, so a failure in the reader reaches
            // the caller; the next address is set before the read and is already assigned by then.
            memAccessErrorCode = EnumGtiMemResult.MemAccessNotAttempted;
            long data;

            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            // On a non-OK error code the reader returns 0, so callers must check
            // memAccessErrorCode rather than the value to tell a real zero from a failed read.
            data = DoDspUserMemoryRead_Long(adrs, memoryRegion, out memAccessErrorCode);
            
            return data;
        }

        /// <summary>
        /// Method     : GetFloat
        /// Purpose    : Reads the memory item at adrs as a floating point value and gets the next memory address
        /// Inputs     : address, memory region
        /// Returns    : data value
        /// </summary>
        public override double GetFloat(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode)
        {
            // Same flow as GetData, with no exception handler either; the reader returns -1 on a
            // failed read or a missing memory object.
            memAccessErrorCode = EnumGtiMemResult.MemAccessNotAttempted;
            double data;

            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            data = DoDspUserMemoryRead_Float(adrs, memoryRegion, out memAccessErrorCode);
            
            return data;
        }

        /// <summary>
        /// Method     : GetGtiMemoryHierarchyHitCode
        /// Purpose    : reads the memory hierarchy hit code for adrs, if it was requested
        /// Inputs     : address, memory region
        /// Returns    : hit code (0 if not requested)
        /// </summary>
        public override ushort GetGtiMemoryHierarchyHitCode(long adrs, ICcsMemoryRegion memoryRegion)
        {
            // Hit codes are read only when Config asked for LocationInMemoryHierarchy; otherwise 0
            // is returned and, for addresses inside the verbose trace window, the missing flag is
            // traced.
            ushort hitCode = 0;

            if ((this.requestedMemoryAttributeFlags & EnumAttributeTypeFlags.LocationInMemoryHierarchy) != 0)
            {
                hitCode = this.DoDspUserMemoryRead_MemHierarchyLevel(adrs, memoryRegion);
            }
            else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose && 
                adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs && adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "Attribute flags = " + requestedMemoryAttributeFlags.ToString() + "[No LocationInMemoryHierarchy]", "CcsMemoryRWHandler.GetLevelInMemoryHierarchy", null, targetInfo.StrTargetProcessorId);                
            }
            

            return hitCode;
        }

        /// <summary>
        /// Method     : SetString
        /// Purpose    : queues a C expression evaluation of writeData; the memory write is done when evaluation completes
        /// Inputs     : address, request, C expression
        /// Returns    : bool request queued
        /// </summary>
        public override bool SetString(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, string writeData, out string strErrorInfo)
        {
            // Returns true once the evaluation is queued, not when memory is written; the write
            // happens later in OnCcsCExpressionEvaluationCompleteHandler. It returns false only if
            // queuing throws.
            bool writeSuccessful = true;
            strErrorInfo = "";

            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            try
            {
                // make sure the length is set properly for this write operation
                if (request.LengthInMAUs == 0)
                {
                    // A zero length on the request is filled with the current item size in MAUs,
                    // for example 2 for a UINT16 item on a page with one byte per MAU.
                    request.LengthInMAUs = numMAUsPerItem;
                }

                // perform asynchronous cexpr eval, and wait for completion notify - no blocking on cexpr eval.

                CcsCExprEvalRequestDescriptor cexprEvalRequest = (CcsCExprEvalRequestDescriptor)this.cExprEvalRequestQueue.RequestDescriptorFactory.CreateInstance();
                this.CExprEvalRequestQueue.AddRequest(cexprEvalRequest);
                // This handler is both requester and completion client; the original request is
                // passed along, and the completion handler writes only if the evaluation's
                // ClientTagObject is a CcsMemoryRequestDescriptor.
                cexprEvalRequest.Config(this, adrs, writeData, request.MemoryView, FormatStyle, FormatDataType, MemoryPageNumber, MemoryHierarchyReadEnableFlags, this, request);
                cexprEvalRequest.RequestInfoFromTarget();
            }
            catch (Exception e) 
            {
                if (owner != null) 
                {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
                writeSuccessful = false;
            }
            return writeSuccessful;
        }

        /// <summary>
        /// Method     : SetData
        /// Purpose    : writes an integer value to target memory
        /// Inputs     : address, request, value
        /// Returns    : bool write succeeded
        /// </summary>
        public override bool SetData(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, long writeData, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode)
        {
            // Writes writeData as one item at adrs using the current type and the request's Q. It
            // returns false with a hex error message when the driver code is not OK, except that
            // DebugServerErrorAccessNotAttempted is turned back into success.
            bool writeSuccessful = true;
            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;

            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            strErrorInfo = "";
            try
            {
                // make sure the length is set properly for this write operation
                if (request.LengthInMAUs == 0)
                {
                    request.LengthInMAUs = numMAUsPerItem;
                }

                // Perform actual memory write
                this.DoDspUserRequestMemoryWrite(adrs, writeData, request, out memWriteErrorCode);
                
                if (memWriteErrorCode != EnumGtiMemResult.MemAccessOK)
                {
                    writeSuccessful = false;
                    // The message shows the error code and the value in hex and the address padded
                    // to at least 8 hex digits, for example adrs 0x100 as 00000100.
                    strErrorInfo = 
                        "Write Error 0x"+memWriteErrorCode.ToString("X")+
                        " attempting to write (long)0x" + writeData.ToString("X") + 
                        " to adrs 0x" + adrs.ToString("X8");
                    // also do a trace msg
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, strErrorInfo+"\nRequest: "+request.ToString(), "CcsMemoryRWHandler.SetData", null, this.targetInfo.StrTargetProcessorId);
                }

                // Checked after the failure branch, so the warning trace is still written for this
                // code even though the caller then sees success with an empty message.
                if (memWriteErrorCode == EnumGtiMemResult.DebugServerErrorAccessNotAttempted)
                {
                    // This is normal during MmuMap create since the mem map is turned off for all accesses until MapOn is called
                    // change the error code back to OK so it doesn't set the bad request error bit
                    memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
                    strErrorInfo = "";
                    writeSuccessful = true;
                    return writeSuccessful;
                }
            }
            catch (Exception e)
            {
                // An exception makes the write report false after it is logged through the owner.
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
                writeSuccessful = false;
            }
            return writeSuccessful;
        }

        /// <summary>
        /// Double counterpart of SetData: the value is type-cast to the current format type and Q
        /// and assigned as a double; the error text shows the value in decimal, and the same
        /// not-attempted code is treated as success.
        /// </summary>
        public override bool SetFloat(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, double writeData, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode)
        {
            bool writeSuccessful = true;
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            strErrorInfo = "";
            try
            {
                // make sure the length is set properly for this write operation
                if (request.LengthInMAUs == 0)
                {
                    request.LengthInMAUs = numMAUsPerItem;
                }

                // Perform actual memory write
                this.DoDspUserRequestMemoryWrite(adrs, writeData, request, out memWriteErrorCode);
                
                if (memWriteErrorCode != EnumGtiMemResult.MemAccessOK)
                {
                    writeSuccessful = false;
                    strErrorInfo = 
                    "Write Error 0x" + memWriteErrorCode.ToString("X") +
                        " attempting to write (double)" + writeData.ToString() + 
                        " to adrs 0x" + adrs.ToString("X8");
                    // also do a trace msg
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, strErrorInfo+"\nRequest: "+request.ToString(), "CcsMemoryRWHandler.SetData", null, this.targetInfo.StrTargetProcessorId);
                }

                if (memWriteErrorCode == EnumGtiMemResult.DebugServerErrorAccessNotAttempted)
                {
                    // This is normal during MmuMap create since the mem map is turned off for all accesses until MapOn is called
                    // change the error code back to OK so it doesn't set the bad request error bit
                    memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
                    strErrorInfo = "";
                    writeSuccessful = true;
                    return writeSuccessful;
                }
            }
            catch (Exception e)
            {
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
                writeSuccessful = false;
            }
            return writeSuccessful;
        }

        /// <summary>
        /// Writes the result of a finished C expression evaluation; the completion handler calls it
        /// for requests whose client request is not floating-point. The error text uses the
        /// evaluation's string form.
        /// </summary>
        public override bool SetData(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, CcsCExprEvalRequestDescriptor cExprEvalResult, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode)
        {
            bool writeSuccessful = true;
            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;

            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            strErrorInfo = "";
            try
            {
                // make sure the length is set properly for this write operation
                if (request.LengthInMAUs == 0)
                {
                    request.LengthInMAUs = numMAUsPerItem;
                }

                // Perform actual memory write
                this.DoDspUserRequestMemoryWrite(adrs, cExprEvalResult, request, out memWriteErrorCode);
                
                if (memWriteErrorCode != EnumGtiMemResult.MemAccessOK)
                {
                    writeSuccessful = false;
                    strErrorInfo = 
                    "Write Error 0x" + memWriteErrorCode.ToString("X") +
                        " attempting to write (long)0x" + cExprEvalResult.GetString() + 
                        " to adrs 0x" + adrs.ToString("X8");
                    // also do a trace msg
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, strErrorInfo+"\nRequest: "+request.ToString(), "CcsMemoryRWHandler.SetData", null, this.targetInfo.StrTargetProcessorId);
                }

                if (memWriteErrorCode == EnumGtiMemResult.DebugServerErrorAccessNotAttempted)
                {
                    // This is normal during MmuMap create since the mem map is turned off for all accesses until MapOn is called
                    // change the error code back to OK so it doesn't set the bad request error bit
                    memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
                    strErrorInfo = "";
                    writeSuccessful = true;
                    return writeSuccessful;
                }
            }
            catch (Exception e)
            {
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
                writeSuccessful = false;
            }
            return writeSuccessful;
        }

        /// <summary>
        /// Floating-point counterpart called by the completion handler; conversion of the evaluated
        /// value, including Q scaling, happens in DoDspUserRequestMemoryWrite.
        /// </summary>
        public override bool SetFloat(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, CcsCExprEvalRequestDescriptor cExprEvalResult, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode)
        {
            bool writeSuccessful = true;

            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
            ulong numMAUsPerItem = GetNumMAUsPerMemoryItem();
            nextAdrs = (long)(this.targetInfo.GetNextAdrs((ulong)adrs, numMAUsPerItem, this.memoryPageNumber));

            strErrorInfo = "";
            try
            {
                // make sure the length is set properly for this write operation
                if (request.LengthInMAUs == 0)
                {
                    request.LengthInMAUs = numMAUsPerItem;
                }

                // Perform actual memory write
                this.DoDspUserRequestMemoryWrite(adrs, cExprEvalResult, request, out memWriteErrorCode);
                
                if (memWriteErrorCode != EnumGtiMemResult.MemAccessOK)
                {
                    writeSuccessful = false;
                    strErrorInfo = 
                    "Write Error 0x" + memWriteErrorCode.ToString("X") +
                        " attempting to write (double)" + cExprEvalResult.GetString() + 
                        " to adrs 0x" + adrs.ToString("X8");
                    // also do a trace msg
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, strErrorInfo+"\nRequest: "+request.ToString(), "CcsMemoryRWHandler.SetData", null, this.targetInfo.StrTargetProcessorId);
                }

                if (memWriteErrorCode == EnumGtiMemResult.DebugServerErrorAccessNotAttempted)
                {
                    // This is normal during MmuMap create since the mem map is turned off for all accesses until MapOn is called
                    // change the error code back to OK so it doesn't set the bad request error bit
                    memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
                    strErrorInfo = "";
                    writeSuccessful = true;
                    return writeSuccessful;
                }
            }
            catch (Exception e)
            {
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
                writeSuccessful = false;
            }
            return writeSuccessful;
        }
                
        /// <summary>
        /// Item size in MAUs is the size of the current value object on the current page, for
        /// example 4 for a 32-bit type on a page with one byte per MAU; with no value object it is
        /// 1. An empty cache is traced as a configuration error before that fallback applies.
        /// </summary>
        public override ulong GetNumMAUsPerMemoryItem() 
        {
            if (listOfDspValuesWithDifferentDataTypes.Count <= 0)
            {
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "CcsMemoryServer: CcsMemoryRWHandler configuration error: Attempt to call GetNumMAUsPerMemoryItem without first configuring the CcsMemoryRWHandler.", "CcsMemoryRWHandler.GetNumMAUsPerMemoryItem", null, targetInfo.StrTargetProcessorId);
            }

            ulong numMAUsPerItem = 1;
            if (dspValue != null) 
            {
                numMAUsPerItem = (ulong)this.dspValue.SizeOf2(MemoryPageNumber);
            }

            return numMAUsPerItem;
        }
        /// <summary>
        /// Drops the formatter's references and releases each cached DspValue COM object, then
        /// empties the cache; dspAdrs is released only by the finalizer.
        /// </summary>
        public void Release()
        {
            this.DataValueFormatter.ReleaseReferencesOnly();

            foreach (CcsDspValueAndItsType dspValueAndItsType in listOfDspValuesWithDifferentDataTypes)
            {
                dspValueAndItsType.Release();
            }

            listOfDspValuesWithDifferentDataTypes.Clear();
        }

        #region DspUser_Support_Methods
        // METHODS: DspUser interface to Debug server

        protected virtual string DoDspUserMemoryRead_String(long adrs, ICcsMemoryRegion memoryRegion, out EnumGtiMemResult memAccessErrorCode)
        {
            string data = "";
            int memAccessErrorCodeInt = 0;
            EnumSpecialDisplayStrings specialDisplayString = EnumSpecialDisplayStrings.None;

            // Offset into the region's memory object; for example a region starting at 0x1000 and
            // adrs 0x1004 give index 4, which selects that MAU's error code.
            ulong modAdrs = (ulong)adrs - memoryRegion.StartAdrs;

            CodeComposer.DspMemory dspMemoryObj = ((CcsAdrsRegion)memoryRegion).DspMemoryObj;

            // The raw code is cast straight to the enum, so a number with no named value falls to
            // the default case and shows as no data.
            memAccessErrorCodeInt = dspMemoryObj.get_errorCode((int)modAdrs);
            memAccessErrorCode = (EnumGtiMemResult)memAccessErrorCodeInt;
            switch (memAccessErrorCode)
            {
                // A successful read converts through the shared dspValue: load the address, cast
                // to the display type and Q, fetch the value from the memory object, then hand it
                // to the formatter with the same Q.
                case EnumGtiMemResult.MemAccessOK:
                    dspAdrs.AssignLong((int)adrs); // this just sets the target offset and does not change its type.
                    dspValue.TypeCast(this.FormatDataType, (int)this.FloatingPointQ); // Do the type cast on the host.
                    dspMemoryObj.GetDspValueByAddr(this.dspValue, this.dspAdrs);   // Return the converted value
                    DataValueFormatter.FloatingPointQ = this.FloatingPointQ;
                    DataValueFormatter.StoreEvaluationResult(0, dspValue);
                    // A 40-bit unsigned value in decimal style is printed from the formatter's
                    // long value instead of through its GetString.
                    if (FormatDataType == enumDspValueType.UINT40 &&
                        FormatStyle == DSP_VALUE_FMT.VALUE_FMT_DEC)
                    {
                        data = (DataValueFormatter.GetLong()).ToString();
                    }
                    else
                    {
                        data = DataValueFormatter.GetString(FormatStyle,FormatDataType,FloatingPointQ);
                    }
                    DataValueFormatter.DspValue = null;  // make sure we don't hold a reference to this
                    break;

                case EnumGtiMemResult.MemAccessFailed:
                case EnumGtiMemResult.DebugServerErrorTargetAccessFailed:
                    // Can't access this memory
                    specialDisplayString = EnumSpecialDisplayStrings.ErrorReadingMemory;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                case EnumGtiMemResult.MemAccessSecurityViolation:
                    // Can't access this memory
                    specialDisplayString = EnumSpecialDisplayStrings.NonEmulatableSecureMemory;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                case EnumGtiMemResult.MemAccessNotAttempted:
                case EnumGtiMemResult.DebugServerErrorAccessNotAttempted:
                    // The subsystem which supports this addr is not loaded or connected
                    // or memHierarchyReadEnableFlags might not be set for this address (see GetMemoryHierarchyReadEnableFlags)
                    specialDisplayString = EnumSpecialDisplayStrings.NoDataAvailable;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                case EnumGtiMemResult.MemNotPresent:
                case EnumGtiMemResult.DebugServerErrorNotInMemoryMap:
                    // This address is not included in the memory map (not emulated)
                    specialDisplayString = EnumSpecialDisplayStrings.MemoryDoesNotExist;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                case EnumGtiMemResult.MemAccessInvalid:
                    // Invalid call e.g. null arg
                    specialDisplayString = EnumSpecialDisplayStrings.ErrorReadingMemory;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                // A region without a memory object shows as no data rather than as a read error.
                case EnumGtiMemResult.MemRegionDspMemoryObjectNull:
                    specialDisplayString = EnumSpecialDisplayStrings.NoDataAvailable;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                case EnumGtiMemResult.UndefinedMemAccessErrorCode:
                case EnumGtiMemResult.DebugServerErrorInvalidIndexIntoMemoryObject:
                    // Can't read this addr
                    specialDisplayString = EnumSpecialDisplayStrings.ErrorReadingMemory;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
                default:
                    // Can't read this addr
                    specialDisplayString = EnumSpecialDisplayStrings.NoDataAvailable;

                    data = this.GetSpecialDataString(specialDisplayString);
                    break;
            }

            // Verbose tracing only fires for addresses within the manager's verbose trace address
            // window.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose && 
                adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs && adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "adrs "+adrs.ToString("X")+": read data = "+data+", errorCode = "+memAccessErrorCode.ToString(), "CcsMemoryRWHandler.DoDspUserMemoryRead_String", null, this.targetInfo.StrTargetProcessorId);                
            }
            
            return data;
        }

        protected virtual double DoDspUserMemoryRead_Float(long adrs, ICcsMemoryRegion memoryRegion, out EnumGtiMemResult memAccessErrorCode)
        {
            // -1 is returned for a null memory object or for a non-OK error code.
            double data = -1;

            ulong modAdrs = (ulong)adrs - memoryRegion.StartAdrs;

            CodeComposer.DspMemory dspMemoryObj = ((CcsAdrsRegion)memoryRegion).DspMemoryObj;

            // A region without a memory object is reported through the error code instead of being
            // dereferenced.
            if (dspMemoryObj == null)
            {
                memAccessErrorCode = EnumGtiMemResult.MemRegionDspMemoryObjectNull;
                return data;
            }

            memAccessErrorCode = (EnumGtiMemResult)dspMemoryObj.get_errorCode((int)modAdrs);
            if (memAccessErrorCode == EnumGtiMemResult.MemAccessOK)
            {
                dspAdrs.AssignLong((int)adrs); // this just sets the target offset and does not change its type.
                dspMemoryObj.GetDspValueByAddr(this.dspValue, this.dspAdrs);   // Return the converted value

                {
                    // The address holder is advanced past the item, but every later access reloads
                    // it with AssignLong first.
                    dspAdrs.PlusLong(dspValue.SizeOf2(MemoryPageNumber)); // Move past the converted value
                    data = dspValue.ToDouble();  // Return the converted value
                }
            }
            
            return data;
        }

        /// <summary>
        /// Translates a raw driver code into the enum with one case per known code; any unlisted
        /// number becomes UndefinedMemAccessErrorCode, so later checks always see a named value.
        /// </summary>
        private EnumGtiMemResult GetEnumGtiMemResult(int driverErrorCode)
        {
            EnumGtiMemResult memAccessErrCode;
            switch (driverErrorCode)
            {
                case (int)EnumGtiMemResult.MemAccessOK:
                    memAccessErrCode = EnumGtiMemResult.MemAccessOK;
                    break;
                case (int)EnumGtiMemResult.MemAccessFailed:
                    memAccessErrCode = EnumGtiMemResult.MemAccessFailed;
                    break;
                case (int)EnumGtiMemResult.MemAccessNotAttempted:
                    memAccessErrCode = EnumGtiMemResult.MemAccessNotAttempted;
                    break;
                case (int)EnumGtiMemResult.MemAccessSecurityViolation:
                    memAccessErrCode = EnumGtiMemResult.MemAccessSecurityViolation;
                    break;
                case (int)EnumGtiMemResult.MemNotPresent:
                    memAccessErrCode = EnumGtiMemResult.MemNotPresent;
                    break;
                case (int)EnumGtiMemResult.MemRegionDspMemoryObjectNull:
                    memAccessErrCode = EnumGtiMemResult.MemRegionDspMemoryObjectNull;
                    break;
                case (int)EnumGtiMemResult.MemAccessInvalid:
                    memAccessErrCode = EnumGtiMemResult.MemAccessInvalid;
                    break;
                case (int)EnumGtiMemResult.DebugServerErrorAccessNotAttempted:
                    memAccessErrCode = EnumGtiMemResult.DebugServerErrorAccessNotAttempted;
                    break;
                case (int)EnumGtiMemResult.DebugServerErrorInvalidIndexIntoMemoryObject:
                    memAccessErrCode = EnumGtiMemResult.DebugServerErrorInvalidIndexIntoMemoryObject;
                    break;
                case (int)EnumGtiMemResult.DebugServerErrorNotInMemoryMap:
                    memAccessErrCode = EnumGtiMemResult.DebugServerErrorNotInMemoryMap;
                    break;
                case (int)EnumGtiMemResult.DebugServerErrorTargetAccessFailed:
                    memAccessErrCode = EnumGtiMemResult.DebugServerErrorTargetAccessFailed;
                    break;
                default:
                    memAccessErrCode = EnumGtiMemResult.UndefinedMemAccessErrorCode;
                    break;
            }
            return memAccessErrCode;
        }

        /// <summary>
        /// Returns 0 unless the error code for this MAU is OK; on success the value is read after
        /// casting dspValue to the format type and Q, then taken as a long.
        /// </summary>
        protected virtual long DoDspUserMemoryRead_Long(long adrs, ICcsMemoryRegion memoryRegion, out EnumGtiMemResult memAccessErrorCode)
        {
            long data = 0;
            int memAccessErrorCodeInt = 0;
            
            ulong modAdrs = (ulong)adrs - memoryRegion.StartAdrs;

            CodeComposer.DspMemory dspMemoryObj = ((CcsAdrsRegion)memoryRegion).DspMemoryObj;

            if (dspMemoryObj != null)
            {

                // The raw code is normalized through GetEnumGtiMemResult, unlike the string
                // reader, which casts it directly.
                memAccessErrorCodeInt = dspMemoryObj.get_errorCode((int)modAdrs);
                memAccessErrorCode = GetEnumGtiMemResult(memAccessErrorCodeInt);

                if (memAccessErrorCode == EnumGtiMemResult.MemAccessOK)
                {
                    dspAdrs.AssignLong((int)adrs); // this just sets the target offset and does not change its type.
                    dspValue.TypeCast(this.FormatDataType, (int)this.FloatingPointQ); // Do the type cast on the host.
                    dspMemoryObj.GetDspValueByAddr(this.dspValue, this.dspAdrs);   // Return the converted value
                    data = dspValue.ToLong();  // The host has done the proper conversion already
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
                        adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs && adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "adrs 0x" + adrs.ToString("X") + ": read data = 0x" + data.ToString("X"), "CcsMemoryRWHandler.DoDspUserMemoryRead_Long", null, this.targetInfo.StrTargetProcessorId);
                    }
                }
                else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "adrs 0x" + adrs.ToString("X") + ": Error code = " + memAccessErrorCodeInt.ToString("X")+"["+memAccessErrorCode.ToString()+"], read data = 0x" + data.ToString("X"), "CcsMemoryRWHandler.DoDspUserMemoryRead_Long", null, this.targetInfo.StrTargetProcessorId);
                }
            }
            else
            {
                memAccessErrorCode = EnumGtiMemResult.MemRegionDspMemoryObjectNull;
            }
            return data;
        }

        /// <summary>
        /// Returns the hit type code for the MAU at adrs, or 0 when the region has no memory
        /// object, the index is out of range or an exception occurs.
        /// </summary>
        protected virtual ushort DoDspUserMemoryRead_MemHierarchyLevel(long adrs, ICcsMemoryRegion memoryRegion)
        {
            ushort memoryHierarchyLevel = 0;

            try
            {
                CodeComposer.DspMemory dspMemoryObj = ((CcsAdrsRegion)memoryRegion).DspMemoryObj;

                if (dspMemoryObj != null)
                {
                    ulong memObjIndex = (ulong)dspMemoryObj.Length;
                    // If adrs is below the region start, the unsigned subtraction wraps to a very
                    // large value, so the single >= test also rejects addresses before the region;
                    // for example start 0x1000 and adrs 0xFFF give 0xFFFFFFFFFFFFFFFF.
                    ulong modAdrs = (ulong)adrs - memoryRegion.StartAdrs;
                    if (modAdrs >= memObjIndex)  // Note: ulong can't be < 0
                    {
                        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Bad index into DspMemory object (" + modAdrs + "):DoDspUserMemoryRead_MemHierarchyLevel adrs = " + adrs.ToString("X") + " beyond end adrs of DspMemoryObj (" + (memObjIndex).ToString("X") + " MAUs)", "CcsMemoryRWHandler.DoDspUserMemoryRead_MemHierarchyLevel", null, this.targetInfo.StrTargetProcessorId);
                    }
                    else
                    {
                        memoryHierarchyLevel = (ushort)dspMemoryObj.get_MemoryHitTypeCode((int)modAdrs);
                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose && 
                            adrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs && adrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs)
                        {
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "adrs " + adrs.ToString("X") + ": get_MemoryHitTypeCode = " + memoryHierarchyLevel.ToString("X")+", numMAUsPerItem = "+GetNumMAUsPerMemoryItem(), "CcsMemoryRWHandler.GetLevelInMemoryHierarchy", null, this.targetInfo.StrTargetProcessorId);                
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
            }
            

            return memoryHierarchyLevel;
        }

        /// <summary>
        /// Casts dspValue to the format type and Q, assigns the double, loads the address, and
        /// writes one item sized by dspValue on the current page.
        /// </summary>
        protected virtual void DoDspUserRequestMemoryWrite(long adrs, double writeData, CcsMemoryRequestDescriptor request, out EnumGtiMemResult memWriteErrorCode)
        {
			int memWriteErrorCodeInt = 0;
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;

            dspValue.TypeCast(FormatDataType, (int)FloatingPointQ);
            dspValue.AssignDouble(writeData);

            dspAdrs.AssignLong((int)adrs);
            DoMemoryWrite( request, adrs, dspValue.SizeOf2(MemoryPageNumber), out memWriteErrorCodeInt);
            // The int driver code is normalized to the enum before the caller compares it with
            // MemAccessOK.
            memWriteErrorCode = GetEnumGtiMemResult(memWriteErrorCodeInt);
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "DspUser.RequestMemoryWrite for adrs "+adrs.ToString("X")+": double writeData = " + writeData.ToString() + ", memWriteErrorCode = " + memWriteErrorCode.ToString(), "CcsMemoryRWHandler.DoDspUserRequestMemoryWrite", null, this.targetInfo.StrTargetProcessorId);
            }

        }

        protected virtual void DoDspUserRequestMemoryWrite(long adrs, long writeData, CcsMemoryRequestDescriptor request, out EnumGtiMemResult memWriteErrorCode)
        {
			int memWriteErrorCodeInt = 0;
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;

            long dspWriteData = writeData;

            dspAdrs.AssignLong((int)adrs);
            dspValue.TypeCast(FormatDataType,(int)FloatingPointQ);
            // The value is cast to int, which in the default unchecked context keeps only the low
            // 32 bits of writeData.
            dspValue.AssignLong((int)dspWriteData);

            // just do the shift scaling done previously by the dspValue.TypeCast method
            if (request.FloatingPointQ != 0)
            {
                // With a nonzero Q taken from the request, the assigned value is replaced by
                // writeData times 2 to the power Q, cast to int; for example Q = 15 and writeData
                // 3 store 98304.
                dspValue.AssignLong((int)(Math.Pow(2, request.FloatingPointQ) * writeData));
            }

            // The item length passed on is the size of dspValue on the current page, the same size
            // DoMemoryWrite uses for its memory object.
            this.DoMemoryWrite( request, adrs, dspValue.SizeOf2(MemoryPageNumber), out memWriteErrorCodeInt);
            memWriteErrorCode = GetEnumGtiMemResult(memWriteErrorCodeInt);
            
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "DspUser.RequestMemoryWrite for adrs "+adrs.ToString("X")+": long writeData = " + writeData.ToString() + ", memWriteErrorCode = " + memWriteErrorCode.ToString(), "CcsMemoryRWHandler.DoDspUserRequestMemoryWrite", null, this.targetInfo.StrTargetProcessorId);
            }

        }

        protected virtual void DoDspUserRequestMemoryWrite(long adrs, CcsCExprEvalRequestDescriptor cExprEvalRequest, CcsMemoryRequestDescriptor request, out EnumGtiMemResult memWriteErrorCode)
        {
			int memWriteErrorCodeInt = 0;
            memWriteErrorCode = EnumGtiMemResult.MemAccessOK;

            dspAdrs.AssignLong((int)adrs);
            // With Q = 0 the evaluated DspValue is assigned directly after casting dspValue to the
            // format type.
            if (this.FloatingPointQ == 0)
            {
                dspValue.TypeCast(FormatDataType, 0);
                dspValue.Assign(cExprEvalRequest.GetDspValue());
            }
            else
            {
                // For a nonzero Q the result is read as a double, scaled by 2 to the power Q and
                // then stored in the format type; for example 0.5 with Q = 15 becomes 16384.
                dspValue.TypeCast(enumDspValueType.DOUBLE, 0);
                dspValue.Assign(cExprEvalRequest.GetDspValue());
                dspValue.ToStringReal(0);
                dspValue.ToStringReal(this.FloatingPointQ);
                double doubleValue = dspValue.ToDouble();
                doubleValue = doubleValue * Math.Pow(2.0, (double)FloatingPointQ);  // apply the q-factor shift, because TypeCast won't do it directly

                dspValue.TypeCast(FormatDataType, 0);
                dspValue.AssignDouble(doubleValue);
            }

            this.DoMemoryWrite( request, adrs, dspValue.SizeOf2(MemoryPageNumber), out memWriteErrorCodeInt);
            memWriteErrorCode = GetEnumGtiMemResult(memWriteErrorCodeInt);
            
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "DspUser.RequestMemoryWrite for adrs "+adrs.ToString("X")+": DspValue writeData = " + cExprEvalRequest.GetString() + ", Q = "+this.FloatingPointQ.ToString()+", DspValue.Type = "+dspValue.Type.ToString()+", memWriteErrorCode = " + memWriteErrorCode.ToString(), "CcsMemoryRWHandler.DoDspUserRequestMemoryWrite", null, this.targetInfo.StrTargetProcessorId);
            }

        }

        /// <summary>
        /// Creates a DspMemory of one item at dspAdrs, stores it on the request, copies dspValue
        /// into it and writes it by the path the memory view selects; the driver code comes from
        /// index 0 of that memory object.
        /// </summary>
        private void DoMemoryWrite(CcsMemoryRequestDescriptor request, long writeAdrs, long lengthInMAUs, out int driverErrorCode)
        {
            driverErrorCode = 0;

            short sizeOf = (short)dspValue.SizeOf2(MemoryPageNumber);
            // The memory object is kept on the request so its error code can be read after the
            // write and by later users of the request.
            request.DspMemoryObj = (dspUser.CreateDspMemory(dspAdrs, sizeOf, MemoryPageNumber) as CodeComposer.DspMemory);
            request.DspMemoryObj.SetDspValueByAddr(this.dspValue, this.dspAdrs);
            // The two CPU views use a plain RequestMemoryWrite and return at once, so the
            // request-complete event and the window refresh below run only for other views.
            if (this.MemoryView == EnumMemoryViews.MemoryViewCPU ||
                this.MemoryView == EnumMemoryViews.MemoryViewIgnoreAllUsingCpu)
            {
                dspUser.RequestMemoryWrite(request.DspMemoryObj, true);
                driverErrorCode = request.DspMemoryObj.get_errorCode(0);
                return;
            }
            else
            {
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "MemoryWrite for " + this.MemoryView.ToString(), "CcsMemoryRWHandler.DoMemoryWrite", null, this.targetInfo.StrTargetProcessorId);
                }

                bool writeSucceeded = false;

                bool mapOnWasActive = false;
                // For the MMU map view with the memory map on, the map is switched off for this
                // write and switched back on in both branches below.
                if (MemoryView == EnumMemoryViews.MemoryViewMmuMap && dspUser.MapOn)
                {
                    mapOnWasActive = true;
                    dspUser.EnableMemoryMap(false);
                }

                // Writes in non-CPU views need the MMU enable context; if it is not enabled, no
                // write happens and the code is MemAccessFailed.
                bool mmuMappingWasEnabled = this.MmuHdlr.GetMmuEnableContext();

                if (mmuMappingWasEnabled)
                {
                    switch (MemoryView)
                    {
                        // Physical-address writes turn MMU translation off;
                        // RestoreMmuEnableContext after the write puts the saved state back for
                        // every view.
                        case EnumMemoryViews.MemoryViewPhysical:
                            { //RESET FLAG, physical addrs
                                this.MmuHdlr.DisableMmu(false);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // A temporary request tied to the original request is queued on the
                    // target-access queue before the blocking write is issued.
                    CcsMemoryRequestDescriptor tempRequest = (CcsMemoryRequestDescriptor)this.targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance();
                    this.targetAccessRequestQueue.AddRequest(tempRequest,true);
                    tempRequest.Config(this,null,originalRequest);

                    // The write blocks until done, so the MMU state and memory map can be restored
                    // right after it returns.
                    writeSucceeded = dspUser.BlockingMemoryWrite(request.DspMemoryObj, false);
                    
                    this.MmuHdlr.RestoreMmuEnableContext();

                    // The code is read from the memory object when it exists; otherwise the
                    // write's boolean result picks 0 or UndefinedMemAccessErrorCode.
                    if (request.DspMemoryObj != null)
                    {
                        driverErrorCode = request.DspMemoryObj.get_errorCode(0);
                    }
                    else if (writeSucceeded)
                    {
                        driverErrorCode = 0; // MemAccessOK
                    }
                    else
                    {
                        driverErrorCode = (int)EnumGtiMemResult.UndefinedMemAccessErrorCode;
                    }

                    if (mapOnWasActive)
                    {
                        //re-enable the memory map.
                        dspUser.EnableMemoryMap(true);
                    }
                }
                else
                {
                    driverErrorCode = (int)EnumGtiMemResult.MemAccessFailed;

                    if (mapOnWasActive)
                    {
                        //re-enable the memory map.
                        dspUser.EnableMemoryMap(true);
                    }
                }
            }

            // After a non-CPU-view write, a request-complete event carrying the page, address and
            // item length is raised on the owner's target so registers are refreshed.
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose) 
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Invoking OnRequestCompleteEvent:"+this.targetAccessRequestQueue.RequestDescriptorFactory.Status, "CcsMemoryRWHandler.DoMemoryWrite", null, this.targetInfo.StrTargetProcessorId);                
            }

            // Request registers be refreshed
            this.owner.Target.EventHandler.DspUserEvent1.InvokeOnRequestCompleteEvent(this.MemoryPageNumber, writeAdrs, (int)lengthInMAUs);

            //
            // RefreshAllDebugWindows
            //
            CcsCExprEvalRequestDescriptor cexprEvalRequest = (CcsCExprEvalRequestDescriptor)this.cExprEvalRequestQueue.RequestDescriptorFactory.CreateInstance();
            // The GEL_RefreshWindows() evaluation reports back to this handler; the completion
            // handler recognises that expression and neither writes nor traces it as an invalid
            // request.
            this.CExprEvalRequestQueue.AddRequest(cexprEvalRequest);
            cexprEvalRequest.Config(this, 0, "GEL_RefreshWindows()", memoryView, this.FormatStyle, this.FormatDataType, this.MemoryPageNumber, memoryHierarchyReadEnableFlags, this, null);
            cexprEvalRequest.RequestInfoFromTarget();
             

        }

        /// <summary>
        /// Returns the DspUser's message text for a C expression evaluation error code.
        /// </summary>
        protected virtual string DoDspUserGetCExprEvalErrorInfo(Int16 errorCode)
        {
            return (dspUser.get_CEvalErrorMessage(errorCode));
        }

        #endregion DspUser_Support_Methods

        #region ICcsMemoryRequestClient_Implementation_Methods

        /// <summary>
        /// Required by ICcsMemoryRequestClient; memory request completions need no action in this
        /// handler.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
        }

        /// <summary>
        /// Callback for when CExpression eval is completed by the CcsPageController
        /// </summary> 
        /// <param name="ccsCExprEvalRequestDescriptor"></param>
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            // Runs when a queued evaluation finishes. A result tagged with its memory request is
            // written through a new target-access request; a failed evaluation instead marks the
            // original request failed, notifies its client and releases it.
            EnumGtiMemResult memWriteErrorCode = EnumGtiMemResult.MemAccessOK;
            try
            {
                CcsCExprEvalRequestDescriptor request = ccsCExprEvalRequestDescriptor as CcsCExprEvalRequestDescriptor;
                // Evaluations without a memory request tag, such as the window refresh queued by
                // DoMemoryWrite, are not written; only expressions other than that refresh are
                // traced as invalid.
                if (request == null || request.ClientTagObject == null ||
                    !(request.ClientTagObject is CcsMemoryRequestDescriptor))
                {
                    if (!request.StrCExpression.Equals("GEL_RefreshWindows()"))
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "OnCcsCExpressionEvaluationCompleteHandler parameter (request) is invalid", "CcsMemoryRWHandler.OnCcsCExpressionEvaluationCompleteHandler", null, owner.Target.Info.StrTargetProcessorId);
                    }
                }
                else
                {
                    CcsMemoryRequestDescriptor originalClientRequest = request.ClientTagObject as CcsMemoryRequestDescriptor;

                    if (request.ErrorCode == (short)0) //GT_OK
                    {
                        long requestStartAdrs;
                        string strErrorInfo = "";

                        // A fresh descriptor from the target-access factory is checked against the
                        // original request's queue and the target-access queue; finding it already
                        // present is traced as an error but does not stop the write.
                        CcsMemoryRequestDescriptor mappedRequest = (CcsMemoryRequestDescriptor)this.targetAccessRequestQueue.RequestDescriptorFactory.CreateInstance();
                        if (this.OriginalRequest.RequestQueue.ContainsRequest(mappedRequest))
                        {
                            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in ClientRequestQueue", "CcsMemoryServerClass.createMemoryRequestDescriptor",null,targetInfo.StrTargetProcessorId);
                        }

                        if (this.targetAccessRequestQueue.ContainsRequest(mappedRequest))
                        {
                            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "new clientRequest already exists in TargetAccessRequestQueue", "CcsMemoryServerClass.createMemoryRequestDescriptor",null,targetInfo.StrTargetProcessorId);
                        }


                        this.targetAccessRequestQueue.AddRequest(mappedRequest);
                        // The write address is taken from mappedRequest.StartAdrs, so the
                        // descriptor must be configured from the original client request before
                        // SetFloat or SetData runs.
                        mappedRequest.Config(this.owner, this.owner, originalClientRequest);

                        // The client request's floating-point flag picks SetFloat or SetData; both
                        // convert the evaluation's DspValue in DoDspUserRequestMemoryWrite.
                        if (originalClientRequest.IsFloatingPointDataType)
                        {
                            this.SetFloat(mappedRequest.StartAdrs, mappedRequest, out requestStartAdrs, request, out strErrorInfo, out memWriteErrorCode);
                        }
                        else
                        {
                            this.SetData(mappedRequest.StartAdrs, mappedRequest, out requestStartAdrs, request, out strErrorInfo, out memWriteErrorCode);
                        }
                    }
                    else
                    {
                        // the eval failed insuring the request have the erro code
                        originalClientRequest.ErrorCode = request.ErrorCode;
                        // The client request takes the evaluation's error code and text and is
                        // marked failed, then removed from its queue and notified, and it is
                        // released only after the client has been notified.
                        originalClientRequest.ErrorInfoString = request.ErrorInfoString;
                        // Let the client know the expression was bad.
                        originalClientRequest.RequestStatus = EnumCcsMemoryRequestStates.RequestFailed;
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CExpression evaluation failed. Error: "+
                            request.ErrorInfoString+", ErrorCode = "+request.ErrorCode+".  About to call NotifyClient()", "CcsMemoryRWHandler.OnCcsCExpressionEvaluationCompleteHandler", null, this.targetInfo.StrTargetProcessorId);                
                        originalClientRequest.RequestQueue.DeleteRequest(originalClientRequest, false);
                        originalClientRequest.NotifyClient();

                        originalClientRequest.Release();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the handler is recorded through the owner; nothing is rethrown
                // to the evaluation queue.
                if (owner != null) {                                                   
                    this.LastError = owner.Target.GetExceptionInfo(e);
                    owner.Target.LogException(e);
                }
            }
        }

        #endregion ICcsMemoryRequestClient_Implementation_Methods
    }
}
