/*
 * Lets .NET code create and call a COM object that has no managed bodies of its own: every extern
 * method is handed by the runtime to the COM instance created from the class GUID. The Create
 * methods return memory, register and value objects. Those objects are then passed back into the
 * read, write, breakpoint, symbol and memory-map methods, which take them as interface pointers.
 * Many queries return void and take an input DspValue, so the caller builds that holder first and
 * reads it afterwards. Notifications come back through the IDspUserEvents4 source interface, not
 * through return values.
 */
namespace CodeComposer 
{
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System;
  using stdole;
  
  
  /// <summary>
  /// Together, ComImport, Guid and FCanCreate make `new DspUser4Class()` ask COM to create an
  /// instance of the coclass with this CLSID; if that class is not registered, construction fails
  /// with a COMException. ClassInterfaceType.None gives the class no interface of its own, so calls
  /// reach the object through IDspUser, DspUser4 or the event interface. The ComSourceInterfaces
  /// string is a null-separated list ended by a double null, naming IDspUserEvents4 as the outgoing
  /// interface; the runtime connects handlers added via IDspUserEvents4_Event to it through COM
  /// connection points.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("67060486-AB09-4CF9-B956-7D8A6C164F55")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("CodeComposer.IDspUserEvents4\0\0")]
  [ComImport()]
  public class DspUser4Class : IDspUser, DspUser4, IDspUserEvents4_Event
  {
    
    /// <summary>
    /// Each DispId is the number the COM side uses for late-bound dispatch, so it must match the
    /// registered type library; renumbering breaks IDispatch callers. A call such as
    /// CreateDspMemory(addr) is compiled as CreateDspMemory(addr, 1, 0), because Length defaults to
    /// 1 and PageNumber to 0. The start address is itself a DspValue, so callers make one with
    /// CreateDspValue first. The returned DspMemory is the object that the memory read and write
    /// methods and ReadSectionDataFromFile take.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(1)]
    public virtual extern DspMemory CreateDspMemory([MarshalAs(UnmanagedType.Interface)] [In()] DspValue startAddress, [In()] int Length = 1, [In()] short PageNumber = ((short)(0)));
    
    /// <summary>
    /// Length defaults to 1, so CreateDspRegister(id) covers one register starting at id.
    /// firstRegisterId is an int, the same type that get_DspRegisterName and get_DspRegisterSize
    /// accept as registerId. The result is what the register read and write methods expect as regs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(2)]
    public virtual extern DspRegister CreateDspRegister([In()] int firstRegisterId, [In()] int Length = 1);
    
    /// <summary>
    /// Produces the DspValue holder that most address, length and result parameters in this class
    /// take; initVal defaults to 0, so CreateDspValue(t) equals CreateDspValue(t, 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(3)]
    public virtual extern DspValue CreateDspValue([In()] enumDspValueType dspValueType, [In()] int initVal = 0);
    
    /// <summary>
    /// The four Request methods return void, and their Blocking counterparts (DispIds 8 to 11) take
    /// the same arguments but return bool. In every one of these pairs, broadcast defaults to false
    /// for reads and to true for writes, so omitting it changes meaning depending on direction.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void RequestMemoryRead([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void RequestMemoryWrite([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = true);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    public virtual extern void RequestRegisterRead([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern void RequestRegisterWrite([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = true);
    
    /// <summary>
    /// Same arguments as RequestMemoryRead, but it returns a bool, so the outcome is known when the
    /// call returns rather than through a later event.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public virtual extern bool BlockingMemoryRead([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern bool BlockingMemoryWrite([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = true);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    public virtual extern bool BlockingRegisterRead([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    public virtual extern bool BlockingRegisterWrite([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = true);
    
