/*
 * Declares a managed wrapper for a COM class: a .NET caller creates it with new, and each call
 * then goes to the native object through the runtime, since no method here has a C# body. The
 * methods form families with shared argument shapes. Factories build DspMemory, DspRegister and
 * DspValue objects. Request and Blocking transfers take those objects, and execution control
 * covers Run, Halt and the step commands. Other families add and remove breakpoints, probe points
 * and profile points by address, source line or expression, answer symbol and memory map queries,
 * and hand out further COM objects. Many calls take a DspValue the caller creates and passes in,
 * so a usual path is a factory call first, then a transfer or lookup with the object it returned.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport together with the Guid makes new DspUser14Class() ask COM to create the object
    /// under that class identifier, so the server must be registered or construction throws a
    /// COMException. ClassInterfaceType.None means no class interface is built for this type.
    /// TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, marking the class as creatable.
    /// ComSourceInterfaces names IDspUserEvents14 as the interface the object raises events
    /// through, and it is paired with implementing IDspUserEvents14_Event.
    /// </summary>
    [ComImport, Guid("1B76989C-778A-4A03-AE60-71BB2A283947"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), ComSourceInterfaces(typeof(IDspUserEvents14))]
    public class DspUser14Class : IDspUser, DspUser14, IDspUserEvents14_Event
    {
        /// <summary>
        /// Builds a DspMemory from a caller-made DspValue start address. Length defaults to 1 and
        /// PageNumber to 0, so CreateDspMemory(addr) is compiled at the call site as
        /// CreateDspMemory(addr, 1, 0). The returned object is what the memory transfers and
        /// ReadSectionDataFromFile take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern DspMemory CreateDspMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, Optional, DefaultParameterValue(1)] int Length, [Optional, DefaultParameterValue((short) 0), In] short PageNumber);
        /// <summary>
        /// Register IDs are plain ints here, and Length defaults to 1, so CreateDspRegister(id) is
        /// compiled as CreateDspRegister(id, 1). The DspRegister it returns is the argument of
        /// every register read and write below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In, Optional, DefaultParameterValue(1)] int Length);
        /// <summary>
        /// initVal defaults to 0. The DspValue objects made here are the address, length and result
        /// holders that many calls below take, such as GetPC, AddBreakPoint, get_MemoryReadable and
        /// BlockingCExprEval.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In, Optional, DefaultParameterValue(0)] int initVal);
        /// <summary>
        /// Each method is extern with InternalCall and MethodCodeType.Runtime, so the runtime
        /// forwards the call to the COM object. With no PreserveSig attribute, a failing HRESULT
        /// surfaces as an exception rather than a return value. DispId is the dispatch number used
        /// for late-bound IDispatch calls. On the read calls broadcast defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RequestMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [Optional, In, DefaultParameterValue(false)] bool broadcast);
        /// <summary>
        /// Omitting broadcast passes true here, the opposite of the read default. A caller who
        /// wants a write without broadcast must pass false explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void RequestMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        /// <summary>
        /// Same shape as RequestMemoryRead, but it takes a DspRegister from CreateDspRegister
        /// instead of a DspMemory. broadcast again defaults to false for the read and true for the
        /// write that follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void RequestRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(false)] bool broadcast);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void RequestRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        /// <summary>
        /// Takes the same arguments as RequestMemoryRead, but its result comes back as a
        /// VARIANT_BOOL. The native side uses -1 for true and 0 for false, and the marshaler turns
        /// that into a managed bool. The other three Blocking calls follow the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern bool BlockingMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [Optional, DefaultParameterValue(false), In] bool broadcast);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern bool BlockingMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [Optional, DefaultParameterValue(true), In] bool broadcast);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern bool BlockingRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [Optional, DefaultParameterValue(false), In] bool broadcast);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern bool BlockingRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [Optional, DefaultParameterValue(true), In] bool broadcast);
        /// <summary>
        /// condition is marshaled as a BSTR, and leaving it off passes the empty string default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// Halt, the step calls, Reset and Animate take no arguments and return nothing, so their
        /// effect can only be checked with later calls such as GetPC or GetTaskRunningState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void Halt();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void StepInto();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void StepOver();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        public virtual extern void StepOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
        public virtual extern void Animate();
        /// <summary>
        /// Returns void and takes a DspValue the caller supplies, such as one from CreateDspValue,
        /// rather than handing back a new object. GetFP, GetLocalPC, GetLocalFP, ReadProfileClock
        /// and GetEntryPoint use the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        public virtual extern void GetPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void GetFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        public virtual extern void GetLocalPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        public virtual extern void GetLocalFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        /// <summary>
        /// Takes pc first and fp second, the same pair of values that GetLocalPC and GetLocalFP
        /// deal with one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
        public virtual extern void SetLocalFrame([In, MarshalAs(UnmanagedType.Interface)] DspValue pc, [MarshalAs(UnmanagedType.Interface), In] DspValue fp);
        /// <summary>
        /// Named as a property getter with an argument, so C# calls it as an ordinary method. The
        /// BSTR result is copied by the marshaler into a managed string. Like CreateDspMemory, the
        /// page queries that follow take a short PageNumber.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
        /// <summary>
        /// The result is marshaled as a 16-bit I2, matching the short return type.
        /// get_AddrSizeInBits and get_AddressableDataSizeInBits use the same form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(31)]
        public virtual extern void ReadProfileClock([In, MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        /// <summary>
        /// The breakpoint location is a DspValue address. condition is an optional BSTR that
        /// defaults to the empty string. RemoveBreakPoint and get_BreakPointSet take the same
        /// address without a condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(33)]
        public virtual extern void AddBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string condition);
        /// <summary>
        /// Line-based form: the source file name travels as a BSTR and the line as an int.
        /// RemoveBreakPointByLine and get_BreakPointSetByLine take the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(34)]
        public virtual extern void AddBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [Optional, DefaultParameterValue(""), In, MarshalAs(UnmanagedType.BStr)] string condition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(35)]
        public virtual extern void RemoveBreakPoint([MarshalAs(UnmanagedType.Interface), In] DspValue bkptAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)]
        public virtual extern void RemoveBreakPointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(37)]
        public virtual extern bool get_BreakPointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(38)]
        public virtual extern bool get_BreakPointSetByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Unlike breakpoints, the probe point add and remove calls take an IDspUser connectTo
        /// first, passed as a COM interface pointer. The get_ProbePointSet queries do not take it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(39)]
        public virtual extern void AddProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string condition);
        /// <summary>
        /// Combines the connectTo argument with the file and line pair used by the other ByLine
        /// calls. The optional condition comes last and defaults to the empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        public virtual extern void AddProbePointByLine([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string condition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(41)]
        public virtual extern void RemoveProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(42)]
        public virtual extern void RemoveProbePointByLine([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(43)]
        public virtual extern bool get_ProbePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(44)]
        public virtual extern bool get_ProbePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Profile points take only a location: no condition and no connectTo, in both the address
        /// and line forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(45)]
        public virtual extern void AddProfilePoint([MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(46)]
        public virtual extern void AddProfilePointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(47)]
        public virtual extern void RemoveProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(48)]
        public virtual extern void RemoveProfilePointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(49)]
        public virtual extern bool get_ProfilePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern bool get_ProfilePointSetByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Takes only the expression and returns nothing. The Blocking form below also takes a
        /// DspValue result argument and returns a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(51)]
        public virtual extern void RequestCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression);
        /// <summary>
        /// errorCode is a short, the same type BlockingCExprEval returns, so that value can be
        /// passed straight in without a cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
        /// <summary>
        /// expression is a BSTR, and result is a caller-supplied DspValue such as one from
        /// CreateDspValue. The I2 return carries the short value that get_CEvalErrorMessage
        /// accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)]
        public virtual extern short BlockingCExprEval([MarshalAs(UnmanagedType.BStr), In] string expression, [MarshalAs(UnmanagedType.Interface), In] DspValue result);
        /// <summary>
        /// fullFilePathName travels as a BSTR. symbolsOnly defaults to false, so
        /// RequestFileLoad(path) is compiled as RequestFileLoad(path, false).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(54)]
        public virtual extern void RequestFileLoad([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [Optional, In, DefaultParameterValue(false)] bool symbolsOnly);
        /// <summary>
        /// Here Length is a DspValue, not an int as in CreateDspMemory. PageNumber comes first,
        /// ahead of startAddress, while CreateDspMemory takes its page last. get_MemoryWritable has
        /// the same argument order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue Length);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(57)]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        /// <summary>
        /// The range is given by start and end DspValue addresses rather than a length. The two
        /// access flags are marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(58)]
        public virtual extern void ModifyMemoryMap([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue endAddress, [In] short PageNumber, [MarshalAs(UnmanagedType.VariantBool), In] bool readable, [In, MarshalAs(UnmanagedType.VariantBool)] bool writable);
        /// <summary>
        /// Returns a VARIANT_BOOL and takes the symbol name as a BSTR along with a caller-supplied
        /// DspValue.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(59)]
        public virtual extern bool GetSymbolValue([In, MarshalAs(UnmanagedType.BStr)] string symbolName, [MarshalAs(UnmanagedType.Interface), In] DspValue symbolValue);
        /// <summary>
        /// FindSymbol takes a page number, while FindFuncNameByAddr below takes only the address.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
        public virtual extern string FindSymbol([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)]
        public virtual extern string FindFuncNameByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue memAddr);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)]
        public virtual extern string FindFuncNameByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(63)]
        public virtual extern void GetEntryPoint([MarshalAs(UnmanagedType.Interface), In] DspValue entryPoint);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(64)]
        public virtual extern string GetFileLoaded();
        /// <summary>
        /// Each object getter returns a COM interface that the runtime wraps. The native object
        /// stays referenced until that wrapper is collected or released.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(65)]
        public virtual extern Symbols GetSymbols();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(66)]
        public virtual extern LoadedSections GetLoadedSections();
        /// <summary>
        /// The DspTaskStatus enum is marshaled as a 4-byte I4. GetTaskRunningState2 and
        /// GetTaskRunningState3 return the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(68)]
        public virtual extern PinConnect GetPinConnect();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(69)]
        public virtual extern PortConnect GetPortConnect();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)]
        public virtual extern PipeLine GetPipeLine();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(71)]
        public virtual extern void ClockStep();
        /// <summary>
        /// The mode is a plain int with no MarshalAs, which matches the default 4-byte marshaling.
        /// GetSimMode returns the same int type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(72)]
        public virtual extern void SetSimMode([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(73)]
        public virtual extern int GetSimMode();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(74)]
        public virtual extern DisAssemble CreateDisAssemble();
        /// <summary>
        /// Takes a DspMemory from CreateDspMemory, a VARIANT_BOOL byLoadAddr, and the section name
        /// as a BSTR. None of these arguments is optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(79)]
        public virtual extern void ReadSectionDataFromFile([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, MarshalAs(UnmanagedType.VariantBool)] bool byLoadAddr, [In, MarshalAs(UnmanagedType.BStr)] string sectionName);
        /// <summary>
        /// condition is marked optional, but the required nIterations follows it. A positional call
        /// must therefore still supply condition, while a call that names nIterations can leave it
        /// off.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(80)]
        public virtual extern void MultipleRun([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
        /// <summary>
        /// Repeats the step count as an int. The MultipleStepOver, MultipleStepOut, Src and Asm
        /// multiple-step calls below take the same single argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(81)]
        public virtual extern void MultipleStepInto([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(82)]
        public virtual extern void MultipleStepOver([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(83)]
        public virtual extern void MultipleStepOut([In] int nIterations);
        /// <summary>
        /// Paired with IsContinuousRefreshEnabled. Both carry the flag as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(87)]
        public virtual extern void EnableContinuousRefresh([In, MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(88)]
        public virtual extern bool IsContinuousRefreshEnabled();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(89)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(90)]
        public virtual extern void Restart();
        /// <summary>
        /// The three out parameters are filled when the call returns. The two BSTRs are copied into
        /// managed strings and lineNumber comes back as an int. If the call throws, no out value is
        /// usable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(91)]
        public virtual extern void FindFuncInfoByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue memAddr, [MarshalAs(UnmanagedType.BStr), Out] out string funcName, [MarshalAs(UnmanagedType.BStr), Out] out string srcFileName, [Out] out int lineNumber);
        /// <summary>
        /// Replaces the two access flags of ModifyMemoryMap with an attribute BSTR and an int
        /// waitState, and returns an int. Start and end are still DspValue addresses and the page
        /// is a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(92)]
        public virtual extern int ModifyMemoryMapEx([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue endAddress, [In] short PageNumber, [MarshalAs(UnmanagedType.BStr), In] string attribute, [In] int waitState);
        /// <summary>
        /// The enable flag is a VARIANT_BOOL, and the int result is marshaled explicitly as I4.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(93)]
        public virtual extern int EnableMemoryMap([In, MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(94)]
        public virtual extern ProfileManager GetProfileManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(95)]
        public virtual extern SymbolManager GetSymbolManager();
        /// <summary>
        /// Takes a program address as a DspValue and returns the size as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(96)]
        public virtual extern int GetOpcodeSizeAt([In, MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        /// <summary>
        /// The Src and Asm step calls take no arguments. Each has a Multiple form below that takes
        /// an int iteration count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(97)]
        public virtual extern void SrcStepInto();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(98)]
        public virtual extern void AsmStepInto();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(99)]
        public virtual extern void SrcStepOver();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern void AsmStepOver();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(101)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(102)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(103)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(104)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        /// <summary>
        /// sMessage travels as a BSTR. UnPauseCPU takes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(105)]
        public virtual extern void PauseCPU([MarshalAs(UnmanagedType.BStr), In] string sMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(106)]
        public virtual extern void UnPauseCPU();
        /// <summary>
        /// registerId is an int, the same type CreateDspRegister takes for firstRegisterId.
        /// get_DspRegisterNameAtIndex instead takes a uint index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(107)]
        public virtual extern string get_DspRegisterName([In] int registerId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(108)]
        public virtual extern int get_DspRegisterSize([In] int registerId);
        /// <summary>
        /// Both results are out ints. pageNo is an int here, while the page queries take a short,
        /// so passing it to get_NameOfPage needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(109)]
        public virtual extern void MemMapDspRegisterAddr([In, MarshalAs(UnmanagedType.BStr)] string strRegisterName, [Out] out int addr, [Out] out int pageNo);
        /// <summary>
        /// Takes seven arguments, none optional, so condition must always be passed. inout is a
        /// VARIANT_BOOL. Unlike AddProbePointByLine, it takes no connectTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        public virtual extern void AddProbePointFileIOByLine([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [MarshalAs(UnmanagedType.Interface), In] DspValue ioAddr, [In] int ioLength, [In, MarshalAs(UnmanagedType.VariantBool)] bool inout, [In, MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [MarshalAs(UnmanagedType.BStr), In] string condition);
        /// <summary>
        /// The address form of the call above: it ends with a DspValue named profileAddr in place
        /// of the file and line pair, followed by a required condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(111)]
        public virtual extern void AddProbePointFileIO([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [MarshalAs(UnmanagedType.Interface), In] DspValue ioAddr, [In] int ioLength, [In, MarshalAs(UnmanagedType.VariantBool)] bool inout, [MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr, [MarshalAs(UnmanagedType.BStr), In] string condition);
        /// <summary>
        /// Returns a DspValue built on the native side from a start address and an enabled flag.
        /// The ByLine form below returns an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(112)]
        public virtual extern DspValue get_NextBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In, MarshalAs(UnmanagedType.VariantBool)] bool enabled);
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(113)]
        public virtual extern int get_NextBreakPointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineStartNumber, [In, MarshalAs(UnmanagedType.VariantBool)] bool enabled);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(114)]
        public virtual extern DspValue get_NextProbePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In, MarshalAs(UnmanagedType.VariantBool)] bool enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(115)]
        public virtual extern int get_NextProbePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [MarshalAs(UnmanagedType.I4), In] int lineStartNumber, [In, MarshalAs(UnmanagedType.VariantBool)] bool enabled);
        /// <summary>
        /// Takes no arguments. TargetDisconnect2 below adds bRemoveAll, which defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(116)]
        public virtual extern void TargetConnect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(117)]
        public virtual extern void TargetDisconnect();
        /// <summary>
        /// Adds bRemovingDebugState, which defaults to false, to RequestMemoryRead's arguments.
        /// RequestMemoryRead2(mem) is compiled as RequestMemoryRead2(mem, false, false), and
        /// RequestMemoryWrite2(mem) as RequestMemoryWrite2(mem, true, false).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)]
        public virtual extern void RequestMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(121)]
        public virtual extern void RequestMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [Optional, DefaultParameterValue(true), In] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(122)]
        public virtual extern void RequestRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [Optional, DefaultParameterValue(false), In] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(123)]
        public virtual extern void RequestRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [Optional, DefaultParameterValue(true), In] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        /// <summary>
        /// Like BlockingMemoryRead, but with the trailing bRemovingDebugState flag, which defaults
        /// to false. The other three Blocking...2 calls follow the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(124)]
        public virtual extern bool BlockingMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(125)]
        public virtual extern bool BlockingMemoryWrite2([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [Optional, DefaultParameterValue(true), In] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(126)]
        public virtual extern bool BlockingRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [Optional, DefaultParameterValue(false), In] bool broadcast, [Optional, DefaultParameterValue(false), In] bool bRemovingDebugState);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(127)]
        public virtual extern bool BlockingRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        /// <summary>
        /// Takes no arguments. GetTaskRunningState3 adds two out flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(128)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        /// <summary>
        /// FreeRun and RestoreDebugState take no arguments and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(129)]
        public virtual extern void FreeRun();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)]
        public virtual extern void RestoreDebugState();
        /// <summary>
        /// The location is a BSTR expression, not an address. condition defaults to the empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(131)]
        public virtual extern void AddBreakPointByExpression([In, MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// Like AddProbePoint, it takes connectTo first. The location here is a BSTR expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(132)]
        public virtual extern void AddProbePointByExpression([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr), In] string probeptExpression, [Optional, DefaultParameterValue(""), In, MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// The index is a uint, not the int registerId that get_DspRegisterName takes, so an int
        /// needs a cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(134)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(135)]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);
        /// <summary>
        /// Omitting bRemoveAll passes true, so TargetDisconnect2() is compiled as
        /// TargetDisconnect2(true).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(138)]
        public virtual extern void TargetDisconnect2([In, Optional, DefaultParameterValue(true)] bool bRemoveAll);
        /// <summary>
        /// The page is a ushort here, not the short the other page calls take. The bool return and
        /// both out bools have no MarshalAs, so COM interop marshals them as VARIANT_BOOL by
        /// default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(139)]
        public virtual extern bool FindMemoryMapSection([In, MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In, MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue pEndAddress, [Out] out bool bReadable, [Out] out bool bWriteable);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(141)]
        public virtual extern void LowPowerRun();
        /// <summary>
        /// Returns the I4 DspTaskStatus and fills two out bools. Without MarshalAs these are
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(142)]
        public virtual extern DspTaskStatus GetTaskRunningState3([Out] out bool vbPowered, [Out] out bool vbSecure);
    }
}
