/*
 * Wraps a COM object and forwards every call to it: managed code never holds a body for these
 * methods, and each `extern` member is dispatched by the runtime to the object this class creates.
 * Most members take or return DspValue, DspMemory or DspRegister objects. Callers get these from
 * the Create methods first, then pass them back in to be read, written or filled. Many operations
 * come in pairs: an address form keyed by a DspValue and a by-line form keyed by source file name
 * and line number, or a void Request form and a Blocking form that returns a status. Notifications
 * flow back the other way through the IDspUserEvents2 source interface, exposed as .NET events via
 * IDspUserEvents2_Event.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes `new DspUser2Class()` create the COM object whose CLSID is
    /// that Guid, rather than a managed instance. ComSourceInterfaces takes a null-separated list
    /// of interface names ended by a double null; here it names one source interface,
    /// IDspUserEvents2. ClassInterface((short) 0) is ClassInterfaceType.None, so no class interface
    /// is produced and clients reach the members only through IDspUser, DspUser2 and the event
    /// interface.
    /// </summary>
    [ComImport, TypeLibType((short) 2), ComSourceInterfaces("CodeComposer.IDspUserEvents2\0\0"), Guid("4335282B-E7D2-11D4-8176-0050DA92BD5A"), ClassInterface((short) 0)]
    public class DspUser2Class : IDspUser, DspUser2, CodeComposer.IDspUserEvents2_Event
    {
        /// <summary>
        /// Length defaults to 1 and PageNumber to 0, so `CreateDspMemory(addr)` asks for a length
        /// of one on page 0. startAddress is itself a DspValue, so a caller needs CreateDspValue
        /// before it can build a DspMemory. The DispId values on every member are what late-bound
        /// callers dispatch by, so they must stay exactly as written even where they skip numbers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern DspMemory CreateDspMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = 0);
        /// <summary>
        /// Register ids are plain ints here, the same key type that get_DspRegisterName and
        /// get_DspRegisterSize take. That lets a caller look up the name or size of each register
        /// in a block built from firstRegisterId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);
        /// <summary>
        /// This is the only way shown to obtain a fresh DspValue, and almost every other member
        /// needs one as an address, an output holder or both. initVal defaults to 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);
        /// <summary>
        /// Returns nothing, unlike BlockingMemoryRead, which takes the same arguments and returns a
        /// bool. The event interface has DspMemoryRead and DspMemoryWritten callbacks carrying a
        /// DspMemory of the same type. broadcast defaults to false on every read and to true on
        /// every write, in both the Request and Blocking families. Omitting the flag therefore
        /// behaves differently for a read than for a write.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        /// <summary>
        /// broadcast defaults to true here, the opposite of RequestMemoryRead's default. Pass it
        /// explicitly if a write should not use the default.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void RequestRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void RequestRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        /// <summary>
        /// Same parameters and defaults as RequestMemoryRead, but the call returns a bool, so the
        /// outcome is available to the caller directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool BlockingMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        /// <summary>
        /// The condition is marshaled as a BSTR, and an omitted argument sends the declared
        /// default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Run([In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Halt();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void StepInto();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void StepOver();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void StepOut();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void Animate();
        /// <summary>
        /// The DspValue is marked [In] and the method returns void, so the caller's reference
        /// cannot be replaced. The result can only arrive through the state of the object passed
        /// in. Create the DspValue beforehand and read it after the call. GetFP, GetLocalPC,
        /// GetLocalFP, ReadProfileClock and GetEntryPoint follow the same pattern.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void GetLocalPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLocalFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        /// <summary>
        /// Takes pc and fp in the same DspValue form that GetLocalPC and GetLocalFP fill. Values
        /// read by those methods can therefore be passed straight back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void SetLocalFrame([In, MarshalAs(UnmanagedType.Interface)] DspValue pc, [In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        /// <summary>
        /// SpecialName and the get_ prefix mark this as the accessor of a property indexed by page
        /// number. C# cannot declare such a property by name, so callers invoke it as a method. The
        /// marshaler converts the returned BSTR into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1c)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
        /// <summary>
        /// Keyed by the same short page number as get_NameOfPage and CreateDspMemory, so sizes can
        /// differ from one page to another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d)]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(30)]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void ReadProfileClock([In, MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        /// <summary>
        /// Breakpoints, probe points and profile points each have four members: an address form
        /// taking a DspValue, a by-line form taking a file name and line number, a matching Remove,
        /// and a get_…Set query for each form. condition is optional here and on the by-line form.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern void AddBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x25)]
        public virtual extern bool get_BreakPointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x26)]
        public virtual extern bool get_BreakPointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// connectTo accepts any IDspUser, including another DspUser2Class, since this class
        /// implements IDspUser. The Remove forms take connectTo as well, so pass the same object
        /// used when adding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void AddProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void RemoveProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern void RemoveProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Unlike the Add and Remove forms, this query takes no connectTo. It asks only about the
        /// address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2b)]
        public virtual extern bool get_ProbePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [DispId(0x2c), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ProbePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern void AddProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern void RemoveProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x31), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ProfilePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(50)]
        public virtual extern bool get_ProfilePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Returns nothing, while BlockingCExprEval returns a short and fills a caller-supplied
        /// DspValue. The event interface's DspCExprEval callback carries a DspValue result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern void RequestCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression);
        /// <summary>
        /// errorCode is a short, the same type that BlockingCExprEval returns. That return value
        /// can be passed here to get a message string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x34), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
        /// <summary>
        /// Like GetPC, result is an [In] DspValue that the call fills, so it must exist before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern short BlockingCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression, [In, MarshalAs(UnmanagedType.Interface)] DspValue result);
        /// <summary>
        /// symbolsOnly defaults to false. The event interface's DspFileLoaded callback carries a
        /// full path string of the same form.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestFileLoad([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In] bool symbolsOnly = false);
        /// <summary>
        /// Here the page comes first and the range is a start plus a length, both DspValues. By
        /// contrast, CreateDspMemory takes an int length, and ModifyMemoryMap takes start and end
        /// addresses with the page after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x38)]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        [DispId(0x39), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        /// <summary>
        /// Takes the range as start and end rather than start and length. Its parameter list
        /// matches the DspMemoryMapModified event exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        public virtual extern void ModifyMemoryMap([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        /// <summary>
        /// Returns a bool and delivers the value through the DspValue passed in, so check the
        /// return before reading symbolValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern bool GetSymbolValue([In, MarshalAs(UnmanagedType.BStr)] string symbolName, [In, MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        /// <summary>
        /// Goes in the opposite direction from GetSymbolValue, from an address plus page number to
        /// a name returned as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern string FindSymbol([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string FindFuncNameByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string FindFuncNameByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern void GetEntryPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern string GetFileLoaded();
        /// <summary>
        /// This and the Get methods below return further COM interfaces marshaled as interface
        /// pointers. Each has its own members, declared elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public virtual extern Symbols GetSymbols();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern LoadedSections GetLoadedSections();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern PinConnect GetPinConnect();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern PortConnect GetPortConnect();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern PipeLine GetPipeLine();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        public virtual extern void ClockStep();
        /// <summary>
        /// mode is a plain int in both directions, so a value read with GetSimMode can be passed
        /// back here unchanged.
        /// </summary>
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSimMode([In] int mode);
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSimMode();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DisAssemble CreateDisAssemble();
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadSectionDataFromFile([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In, MarshalAs(UnmanagedType.BStr)] string sectionName);
        /// <summary>
        /// C# does not allow `= ""` on a parameter that comes before a required one, so the default
        /// is declared with Optional and DefaultParameterValue. Callers can omit condition only by
        /// naming the other argument, as in `MultipleRun(nIterations: 5)`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void MultipleRun([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string condition, [In] int nIterations);
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MultipleStepInto([In] int nIterations);
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MultipleStepOver([In] int nIterations);
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MultipleStepOut([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        public virtual extern bool IsContinuousRefreshEnabled();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        public virtual extern void Restart();
        /// <summary>
        /// Returns three results through out parameters in one call, whereas FindFuncNameByAddr
        /// returns only the name. The two strings come back as BSTRs and are converted to managed
        /// strings.
        /// </summary>
        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindFuncInfoByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        /// <summary>
        /// Replaces the readable and writable flags of ModifyMemoryMap with an attribute string and
        /// a wait state, and returns an int rather than void.
        /// </summary>
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ModifyMemoryMapEx([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In, MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        public virtual extern ProfileManager GetProfileManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern SymbolManager GetSymbolManager();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        public virtual extern int GetOpcodeSizeAt([In, MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SrcStepInto();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)]
        public virtual extern void AsmStepInto();
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SrcStepOver();
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AsmStepOver();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        /// <summary>
        /// PauseCPU takes a message string and UnPauseCPU takes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        public virtual extern void PauseCPU([In, MarshalAs(UnmanagedType.BStr)] string sMessage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        public virtual extern void UnPauseCPU();
        /// <summary>
        /// Keyed by an int register id. get_DspRegisterNameAtIndex is keyed by a uint index
        /// instead, so the two keys should not be mixed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6b), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_DspRegisterName([In] int registerId);
        [DispId(0x6c), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_DspRegisterSize([In] int registerId);
        /// <summary>
        /// Looks a register up by name rather than by id, and returns its address and page through
        /// two out ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        public virtual extern void MemMapDspRegisterAddr([In, MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        /// <summary>
        /// Unlike AddProbePoint, none of these parameters has a default, so condition must always
        /// be supplied. inout is a single bool selecting the direction of the transfer for ioLength
        /// starting at ioAddr.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddProbePointFileIOByLine([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// The address at which this probe point is placed is passed in the parameter named
        /// profileAddr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        public virtual extern void AddProbePointFileIO([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// The address form returns a DspValue. The by-line form below returns an int and takes a
        /// starting line instead. Both take an enabled flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x70), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DspValue get_NextBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
        [DispId(0x71), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_NextBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x72), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DspValue get_NextProbePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
        [DispId(0x73), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_NextProbePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
        public virtual extern void TargetConnect();
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TargetDisconnect();
        /// <summary>
        /// The members ending in 2 take the same arguments and broadcast defaults as their
        /// counterparts, plus bRemovingDebugState, which defaults to false.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)]
        public virtual extern void RequestRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        public virtual extern bool BlockingMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BlockingRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        /// <summary>
        /// GetTaskRunningState, GetTaskRunningState2 and GetTaskRunningState3 all return
        /// DspTaskStatus. The third also reports vbPowered and vbSecure through out parameters.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FreeRun();
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDebugState();
        /// <summary>
        /// Takes the location as an expression string, where AddBreakPoint takes a DspValue and
        /// AddBreakPointByLine takes a file and line. condition is optional as on the other Add
        /// forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)]
        public virtual extern void AddBreakPointByExpression([In, MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        public virtual extern void AddProbePointByExpression([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x86)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        [DispId(0x87), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);
        /// <summary>
        /// bRemoveAll defaults to true, so `TargetDisconnect2()` passes true.
        /// </summary>
        [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TargetDisconnect2([In] bool bRemoveAll = true);
        /// <summary>
        /// The page is a ushort here, while every other member takes a short page number. The start
        /// and end of the section arrive in the two DspValues passed in, and the bool result
        /// together with the readable and writeable outs report the rest.
        /// </summary>
        [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FindMemoryMapSection([In, MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In, MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LowPowerRun();
        /// <summary>
        /// Both flags are returned through out parameters, so they are set alongside the returned
        /// DspTaskStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
