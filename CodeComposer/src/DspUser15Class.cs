/*
 * Exposes a native COM class to .NET as DspUser15Class. Every member is an extern method marked
 * InternalCall, so the runtime forwards each call to the COM object created from the class GUID,
 * and no managed body runs. Strings cross as BSTRs, and DspValue, DspMemory, DspRegister and
 * IDspUser arguments cross as COM interface pointers. The factory members CreateDspValue,
 * CreateDspMemory and CreateDspRegister return the objects that most other members take as
 * arguments. Many getters return void and can hand a result back only through a DspValue the
 * caller passes in. The class declares no fields, so any state lives in the COM object.
 */
namespace CodeComposer {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComSourceInterfaces takes a list of event interface names, each ended by a null character,
    /// with a further null closing the list; here it names a single interface. ComImport means the
    /// runtime creates and calls the COM object rather than managed code. ClassInterfaceType.None
    /// means no class interface is generated, so COM clients reach the members only through the
    /// interfaces this class lists. FCanCreate marks the coclass as creatable, so `new
    /// DspUser15Class()` creates the native object from the GUID.
    /// </summary>
    [ComSourceInterfacesAttribute("CodeComposer.IDspUserEvents15\0\0")]
    [GuidAttribute("C7C7DC66-97A9-4FA5-832E-6701512A2962")]
    [ComImportAttribute()]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class DspUser15Class : IDspUser, DspUser15, IDspUserEvents15_Event {
        
        /// <summary>
        /// Each DispId is the IDispatch member id that late-bound callers use to reach this method.
        /// The ids are matched by value and are not consecutive, so none may be renumbered. With
        /// the defaults, CreateDspMemory(addr) describes a block of Length 1 on page 0. The
        /// returned DspMemory is the argument that the memory read and write members and
        /// ReadSectionDataFromFile take.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = 0);
        
        /// <summary>
        /// Omitting Length describes the single register firstRegisterId. The returned DspRegister
        /// is what the register read and write members take, and the same int ids key
        /// get_DspRegisterName and get_DspRegisterSize.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);
        
        /// <summary>
        /// The enumDspValueType argument selects the kind of value, and initVal starts it at 0
        /// unless given. The many members below that return void and take a DspValue can report a
        /// result only by filling an object like this one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);
        
        /// <summary>
        /// Read requests default broadcast to false and write requests default it to true, so an
        /// omitted argument gives reads and writes opposite settings. This form returns nothing, so
        /// no success result comes back through the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void RequestMemoryRead([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        /// <summary>
        /// Same as RequestMemoryRead except broadcast defaults to true; pass false explicitly to
        /// turn it off for a write.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void RequestMemoryWrite([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void RequestRegisterRead([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void RequestRegisterWrite([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        
        /// <summary>
        /// The Blocking forms differ from the Request forms in returning a bool, which is the only
        /// outcome they report. Their broadcast defaults follow the same pattern: false for reads,
        /// true for writes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern bool BlockingMemoryRead([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        public virtual extern bool BlockingMemoryWrite([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern bool BlockingRegisterRead([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern bool BlockingRegisterWrite([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        
        /// <summary>
        /// The condition defaults to the empty string and is sent as a BSTR. Run and the step, halt
        /// and reset members below return void, so they report nothing back through their return
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void Run([In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void Halt();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern void StepInto();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern void StepOver();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        public virtual extern void StepOut();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        public virtual extern void Reset();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        public virtual extern void Animate();
        
        /// <summary>
        /// GetPC returns void, so the program counter can only come back in the DspValue passed as
        /// pc. Create that object first, for example with CreateDspValue. GetFP, GetLocalPC and
        /// GetLocalFP follow the same pattern.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        public virtual extern void GetPC([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        public virtual extern void GetFP([In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        public virtual extern void GetLocalPC([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern void GetLocalFP([In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// Takes the pc and fp pair in the same roles that GetLocalPC and GetLocalFP fill, so
        /// values read from those two can be passed straight back here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern void SetLocalFrame([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc, [In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// SpecialName together with the get_ prefix marks this as the getter of a property that
        /// takes a parameter. C# cannot declare such a property, so callers invoke
        /// get_NameOfPage(page) as a plain method. The short page number is the same kind of value
        /// CreateDspMemory takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(29)]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(30)]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
        
        /// <summary>
        /// Writes the tick count into the supplied DspValue rather than returning it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        public virtual extern void ReadProfileClock([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        
        /// <summary>
        /// Breakpoints can be addressed by a DspValue address, by file name plus line, or by
        /// expression (AddBreakPointByExpression). Each address and line form has matching Remove
        /// and get_BreakPointSet members that take the same key.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(33)]
        public virtual extern void AddBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(34)]
        public virtual extern void AddBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(35)]
        public virtual extern void RemoveBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        public virtual extern void RemoveBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(37)]
        public virtual extern bool get_BreakPointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(38)]
        public virtual extern bool get_BreakPointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// connectTo is typed IDspUser, an interface this class implements, so another
        /// DspUser15Class instance can be passed as the object the probe point is connected to.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(39)]
        public virtual extern void AddProbePoint([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(40)]
        public virtual extern void AddProbePointByLine([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Removal takes both the connected IDspUser and the address, so the same pair given to
        /// AddProbePoint identifies the probe point.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(41)]
        public virtual extern void RemoveProbePoint([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(42)]
        public virtual extern void RemoveProbePointByLine([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(43)]
        public virtual extern bool get_ProbePointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(44)]
        public virtual extern bool get_ProbePointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// Unlike breakpoints and probe points, profile points take no condition string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(45)]
        public virtual extern void AddProfilePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(46)]
        public virtual extern void AddProfilePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(47)]
        public virtual extern void RemoveProfilePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(48)]
        public virtual extern void RemoveProfilePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(49)]
        public virtual extern bool get_ProfilePointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(50)]
        public virtual extern bool get_ProfilePointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// RequestCExprEval returns void. BlockingCExprEval below returns a short and writes its
        /// value into the passed DspValue.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        public virtual extern void RequestCExprEval([In] [MarshalAs(UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// The errorCode is a short, the same type BlockingCExprEval returns, so that result can be
        /// passed here to get its message text.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(53)]
        public virtual extern short BlockingCExprEval([In] [MarshalAs(UnmanagedType.BStr)] string expression, [In] [MarshalAs(UnmanagedType.Interface)] DspValue result);
        
        /// <summary>
        /// symbolsOnly defaults to false, so omitting it requests the full load behaviour rather
        /// than the symbols-only one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(54)]
        public virtual extern void RequestFileLoad([In] [MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In] bool symbolsOnly = false);

        /// <summary>
        /// Here Length is a DspValue rather than the int that CreateDspMemory takes. The page
        /// number comes first, and the bool answers for the range from startAddress.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(56)]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue Length);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(57)]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        /// Takes an end address rather than a length, plus separate readable and writable flags.
        /// ModifyMemoryMapEx takes an attribute string and wait state instead and returns an int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(58)]
        public virtual extern void ModifyMemoryMap([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        
        /// <summary>
        /// Returns a bool and writes the symbol's value into symbolValue, so read the DspValue only
        /// together with the result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(59)]
        public virtual extern bool GetSymbolValue([In] [MarshalAs(UnmanagedType.BStr)] string symbolName, [In] [MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        
        /// <summary>
        /// Address-to-symbol lookup needs a page number, while FindFuncNameByAddr below takes the
        /// address alone.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindSymbol([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(62)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        /// Fills the supplied DspValue with the entry point instead of returning it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(63)]
        public virtual extern void GetEntryPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        
        /// <summary>
        /// These getters return interface pointers to further COM objects, each marshaled as an
        /// interface, whose members are reached through the returned type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Symbols GetSymbols();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(66)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSections GetLoadedSections();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(68)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PinConnect GetPinConnect();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(69)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PortConnect GetPortConnect();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(70)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PipeLine GetPipeLine();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(71)]
        public virtual extern void ClockStep();

        /// <summary>
        /// Mode is a plain int in both SetSimMode and GetSimMode, so a value read back with
        /// GetSimMode can be passed to SetSimMode unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(72)]
        public virtual extern void SetSimMode([In] int mode);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(73)]
        public virtual extern int GetSimMode();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DisAssemble CreateDisAssemble();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(79)]
        public virtual extern void ReadSectionDataFromFile([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In] [MarshalAs(UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// Optional and DefaultParameterValue record an empty-string default in metadata for
        /// condition. The `= ""` syntax used elsewhere cannot express this, because condition comes
        /// before the required nIterations.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(80)]
        public virtual extern void MultipleRun([In] [Optional] [DefaultParameterValue(@"")] [MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
        
        /// <summary>
        /// The Multiple step members take an int count of iterations; the plain StepInto, StepOver
        /// and StepOut members take none.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(81)]
        public virtual extern void MultipleStepInto([In] int nIterations);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(82)]
        public virtual extern void MultipleStepOver([In] int nIterations);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(83)]
        public virtual extern void MultipleStepOut([In] int nIterations);

        /// <summary>
        /// IsContinuousRefreshEnabled reads back the flag that EnableContinuousRefresh sets.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(87)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(88)]
        public virtual extern bool IsContinuousRefreshEnabled();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(89)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(90)]
        public virtual extern void Restart();
        
        /// <summary>
        /// Returns three values through out parameters: two strings marshaled as BSTRs and an int
        /// line number. The out keyword alone gives out-only marshaling, the same effect the
        /// explicit [Out] gives in later members.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(91)]
        public virtual extern void FindFuncInfoByAddr([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Unlike ModifyMemoryMap, this form takes an attribute string and a wait state and returns
        /// an int result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(92)]
        public virtual extern int ModifyMemoryMapEx([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] [MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
        
        /// <summary>
        /// Takes a bool switch and returns an int, unlike the bool setter EnableContinuousRefresh,
        /// which returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(93)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(94)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ProfileManager GetProfileManager();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(95)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();
        
        /// <summary>
        /// Takes the program address as a DspValue and returns the size as an int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(96)]
        public virtual extern int GetOpcodeSizeAt([In] [MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        
        /// <summary>
        /// Src and Asm step variants take no arguments. Their Multiple forms take an int iteration
        /// count, like MultipleStepInto.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(97)]
        public virtual extern void SrcStepInto();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(98)]
        public virtual extern void AsmStepInto();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(99)]
        public virtual extern void SrcStepOver();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(100)]
        public virtual extern void AsmStepOver();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(101)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(102)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(103)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(104)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        
        /// <summary>
        /// PauseCPU takes a message string, and UnPauseCPU takes nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(105)]
        public virtual extern void PauseCPU([In] [MarshalAs(UnmanagedType.BStr)] string sMessage);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(106)]
        public virtual extern void UnPauseCPU();
        
        /// <summary>
        /// Looks up a register by its int id, the same id CreateDspRegister takes.
        /// get_DspRegisterNameAtIndex takes a uint index instead, so the two keys are not
        /// interchangeable by type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([In] int registerId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(108)]
        public virtual extern int get_DspRegisterSize([In] int registerId);
        
        /// <summary>
        /// Looks up a register by name and returns its address and page through two out ints, the
        /// same pair of values (address, page) that memory members elsewhere take.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(109)]
        public virtual extern void MemMapDspRegisterAddr([In] [MarshalAs(UnmanagedType.BStr)] string strRegisterName, [Out] out int addr, [Out] out int pageNo);
        
        /// <summary>
        /// Unlike AddProbePointByLine, condition has no default here, so every caller must pass it.
        /// ioAddr and ioLength give the memory range, and the inout flag picks the direction.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(110)]
        public virtual extern void AddProbePointFileIOByLine([In] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In] [MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Same as AddProbePointFileIOByLine, but the probe location is a DspValue address, named
        /// profileAddr, instead of a file and line.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(111)]
        public virtual extern void AddProbePointFileIO([In] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes a starting address and an enabled flag and returns a DspValue. The by-line form
        /// below returns an int line number instead.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(113)]
        public virtual extern int get_NextBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(114)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(115)]
        public virtual extern int get_NextProbePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        /// <summary>
        /// TargetDisconnect takes no arguments; TargetDisconnect2 adds bRemoveAll, which defaults
        /// to true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(116)]
        public virtual extern void TargetConnect();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(117)]
        public virtual extern void TargetDisconnect();

        /// <summary>
        /// The members with the 2 suffix repeat the earlier read and write members with an added
        /// bRemovingDebugState flag that defaults to false. They keep the same broadcast defaults,
        /// false for reads and true for writes, and each has its own DispId.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(120)]
        public virtual extern void RequestMemoryRead2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(121)]
        public virtual extern void RequestMemoryWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(122)]
        public virtual extern void RequestRegisterRead2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(123)]
        public virtual extern void RequestRegisterWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Blocking forms with the 2 suffix return a bool like the originals, with the extra flag
        /// last.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(124)]
        public virtual extern bool BlockingMemoryRead2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(125)]
        public virtual extern bool BlockingMemoryWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(126)]
        public virtual extern bool BlockingRegisterRead2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(127)]
        public virtual extern bool BlockingRegisterWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Returns DspTaskStatus with no MarshalAs, so it is marshaled by that type's own rules.
        /// GetTaskRunningState3 returns the same type and adds two out flags.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(128)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(129)]
        public virtual extern void FreeRun();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(130)]
        public virtual extern void RestoreDebugState();
        
        /// <summary>
        /// The expression forms take the location as a string rather than a DspValue address or a
        /// file and line. Condition defaults to the empty string, as in the other add members.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(131)]
        public virtual extern void AddBreakPointByExpression([In] [MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(132)]
        public virtual extern void AddProbePointByExpression([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes a uint index rather than the int register id used by get_DspRegisterName.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(134)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        
        /// <summary>
        /// Keyed by the same short page number as get_WordSizeInBits and get_AddrSizeInBits.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(135)]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);

        /// <summary>
        /// bRemoveAll defaults to true, so a bare call passes true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(138)]
        public virtual extern void TargetDisconnect2([In] bool bRemoveAll = true);
        
        /// <summary>
        /// The page here is a ushort, not the short used elsewhere. The bool result comes back
        /// together with the section bounds, written into the two passed DspValues, and the
        /// readable and writeable flags, returned through out parameters.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(139)]
        public virtual extern bool FindMemoryMapSection([In] [MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In] [MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, [Out] out bool bReadable, [Out] out bool bWriteable);

        /// <summary>
        /// Takes no arguments and returns void, like Run without its condition.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(141)]
        public virtual extern void LowPowerRun();
        
        /// <summary>
        /// Returns the task status and reports two more flags, vbPowered and vbSecure, through out
        /// parameters.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(142)]
        public virtual extern DspTaskStatus GetTaskRunningState3([Out] out bool vbPowered, [Out] out bool vbSecure);
    }
}
