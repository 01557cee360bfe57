/*
 * Exposes the development environment's automation object to .NET as a directly creatable COM
 * class whose members are all extern stubs: the runtime forwards each call to the COM object by
 * its dispatch ID, converts strings to BSTRs and back, and passes interfaces as COM pointers.
 * Callers first build DspValue, DspMemory and DspRegister objects with the Create methods. They
 * then pass those objects to the read, write, run-control, breakpoint, symbol and memory-map
 * calls, which consume them or carry results back in them. A failing COM call surfaces as an
 * exception thrown by the interop layer, not through these signatures. Events arrive through the
 * IDspUserEvents7_Event interface the class implements.
 */
namespace CodeComposer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating an instance with new asks COM for the coclass named by the Guid attribute, so the
    /// automation server must be registered on the machine. ClassInterfaceType.None means no class
    /// interface is generated, so clients reach the members through IDspUser and DspUser7.
    /// ComSourceInterfaces ties IDspUserEvents7 to the event interface, so .NET handlers are
    /// attached through COM connection points.
    /// </summary>
    [ComSourceInterfaces(typeof(IDspUserEvents7))]
    [Guid("B52926F6-7B5F-448B-BF32-D766A0528AA9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class DspUser7Class : IDspUser, DspUser7, IDspUserEvents7_Event
    {
        
        /// <summary>
        /// Builds a memory block descriptor from a start address held in a DspValue. With the
        /// defaults, CreateDspMemory(addr) is the same call as CreateDspMemory(addr, 1, 0): one
        /// unit on page 0. The returned object is what the memory read and write methods and
        /// ReadSectionDataFromFile take as their Mem argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([In()] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In()] int Length = 1, [In()] short PageNumber = 0);
        
        /// <summary>
        /// Covers Length consecutive register IDs starting at firstRegisterId, or one register by
        /// default. The result feeds the register read and write methods. IDs are int, the same
        /// type that get_DspRegisterName and get_DspRegisterSize accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In()] int firstRegisterId, [In()] int Length = 1);
        
        /// <summary>
        /// Makes the DspValue objects that nearly every address, symbol, PC and result parameter in
        /// this class expects; initVal is 0 unless given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([In()] enumDspValueType dspValueType, [In()] int initVal = 0);
        
        /// <summary>
        /// Read requests default broadcast to false, while the matching write requests default it
        /// to true, so leaving the argument out gives different behavior in each direction. The
        /// method returns void, so no read result comes back through the call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RequestMemoryRead([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RequestMemoryWrite([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = true);
        
        /// <summary>
        /// Register requests keep the same default split as the memory pair: broadcast is false for
        /// reads and true for writes unless passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RequestRegisterRead([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RequestRegisterWrite([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = true);
        
        /// <summary>
        /// The Blocking variants return a bool where the Request variants return void, so these are
        /// the ones whose outcome the caller can test directly. They keep the same broadcast
        /// defaults as their Request counterparts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool BlockingMemoryRead([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool BlockingMemoryWrite([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool BlockingRegisterRead([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool BlockingRegisterWrite([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = true);
        
        /// <summary>
        /// condition is sent as a BSTR and is the empty string when omitted. MultipleRun and the
        /// breakpoint and probe point adders use the same default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void Run([In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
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
        /// Returns void, so the program counter can only come back through the DspValue the caller
        /// passes in, usually one made by CreateDspValue. The In attribute governs the interface
        /// pointer, not what the COM side does to the object it points at. GetFP, GetLocalPC,
        /// GetLocalFP, ReadProfileClock and GetEntryPoint use the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void GetPC([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void GetFP([In()] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void GetLocalPC([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void GetLocalFP([In()] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// Takes pc and fp as DspValues, the same form that GetLocalPC and GetLocalFP work with, so
        /// values obtained there can be passed straight back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void SetLocalFrame([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pc, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// SpecialName methods prefixed get_ are the getters of COM properties that take arguments.
        /// C# cannot declare such indexed properties, so callers invoke them as ordinary methods,
        /// here with a page number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([In()] short PageNumber);
        
        /// <summary>
        /// The page argument is the same short used by CreateDspMemory and the other per-page
        /// getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(29)]
        public virtual extern short get_WordSizeInBits([In()] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(30)]
        public virtual extern short get_AddrSizeInBits([In()] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void ReadProfileClock([In()] [MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        
        /// <summary>
        /// Takes the address as a DspValue. AddBreakPointByLine targets a source file and line
        /// instead, and AddBreakPointByExpression targets an expression string. All three default
        /// condition to the empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void AddBreakPoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void AddBreakPointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void RemoveBreakPoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void RemoveBreakPointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        /// <summary>
        /// Query with the same address DspValue, or the same file and line, that was used to add
        /// the breakpoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(37)]
        public virtual extern bool get_BreakPointSet([In()] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(38)]
        public virtual extern bool get_BreakPointSetByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        /// <summary>
        /// connectTo is typed IDspUser, which this class implements, so a DspUser7Class instance
        /// can itself be passed. Every probe point add and remove call needs this argument, but
        /// get_ProbePointSet and get_ProbePointSetByLine do not take it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void AddProbePoint([In()] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void AddProbePointByLine([In()] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void RemoveProbePoint([In()] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void RemoveProbePointByLine([In()] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(43)]
        public virtual extern bool get_ProbePointSet([In()] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(44)]
        public virtual extern bool get_ProbePointSetByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        /// <summary>
        /// Profile points take no condition argument, unlike breakpoints and probe points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void AddProfilePoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void AddProfilePointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void RemoveProfilePoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void RemoveProfilePointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(49)]
        public virtual extern bool get_ProfilePointSet([In()] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(50)]
        public virtual extern bool get_ProfilePointSetByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        /// <summary>
        /// Returns void, so no evaluation result comes back from this call. BlockingCExprEval is
        /// the form that hands back both a result object and a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void RequestCExprEval([In()] [MarshalAs(UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// Takes a short code, the same type that BlockingCExprEval returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([In()] short errorCode);
        
        /// <summary>
        /// The result is placed in a DspValue the caller must already hold. The short return is
        /// separate from that result and has the type get_CEvalErrorMessage accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern short BlockingCExprEval([In()] [MarshalAs(UnmanagedType.BStr)] string expression, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue result);
        
        /// <summary>
        /// The path goes across as a BSTR exactly as given. symbolsOnly is false unless the caller
        /// sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void RequestFileLoad([In()] [MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In()] bool symbolsOnly = false);
        
        /// <summary>
        /// Start and length are both DspValues rather than ints, and the page comes first, whereas
        /// CreateDspMemory puts the page last. get_MemoryWritable has the same argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(56)]
        public virtual extern bool get_MemoryReadable([In()] short PageNumber, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(57)]
        public virtual extern bool get_MemoryWritable([In()] short PageNumber, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        /// Sets a range with two separate bools and returns nothing. ModifyMemoryMapEx takes a
        /// string attribute and a wait state instead, and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void ModifyMemoryMap([In()] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In()] short PageNumber, [In()] bool readable, [In()] bool writable);
        
        /// <summary>
        /// Returns a bool alongside the DspValue the caller provides. The value is carried in that
        /// object, not in the return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern bool GetSymbolValue([In()] [MarshalAs(UnmanagedType.BStr)] string symbolName, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        
        /// <summary>
        /// Reverse lookups work as follows: an address plus a page gives a symbol name here,
        /// FindFuncNameByAddr needs no page, and FindFuncNameByLine starts from a source file and
        /// line.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindSymbol([In()] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In()] short PageNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([In()] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void GetEntryPoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        
        /// <summary>
        /// These getters return further COM interfaces. Each is wrapped in its own runtime callable
        /// wrapper that keeps a COM reference until it is released, either by
        /// Marshal.ReleaseComObject or when the wrapper is finalized.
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
        /// Returns DspTaskStatus by value, not an interface. GetTaskRunningState2 has the same
        /// shape, and GetTaskRunningState3 adds two out flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        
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
        /// The mode is a bare int with no enum in this class; GetSimMode returns the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern void SetSimMode([In()] int mode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern int GetSimMode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DisAssemble CreateDisAssemble();
        
        /// <summary>
        /// Takes a DspMemory built by CreateDspMemory, a bool and a section name sent as a BSTR,
        /// and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public virtual extern void ReadSectionDataFromFile([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool byLoadAddr, [In()] [MarshalAs(UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// A required parameter follows condition, and C# default syntax is only allowed on
        /// trailing parameters. So condition is made optional through the Optional and
        /// DefaultParameterValue attributes, and a caller skips it only by naming nIterations, e.g.
        /// MultipleRun(nIterations: 5).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void MultipleRun([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string condition, [In()] int nIterations);
        
        /// <summary>
        /// This is the counted counterpart of StepInto, as the next two are of StepOver and
        /// StepOut; each takes its count as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void MultipleStepInto([In()] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern void MultipleStepOver([In()] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void MultipleStepOut([In()] int nIterations);
        
        /// <summary>
        /// Paired with IsContinuousRefreshEnabled, which reads back the same setting as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern void EnableContinuousRefresh([In()] bool bEnable);
        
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
        /// Fills three out values in one call. funcName and srcFileName come back as BSTRs
        /// converted to .NET strings; lineNumber is a plain int, which needs no conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void FindFuncInfoByAddr([In()] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [Out()] [MarshalAs(UnmanagedType.BStr)] out string funcName, [Out()] [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Unlike ModifyMemoryMap, this returns an int and describes access with a string
        /// attribute. EnableMemoryMap also returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern int ModifyMemoryMapEx([In()] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In()] short PageNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string attribute, [In()] int waitState);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern int EnableMemoryMap([In()] bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ProfileManager GetProfileManager();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern int GetOpcodeSizeAt([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        
        /// <summary>
        /// The Src and Asm forms split StepInto and StepOver; the Multiple forms below repeat them
        /// a given int number of times.
        /// </summary>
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
        public virtual extern void MultipleSrcStepInto([In()] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void MultipleSrcStepOver([In()] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern void MultipleAsmStepInto([In()] int nIterations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern void MultipleAsmStepOver([In()] int nIterations);
        
        /// <summary>
        /// The message is sent as a BSTR. UnPauseCPU takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void PauseCPU([In()] [MarshalAs(UnmanagedType.BStr)] string sMessage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void UnPauseCPU();
        
        /// <summary>
        /// Looks up a name by int register ID, the same ID space as CreateDspRegister's
        /// firstRegisterId. get_DspRegisterNameAtIndex takes a uint index instead, so an int
        /// variable needs an explicit cast there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([In()] int registerId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(108)]
        public virtual extern int get_DspRegisterSize([In()] int registerId);
        
        /// <summary>
        /// Both results are out ints. Page arguments elsewhere are short, so passing pageNo on to
        /// CreateDspMemory needs a cast, and an unchecked cast of 40000 would wrap to -25536.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void MemMapDspRegisterAddr([In()] [MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        
        /// <summary>
        /// Has no defaults, so all seven arguments, including condition, must be passed. Its
        /// sibling AddProbePointFileIO replaces the file name and line with an address DspValue and
        /// drops one argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void AddProbePointFileIOByLine([In()] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In()] int ioLength, [In()] bool inout, [In()] [MarshalAs(UnmanagedType.BStr)] string strFileName, [In()] int lineNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string condition);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void AddProbePointFileIO([In()] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In()] int ioLength, [In()] bool inout, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In()] [MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes a start address and an enabled flag and returns a new DspValue interface. The
        /// ByLine form takes a start line and returns an int line instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In()] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(113)]
        public virtual extern int get_NextBreakPointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineStartNumber, [In()] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([In()] [MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In()] bool enabled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(115)]
        public virtual extern int get_NextProbePointByLine([In()] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In()] int lineStartNumber, [In()] bool enabled);
        
        /// <summary>
        /// Takes no arguments and returns nothing; TargetDisconnect2 is the disconnect form that
        /// takes a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void TargetConnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void TargetDisconnect();
        
        /// <summary>
        /// The 2-suffixed read and write methods mirror the ones above with one more flag,
        /// bRemovingDebugState, which defaults to false. They keep the same broadcast defaults:
        /// false for reads and true for writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void RequestMemoryRead2([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void RequestMemoryWrite2([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern void RequestRegisterRead2([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern void RequestRegisterWrite2([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool BlockingMemoryRead2([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern bool BlockingMemoryWrite2([In()] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern bool BlockingRegisterRead2([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern bool BlockingRegisterWrite2([In()] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
        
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
        /// Takes the location as an expression string instead of a DspValue or a file and line;
        /// condition defaults to empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern void AddBreakPointByExpression([In()] [MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void AddProbePointByExpression([In()] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In()] [MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In()] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(134)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In()] uint nRegisterIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(135)]
        public virtual extern short get_AddressableDataSizeInBits([In()] short PageNumber);
        
        /// <summary>
        /// bRemoveAll defaults to true, so a bare call passes true; TargetDisconnect has no such
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        public virtual extern void TargetDisconnect2([In()] bool bRemoveAll = true);
        
        /// <summary>
        /// Here the page is a ushort, while page numbers elsewhere are short, so a short page needs
        /// an explicit cast, and an unchecked cast of -1 becomes 65535. The caller must supply the
        /// start and end DspValues, and the two access flags come back as out parameters beside the
        /// bool return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern bool FindMemoryMapSection([In()] [MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In()] ushort usPage, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern void LowPowerRun();
        
        /// <summary>
        /// Returns the same status type as GetTaskRunningState and also sets two out bools, so
        /// callers must declare variables for them even when only the status is wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