    /// <summary>
    /// condition is marshalled as a BSTR and defaults to an empty string; AddBreakPoint,
    /// AddBreakPointByLine, AddProbePoint and AddBreakPointByExpression use the same default for
    /// their condition.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    public virtual extern void Run([MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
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
    /// Returns nothing, so the only way a result can come back is through the DspValue passed in;
    /// [In] stops the marshaller from copying anything back, but the callee still holds the
    /// interface and can change it. The caller must therefore create pc with CreateDspValue before
    /// calling. GetFP, GetLocalPC, GetLocalFP, ReadProfileClock and GetEntryPoint follow the same
    /// pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    public virtual extern void GetPC([MarshalAs(UnmanagedType.Interface)] [In()] DspValue pc);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    public virtual extern void GetFP([MarshalAs(UnmanagedType.Interface)] [In()] DspValue fp);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    public virtual extern void GetLocalPC([MarshalAs(UnmanagedType.Interface)] [In()] DspValue pc);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    public virtual extern void GetLocalFP([MarshalAs(UnmanagedType.Interface)] [In()] DspValue fp);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    public virtual extern void SetLocalFrame([MarshalAs(UnmanagedType.Interface)] [In()] DspValue pc, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue fp);
    
    /// <summary>
    /// SpecialName plus the get_ prefix mark this as the getter of a COM property that takes a
    /// parameter; C# cannot declare named indexed properties, so it appears as a method, while COM
    /// clients see a property get under DispId 28. get_WordSizeInBits, get_AddrSizeInBits and
    /// get_AddressableDataSizeInBits are keyed the same way, by a short page number.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(28)]
    public virtual extern string get_NameOfPage([In()] short PageNumber);
    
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
    public virtual extern void ReadProfileClock([MarshalAs(UnmanagedType.Interface)] [In()] DspValue profileTickCount);
    
    /// <summary>
    /// Breakpoints can be addressed in two ways: by a DspValue address here, or by source file and
    /// line in the ByLine forms. AddBreakPoint, RemoveBreakPoint and get_BreakPointSet take the
    /// same DspValue, so a value used to add a breakpoint can be reused to remove it or test for
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    public virtual extern void AddBreakPoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue bkptAddr, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    public virtual extern void AddBreakPointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    public virtual extern void RemoveBreakPoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue bkptAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    public virtual extern void RemoveBreakPointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);

