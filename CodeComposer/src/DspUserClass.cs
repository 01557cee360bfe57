/*
 * Declares DspUserClass as a creatable COM class whose members have no C# bodies. Each member is
 * extern with InternalCall, so the runtime forwards every call through IDspUser and DspUser to the
 * COM object that is created for the CLSID in the Guid attribute when the class is constructed.
 * The DispId on each member identifies it for late-bound dispatch. The Create methods produce the
 * DspValue, DspMemory and DspRegister objects that the read, write, breakpoint, symbol and
 * evaluation methods take as interface pointers. Many methods return void and take a DspValue, so
 * any result can only come back inside an object the caller supplied. The event interfaces in
 * ComSourceInterfaces are joined by null characters and ended by a double null, which is the form
 * that attribute expects.
 */
namespace CodeComposer {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///The DspUserClass coclass exposes the following interfaces:
    ///- DspUser
    ///- IDspUser
    ///- IDspUserEvents
    ///- IDspUserEvents10
    ///- IDspUserEvents11
    ///- IDspUserEvents12
    ///- IDspUserEvents13
    ///- IDspUserEvents14
    ///- IDspUserEvents15
    ///- IDspUserEvents2
    ///- IDspUserEvents3
    ///- IDspUserEvents4
    ///- IDspUserEvents5
    ///- IDspUserEvents6
    ///- IDspUserEvents7
    ///- IDspUserEvents8
    ///- IDspUserEvents9
    ///</summary>
    [ComSourceInterfacesAttribute("CodeComposer.IDspUserEvents\0" +
        "CodeComposer.IDspUserEvents2\0" +
        "CodeComposer.IDspUserEvents3\0" +
        "CodeComposer.IDspUserEvents4\0" +
        "CodeComposer.IDspUserEvents5\0" +
        "CodeComposer.IDspUserEvents6\0" +
        "CodeComposer.IDspUserEvents7\0" +
        "CodeComposer.IDspUserEvents8\0" +
        "CodeComposer.IDspUserEvents9\0" +
        "CodeComposer.IDspUserEvents10\0" +
        "CodeComposer.IDspUserEvents11\0" +
        "CodeComposer.IDspUserEvents12\0" +
        "CodeComposer.IDspUserEvents13\0" +
        "CodeComposer.IDspUserEvents14\0" +
        "CodeComposer.IDspUserEvents15\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("7EE29724-D47B-11D1-8FDA-44455354616F")]
    [ComImportAttribute()]
    public partial class DspUserClass : IDspUser, DspUser {
        /// <summary>
        /// Length defaults to 1 and PageNumber to 0, so CreateDspMemory(addr) covers one unit on
        /// page 0. Page numbers are short here, as in get_NameOfPage and the other per-page
        /// getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = 0);
        
        /// <summary>
        /// With Length defaulting to 1, CreateDspRegister(id) asks for a single register starting
        /// at id. That id is the int form returned by get_DspRegisterId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);
        
        /// <summary>
        /// initVal defaults to 0. The returned DspValue is the container type that GetPC,
        /// GetSymbolValue, BlockingCExprEval and the address-keyed breakpoint calls take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);
        
        /// <summary>
        /// The Request methods return void, while the Blocking methods at DispIds 8 to 11 return a
        /// bool. Reads default broadcast to false and writes default it to true, so
        /// RequestMemoryRead(mem) and RequestMemoryWrite(mem) differ in that flag even when the
        /// caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RequestMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RequestMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RequestRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RequestRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        
        /// <summary>
        /// Takes the same arguments and defaults as RequestMemoryRead, but reports its outcome as a
        /// bool return value instead of returning nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool BlockingMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool BlockingMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool BlockingRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool BlockingRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        
        /// <summary>
        /// The condition is optional in C#. MultipleRun at DispId 80 takes the same kind of
        /// condition string plus an iteration count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void Run([In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Halt, the step methods, Reset and Animate take no arguments and return nothing. Any
        /// effect on the target can only be observed through later calls such as GetPC or
        /// GetTaskRunningState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Halt();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void StepInto();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void StepOver();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void StepOut();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void Animate();
        
        /// <summary>
        /// Returns void, so the program counter can reach the caller only through the DspValue
        /// passed in. That object must already exist, for example from CreateDspValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void GetPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void GetFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// Takes the same kind of caller-supplied container as GetPC. SetLocalFrame below takes a
        /// pc and fp pair in that order, matching the two values these local getters are given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void GetLocalPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void GetLocalFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void SetLocalFrame([In, MarshalAs(UnmanagedType.Interface)] DspValue pc, [In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// C# cannot declare a property that takes arguments, so this per-page COM property appears
        /// as a get_ method. PageNumber is a short, like the NumberOfMemoryPages count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
        
        /// <summary>
        /// Returns void, so the tick count comes back only through the supplied profileTickCount
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void ReadProfileClock([In, MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        
        /// <summary>
        /// Breakpoints, probe points and profile points each come in two forms: one keyed by a
        /// DspValue address and one keyed by source file name and line number. Each form has a
        /// matching Remove method and a get_…Set query that takes the same address or file and
        /// line.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void AddBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// lineNumber is an int, while page numbers elsewhere are short. The condition is optional,
        /// as in AddBreakPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void AddBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void RemoveBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void RemoveBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// This is an indexed COM property surfaced as a get_ method. It returns a bool for the
        /// given address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern bool get_BreakPointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern bool get_BreakPointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// Unlike the breakpoint calls, the probe-point Add and Remove methods also take an
        /// IDspUser connectTo. The query get_ProbePointSet takes only the address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void AddProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void AddProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void RemoveProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void RemoveProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern bool get_ProbePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern bool get_ProbePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// Profile points take no condition string, unlike breakpoints and probe points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void AddProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void AddProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void RemoveProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void RemoveProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern bool get_ProfilePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool get_ProfilePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// Returns void. BlockingCExprEval instead takes a DspValue for the result and returns a
        /// short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void RequestCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// errorCode is a short, the same type BlockingCExprEval returns, so that return value can
        /// be passed here. The text comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern short BlockingCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression, [In, MarshalAs(UnmanagedType.Interface)] DspValue result);
        
        /// <summary>
        /// symbolsOnly defaults to false. GetFileLoaded takes no arguments and returns a BSTR
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void RequestFileLoad([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In] bool symbolsOnly = false);
        
        /// <summary>
        /// Here Length is a DspValue rather than the int used by CreateDspMemory. PageNumber also
        /// comes first, whereas ModifyMemoryMap places it after the two addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        /// Takes start and end addresses rather than a length, then the page and two flags.
        /// ModifyMemoryMapEx at DispId 92 replaces the flags with an attribute string and a
        /// wait-state count, and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void ModifyMemoryMap([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        
        /// <summary>
        /// Returns a bool alongside the caller-supplied symbolValue container. The symbol name
        /// crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern bool GetSymbolValue([In, MarshalAs(UnmanagedType.BStr)] string symbolName, [In, MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        
        /// <summary>
        /// FindSymbol needs a page number, while FindFuncNameByAddr takes only the address.
        /// FindFuncInfoByAddr at DispId 91 gives back name, file and line together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindSymbol([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void GetEntryPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        
        /// <summary>
        /// GetSymbols and GetLoadedSections take no arguments and return objects marshalled as COM
        /// interface pointers rather than plain data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Symbols GetSymbols();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSections GetLoadedSections();
        
        /// <summary>
        /// DspTaskStatus has no MarshalAs attribute, so it is not returned as an interface pointer.
        /// GetTaskRunningState2 and GetTaskRunningState3 return the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        
        /// <summary>
        /// These getters, along with GetOnChipAnalysis, GetProfileManager and GetSymbolManager,
        /// take no arguments and each returns an interface object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PinConnect GetPinConnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PortConnect GetPortConnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PipeLine GetPipeLine();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern void ClockStep();
        
        /// <summary>
        /// The simulator mode is a plain int both here and in GetSimMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern void SetSimMode([In] int mode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern int GetSimMode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DisAssemble CreateDisAssemble();
        
        /// <summary>
        /// Returns void, so the only output path is the supplied DspMemory. byLoadAddr and
        /// sectionName choose what is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public virtual extern void ReadSectionDataFromFile([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In, MarshalAs(UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// condition is optional yet comes before the required nIterations. A C# caller must
        /// therefore pass it positionally or skip it with a named argument, as in
        /// MultipleRun(nIterations: 3).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void MultipleRun([In, Optional, DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
        
        /// <summary>
        /// MultipleStepInto, MultipleStepOver and MultipleStepOut take only a count, unlike
        /// MultipleRun. The Src and Asm variants at DispIds 101 to 104 follow the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void MultipleStepInto([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern void MultipleStepOver([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void MultipleStepOut([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern bool IsContinuousRefreshEnabled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern void Restart();
        
        /// <summary>
        /// All three results use out parameters, so C# callers must declare funcName, srcFileName
        /// and lineNumber and mark them out. The two strings arrive as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void FindFuncInfoByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Returns an int, unlike ModifyMemoryMap, which returns void. EnableMemoryMap below also
        /// returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern int ModifyMemoryMapEx([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In, MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ProfileManager GetProfileManager();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();
        
        /// <summary>
        /// Takes a program address in a DspValue and returns the size as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern int GetOpcodeSizeAt([In, MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        public virtual extern void SrcStepInto();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern void AsmStepInto();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern void SrcStepOver();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void AsmStepOver();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        
        /// <summary>
        /// PauseCPU takes a message string, while UnPauseCPU takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void PauseCPU([In, MarshalAs(UnmanagedType.BStr)] string sMessage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void UnPauseCPU();
        
        /// <summary>
        /// Goes from an int register id back to a BSTR name, the reverse direction of
        /// get_DspRegisterId. get_DspRegisterNameAtIndex at DispId 134 takes a uint index rather
        /// than an int id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([In] int registerId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern int get_DspRegisterSize([In] int registerId);
        
        /// <summary>
        /// Returns the address and page through out ints. The page is an int here, while the rest
        /// of the class passes pages as short, so feeding it to CreateDspMemory needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void MemMapDspRegisterAddr([In, MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        
        /// <summary>
        /// No parameter has a default value, so every argument, including condition, must be
        /// passed. The address form at DispId 111 takes its location as a DspValue named
        /// profileAddr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void AddProbePointFileIOByLine([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void AddProbePointFileIO([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes a start address and an enabled flag and returns a DspValue. The by-line form below
        /// returns an int instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern int get_NextBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern int get_NextProbePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        /// <summary>
        /// TargetConnect and TargetDisconnect take no arguments. TargetDisconnect2 at DispId 138
        /// adds bRemoveAll, which defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void TargetConnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void TargetDisconnect();
        
        /// <summary>
        /// The eight read and write methods with suffix 2 add bRemovingDebugState, defaulting to
        /// false. They keep the original broadcast defaults: false for reads and true for writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void RequestMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void RequestMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern void RequestRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern void RequestRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool BlockingMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern bool BlockingMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern bool BlockingRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern bool BlockingRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Returns the same type as GetTaskRunningState. GetTaskRunningState3 at DispId 142 adds
        /// two out flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern void FreeRun();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern void RestoreDebugState();
        
        /// <summary>
        /// Takes the breakpoint location as an expression string instead of an address or a file
        /// and line. The condition stays optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern void AddBreakPointByExpression([In, MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void AddProbePointByExpression([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        
        /// <summary>
        /// A per-page getter like get_WordSizeInBits and get_AddrSizeInBits, taking a short page
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        public virtual extern void TargetDisconnect2([In] bool bRemoveAll = true);
        
        /// <summary>
        /// The page is a ushort here, rather than the short used elsewhere, so a page number from
        /// other calls needs a cast. The readable and writable flags come back as out bools, while
        /// the start and end addresses use the supplied DspValues.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern bool FindMemoryMapSection([In, MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In, MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern void LowPowerRun();
        
        /// <summary>
        /// Returns the same DspTaskStatus as GetTaskRunningState plus two out bools, vbPowered and
        /// vbSecure. C# callers must declare both before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