    /// <summary>
    /// Parameterized property getter answering for one address; get_BreakPointSetByLine answers for
    /// a file and line instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(37)]
    public virtual extern bool get_BreakPointSet([MarshalAs(UnmanagedType.Interface)] [In()] DspValue bkptAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(38)]
    public virtual extern bool get_BreakPointSetByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    /// <summary>
    /// connectTo is typed IDspUser, which this class implements, so another instance of this class
    /// can be passed. Probe-point removal by address or line must name the same connectTo as the
    /// matching add call, because both remove methods take it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    public virtual extern void AddProbePoint([MarshalAs(UnmanagedType.Interface)] [In()] IDspUser connectTo, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue probeptAddr, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(40)]
    public virtual extern void AddProbePointByLine([MarshalAs(UnmanagedType.Interface)] [In()] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(41)]
    public virtual extern void RemoveProbePoint([MarshalAs(UnmanagedType.Interface)] [In()] IDspUser connectTo, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue probeptAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    public virtual extern void RemoveProbePointByLine([MarshalAs(UnmanagedType.Interface)] [In()] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(43)]
    public virtual extern bool get_ProbePointSet([MarshalAs(UnmanagedType.Interface)] [In()] DspValue probeptAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(44)]
    public virtual extern bool get_ProbePointSetByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    /// <summary>
    /// Profile points mirror the breakpoint methods (add, remove and test, by address or by line)
    /// but take no condition argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(45)]
    public virtual extern void AddProfilePoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue profileAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(46)]
    public virtual extern void AddProfilePointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(47)]
    public virtual extern void RemoveProfilePoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue profileAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    public virtual extern void RemoveProfilePointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(49)]
    public virtual extern bool get_ProfilePointSet([MarshalAs(UnmanagedType.Interface)] [In()] DspValue profileAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(50)]
    public virtual extern bool get_ProfilePointSetByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    /// <summary>
    /// Returns void, unlike BlockingCExprEval, which takes an extra DspValue for the result and
    /// returns a short. That short has the same type as the errorCode parameter of
    /// get_CEvalErrorMessage, so it can be passed straight into that getter to obtain a message
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    public virtual extern void RequestCExprEval([MarshalAs(UnmanagedType.BStr)] [In()] string expression);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(52)]
    public virtual extern string get_CEvalErrorMessage([In()] short errorCode);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    public virtual extern short BlockingCExprEval([MarshalAs(UnmanagedType.BStr)] [In()] string expression, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue result);
    
    /// <summary>
    /// The path is marshalled as a BSTR, and symbolsOnly defaults to false. GetFileLoaded returns a
    /// string as a BSTR with no input at all.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(54)]
    public virtual extern void RequestFileLoad([MarshalAs(UnmanagedType.BStr)] [In()] string fullFilePathName, [In()] bool symbolsOnly = false);

    /// <summary>
    /// Unlike CreateDspMemory, which takes an int Length, these two getters take both start and
    /// length as DspValue objects, with the page number first. Callers therefore build two values,
    /// for example with CreateDspValue(type, 0x100) as the length.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(56)]
    public virtual extern bool get_MemoryReadable([In()] short PageNumber, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue startAddress, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue Length);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(57)]
    public virtual extern bool get_MemoryWritable([In()] short PageNumber, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue startAddress, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue Length);
    
    /// <summary>
    /// The range here is given by start and end addresses rather than start and length, and the
    /// access rights are two plain bools. ModifyMemoryMapEx replaces them with a string attribute
    /// and a wait-state count and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(58)]
    public virtual extern void ModifyMemoryMap([MarshalAs(UnmanagedType.Interface)] [In()] DspValue startAddress, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue endAddress, [In()] short PageNumber, [In()] bool readable, [In()] bool writable);
    
    /// <summary>
    /// Returns a bool and delivers the value through the symbolValue object the caller supplies, so
    /// that object must be created beforehand.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(59)]
    public virtual extern bool GetSymbolValue([MarshalAs(UnmanagedType.BStr)] [In()] string symbolName, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue symbolValue);
    
    /// <summary>
    /// FindSymbol needs both an address and a page, whereas FindFuncNameByAddr takes only the
    /// address. Each result comes back as a BSTR that the marshaller turns into a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(60)]
    public virtual extern string FindSymbol([MarshalAs(UnmanagedType.Interface)] [In()] DspValue memAddr, [In()] short PageNumber);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(61)]
    public virtual extern string FindFuncNameByAddr([MarshalAs(UnmanagedType.Interface)] [In()] DspValue memAddr);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(62)]
    public virtual extern string FindFuncNameByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineNumber);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(63)]
    public virtual extern void GetEntryPoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue entryPoint);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(64)]
    public virtual extern string GetFileLoaded();
    
    /// <summary>
    /// Each returned interface pointer is wrapped in a runtime callable wrapper, so the underlying
    /// COM reference lives until garbage collection unless it is released sooner with
    /// Marshal.ReleaseComObject. The same applies to every Get method below that returns an
    /// interface, and to CreateDisAssemble.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(65)]
    public virtual extern Symbols GetSymbols();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(66)]
    public virtual extern LoadedSections GetLoadedSections();
    
    /// <summary>
    /// There are three variants: this one with no arguments, GetTaskRunningState2, and
    /// GetTaskRunningState3, which adds two out bools. All three return DspTaskStatus.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(67)]
    public virtual extern DspTaskStatus GetTaskRunningState();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(68)]
    public virtual extern PinConnect GetPinConnect();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(69)]
    public virtual extern PortConnect GetPortConnect();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(70)]
    public virtual extern PipeLine GetPipeLine();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(71)]
    public virtual extern void ClockStep();
    
    /// <summary>
    /// The mode is a plain int in both directions, so a value from GetSimMode can be passed
    /// straight back to SetSimMode.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(72)]
    public virtual extern void SetSimMode([In()] int mode);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(73)]
    public virtual extern int GetSimMode();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(74)]
    public virtual extern DisAssemble CreateDisAssemble();
    
    /// <summary>
    /// Fills the supplied DspMemory instead of returning data. byLoadAddr and the section name are
    /// both required, since neither has a default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(79)]
    public virtual extern void ReadSectionDataFromFile([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool byLoadAddr, [MarshalAs(UnmanagedType.BStr)] [In()] string sectionName);
    
    /// <summary>
    /// C# cannot place an optional parameter before a required one, so Optional and
    /// DefaultParameterValue mark condition as optional in metadata only. In C# source the simplest
    /// call still passes it, for example MultipleRun("", 10); named arguments are the other route.
    /// The other Multiple step methods take only the iteration count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(80)]
    public virtual extern void MultipleRun([Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] [In()] string condition, [In()] int nIterations);
    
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
    /// Setter and query for one flag: the value passed to EnableContinuousRefresh is what
    /// IsContinuousRefreshEnabled is expected to report afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(87)]
    public virtual extern void EnableContinuousRefresh([In()] bool bEnable);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(88)]
    public virtual extern bool IsContinuousRefreshEnabled();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(89)]
    public virtual extern OnChipAnalysis GetOnChipAnalysis();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    public virtual extern void Restart();
    
    /// <summary>
    /// Three results come back as out parameters, two as BSTRs that the marshaller converts and
    /// frees. Callers need variables for all three even when they want only one, for example
    /// `FindFuncInfoByAddr(addr, out var f, out var s, out var line)`.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(91)]
    public virtual extern void FindFuncInfoByAddr([MarshalAs(UnmanagedType.Interface)] [In()] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
    
    /// <summary>
    /// Both this method and EnableMemoryMap return an int status rather than void, unlike
    /// ModifyMemoryMap. The attribute string and waitState are required.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(92)]
    public virtual extern int ModifyMemoryMapEx([MarshalAs(UnmanagedType.Interface)] [In()] DspValue startAddress, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue endAddress, [In()] short PageNumber, [MarshalAs(UnmanagedType.BStr)] [In()] string attribute, [In()] int waitState);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(93)]
    public virtual extern int EnableMemoryMap([In()] bool bEnable);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(94)]
    public virtual extern ProfileManager GetProfileManager();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(95)]
    public virtual extern SymbolManager GetSymbolManager();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(96)]
    public virtual extern int GetOpcodeSizeAt([MarshalAs(UnmanagedType.Interface)] [In()] DspValue pProgramAddress);
    
    /// <summary>
    /// The Src and Asm forms split StepInto and StepOver in two, and each has a Multiple
    /// counterpart (DispIds 101 to 104) that takes an int iteration count.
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
    /// These two form a pair; PauseCPU takes a message string as a BSTR, and UnPauseCPU takes
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    public virtual extern void PauseCPU([MarshalAs(UnmanagedType.BStr)] [In()] string sMessage);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    public virtual extern void UnPauseCPU();
    
    /// <summary>
    /// Registers can be looked up in two ways: this getter takes an int id, while
    /// get_DspRegisterNameAtIndex takes a uint index. An index from a uint loop therefore cannot be
    /// passed here without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(107)]
    public virtual extern string get_DspRegisterName([In()] int registerId);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(108)]
    public virtual extern int get_DspRegisterSize([In()] int registerId);
    
    /// <summary>
    /// Returns the address and page as out ints, whereas CreateDspMemory wants a DspValue address
    /// and a short page. Reusing the result takes a conversion, for example pageNo 1 becomes
    /// (short)1, and addr goes into CreateDspValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    public virtual extern void MemMapDspRegisterAddr([MarshalAs(UnmanagedType.BStr)] [In()] string strRegisterName, out int addr, out int pageNo);
    
    /// <summary>
    /// Unlike AddProbePointByLine, condition has no default here, so every argument must be
    /// supplied. ioLength is an int and inout a bool. The address form, AddProbePointFileIO, swaps
    /// file and line for a DspValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    public virtual extern void AddProbePointFileIOByLine([MarshalAs(UnmanagedType.BStr)] [In()] string strFileIO, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue ioAddr, [In()] int ioLength, [In()] bool inout, [MarshalAs(UnmanagedType.BStr)] [In()] string strFileName, [In()] int lineNumber, [MarshalAs(UnmanagedType.BStr)] [In()] string condition);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    public virtual extern void AddProbePointFileIO([MarshalAs(UnmanagedType.BStr)] [In()] string strFileIO, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue ioAddr, [In()] int ioLength, [In()] bool inout, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue profileAddr, [MarshalAs(UnmanagedType.BStr)] [In()] string condition);
    
    /// <summary>
    /// Takes a start address plus an enabled flag and returns a new DspValue. The ByLine form
    /// returns an int, the line number type used throughout, which suits feeding a result back in
    /// as the next start.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112)]
    public virtual extern DspValue get_NextBreakPoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue bkptStartAddr, [In()] bool enabled);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(113)]
    public virtual extern int get_NextBreakPointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineStartNumber, [In()] bool enabled);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(114)]
    public virtual extern DspValue get_NextProbePoint([MarshalAs(UnmanagedType.Interface)] [In()] DspValue probeptStartAddr, [In()] bool enabled);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(115)]
    public virtual extern int get_NextProbePointByLine([MarshalAs(UnmanagedType.BStr)] [In()] string srcFileName, [In()] int lineStartNumber, [In()] bool enabled);
    
    /// <summary>
    /// These take no arguments. TargetDisconnect2 adds a bRemoveAll flag that defaults to true, so
    /// TargetDisconnect2() passes true.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    public virtual extern void TargetConnect();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    public virtual extern void TargetDisconnect();
    
    /// <summary>
    /// The methods from here through BlockingRegisterWrite2 keep the same parameters and broadcast
    /// defaults as their counterparts without the 2 suffix, and add a trailing bRemovingDebugState
    /// that defaults to false. Calls that omit it pass false explicitly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    public virtual extern void RequestMemoryRead2([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(121)]
    public virtual extern void RequestMemoryWrite2([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    public virtual extern void RequestRegisterRead2([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(123)]
    public virtual extern void RequestRegisterWrite2([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(124)]
    public virtual extern bool BlockingMemoryRead2([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(125)]
    public virtual extern bool BlockingMemoryWrite2([MarshalAs(UnmanagedType.Interface)] [In()] DspMemory Mem, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(126)]
    public virtual extern bool BlockingRegisterRead2([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = false, [In()] bool bRemovingDebugState = false);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(127)]
    public virtual extern bool BlockingRegisterWrite2([MarshalAs(UnmanagedType.Interface)] [In()] DspRegister regs, [In()] bool broadcast = true, [In()] bool bRemovingDebugState = false);
    
    /// <summary>
    /// Takes no arguments, like GetTaskRunningState, and returns the same DspTaskStatus type.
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
    /// The breakpoint location is given as a string expression rather than an address or a file and
    /// line; condition again defaults to an empty string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(131)]
    public virtual extern void AddBreakPointByExpression([MarshalAs(UnmanagedType.BStr)] [In()] string bkptExpression, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(132)]
    public virtual extern void AddProbePointByExpression([MarshalAs(UnmanagedType.Interface)] [In()] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr)] [In()] string probeptExpression, [MarshalAs(UnmanagedType.BStr)] [In()] string condition = "");
    
    /// <summary>
    /// Indexed by uint, not by the int register ids used by get_DspRegisterName and
    /// CreateDspRegister.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(134)]
    public virtual extern string get_DspRegisterNameAtIndex([In()] uint nRegisterIndex);
    
    /// <summary>
    /// Keyed by a short page number, like get_WordSizeInBits and get_AddrSizeInBits.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(135)]
    public virtual extern short get_AddressableDataSizeInBits([In()] short PageNumber);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(138)]
    public virtual extern void TargetDisconnect2([In()] bool bRemoveAll = true);
    
    /// <summary>
    /// The page here is a ushort, not the short used elsewhere, so a short page number needs a
    /// cast. The section bounds come back through the two DspValue objects the caller supplies, the
    /// access flags as out bools, and the bool return reports whether a section was found.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(139)]
    public virtual extern bool FindMemoryMapSection([MarshalAs(UnmanagedType.Interface)] [In()] DspValue ulAddress, [In()] ushort usPage, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue pStartAddress, [MarshalAs(UnmanagedType.Interface)] [In()] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
    
    /// <summary>
    /// Takes no arguments and returns nothing, like Run without a condition and FreeRun.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(141)]
    public virtual extern void LowPowerRun();
    
    /// <summary>
    /// The returned status matches the other two variants, and two extra out bools are reported.
    /// Callers must supply both variables even when they need only the status.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(142)]
    public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
  }
}
