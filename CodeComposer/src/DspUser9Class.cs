/*
 * Wraps a COM-created debugger object for .NET. Every member is an extern method whose body the
 * runtime supplies by forwarding the call to the COM object. Work flows through small COM objects
 * that the class itself hands out. CreateDspValue makes the DspValue holders that most address,
 * PC, frame, symbol and result arguments take, and CreateDspMemory and CreateDspRegister wrap
 * ranges that the read and write methods then move. Transfers come in a Request form that returns
 * void and a Blocking form that returns bool; broadcast defaults to false for reads and true for
 * writes. Several Get methods return further interface objects rather than plain values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    /// <summary>
    /// Because the class has ComImport and a Guid, `new DspUser9Class()` activates the COM class
    /// with that CLSID instead of running managed construction code. ClassInterfaceType.None means
    /// no class interface of its own is exposed, so COM sees the object only through the interfaces
    /// it implements. The ComSourceInterfaces string names the outgoing event interface. That
    /// string uses the attribute's format of names separated by null characters and ended by a
    /// double null, so keep the trailing "\0\0" when editing it.
    /// </summary>
    [ComImport()]
    [Guid("9DE180C9-BCD7-4ADD-B7B3-D0EFD5D29A28")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("CodeComposer.IDspUserEvents9\0\0")]
    public class DspUser9Class : IDspUser, DspUser9, IDspUserEvents9_Event
    {

        /// <summary>
        /// InternalCall with MethodCodeType.Runtime on an extern method means there is no managed
        /// body; the runtime routes the call to the COM object. DispId is the dispatch id used for
        /// late-bound calls, so changing a DispId sends those calls to a different server member.
        /// With its defaults, CreateDspMemory(addr) is the same as CreateDspMemory(addr, 1, 0):
        /// Length 1 on page 0. The start address must already be a DspValue, so the usual order is
        /// CreateDspValue, then this call, then a read or write method.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = (short)0);
    
        /// <summary>
        /// With the default Length of 1 the object covers only firstRegisterId. The ids are the
        /// same int kind that get_DspRegisterName and get_DspRegisterSize take, so a name can be
        /// looked up for any id passed here.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);
    
        /// <summary>
        /// Factory for the DspValue objects that most other members take as addresses, lengths or
        /// holders for results. dspValueType picks the kind from enumDspValueType, and initVal
        /// defaults to 0, so CreateDspValue(t) starts at zero.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);
    
        /// <summary>
        /// This method returns void, so the call itself reports neither success nor data; anything
        /// read can only come back through the Mem object. broadcast defaults to false here, the
        /// opposite of the write methods.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryRead([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
    
        /// <summary>
        /// broadcast defaults to true here and in every write method of this class, so a call that
        /// passes only Mem broadcasts. Pass false explicitly to turn that off.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryWrite([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
    
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterRead([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
    
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterWrite([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
    
        /// <summary>
        /// Takes the same arguments and defaults as RequestMemoryRead, but returns a bool. That
        /// return value is the only result flag on the read path; the Request form has none.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryRead([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
    
        /// <summary>
        /// This is the write counterpart that returns a bool; broadcast again defaults to true.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryWrite([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
    
        /// <summary>
        /// Register counterpart of BlockingMemoryRead. The DspRegister should come from
        /// CreateDspRegister.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterRead([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
    
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterWrite([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
    
        /// <summary>
        /// condition is marshaled as a BSTR and defaults to the empty string. The condition
        /// parameters of AddBreakPoint, AddProbePoint and their by-line and by-expression forms
        /// share the same default.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Run([In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Halt();
    
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StepInto();
    
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StepOver();
    
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StepOut();
    
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Reset();
    
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Animate();
    
        /// <summary>
        /// The method returns void and marks the DspValue as [In]. [In] applies to the interface
        /// pointer, not to the object behind it, so a result can only reach the caller through the
        /// state of the object passed in. Create that object with CreateDspValue first.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetPC([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
    
        /// <summary>
        /// Follows the same pattern as GetPC: the caller supplies the DspValue, and the method
        /// returns nothing.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetFP([In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
    
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetLocalPC([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc);
    
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetLocalFP([In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
    
        /// <summary>
        /// Takes pc and fp as a pair, of the same DspValue kind that GetLocalPC and GetLocalFP
        /// receive.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetLocalFrame([In] [MarshalAs(UnmanagedType.Interface)] DspValue pc, [In] [MarshalAs(UnmanagedType.Interface)] DspValue fp);
    
        /// <summary>
        /// A get_ name with SpecialName is how a COM property that takes arguments appears here,
        /// since C# can declare such a property only as an indexer; call it as an ordinary method.
        /// PageNumber is the same short page index used by CreateDspMemory and the memory-map
        /// methods.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
    
        /// <summary>
        /// Per-page query returning a short, so each page number may report its own width.
        /// get_AddrSizeInBits and get_AddressableDataSizeInBits have the same shape.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
    
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
    
        /// <summary>
        /// The tick count comes back only through the passed DspValue, since the method returns
        /// void.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ReadProfileClock([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
    
        /// <summary>
        /// Sets a breakpoint by address. AddBreakPointByLine and AddBreakPointByExpression take a
        /// file and line or an expression string instead. get_BreakPointSet and
        /// get_BreakPointSetByLine query by the address and file/line keys.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        /// <summary>
        /// To remove a point, pass an address of the same kind used to add it; the by-line form
        /// below takes the file name and line instead.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
    
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// Parameterized property getter; it returns true or false for the given address DspValue.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_BreakPointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
    
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_BreakPointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// connectTo is another IDspUser passed as a COM interface pointer. The RemoveProbePoint
        /// methods need that same connectTo along with the address or file and line, so keep a
        /// reference to it if the probe point will be removed later.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProbePoint([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProbePointByLine([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        /// <summary>
        /// Takes the same pair of keys as AddProbePoint, but without a condition.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveProbePoint([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
    
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveProbePointByLine([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// Unlike the Add and Remove methods, this query takes only the address, with no connectTo.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProbePointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
    
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProbePointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// Profile points use the same address or file/line keys as breakpoints, but take no
        /// condition string.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProfilePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
    
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProfilePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveProfilePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
    
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveProfilePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// Parameterized getter for the address form; get_ProfilePointSetByLine below takes the
        /// file and line instead.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProfilePointSet([In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
    
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProfilePointSetByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// Takes only the expression and returns void, so this call yields no value.
        /// BlockingCExprEval is the form that writes into a DspValue and returns a short code.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestCExprEval([In] [MarshalAs(UnmanagedType.BStr)] string expression);
    
        /// <summary>
        /// Takes a short code of the same type that BlockingCExprEval returns, so that result can
        /// be passed straight in.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
    
        /// <summary>
        /// The evaluated value goes into result, which the caller creates beforehand; the short
        /// return value is separate from that value.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short BlockingCExprEval([In] [MarshalAs(UnmanagedType.BStr)] string expression, [In] [MarshalAs(UnmanagedType.Interface)] DspValue result);
    
        /// <summary>
        /// symbolsOnly defaults to false, so RequestFileLoad(path) passes false. The path crosses
        /// as a BSTR.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestFileLoad([In] [MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In] bool symbolsOnly = false);
    
        /// <summary>
        /// Here Length is a DspValue rather than the int that CreateDspMemory takes, and PageNumber
        /// comes first instead of last. get_MemoryWritable has the same argument order.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue Length);
    
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue Length);
    
        /// <summary>
        /// The range is given as start and end addresses rather than start plus length, with
        /// separate readable and writable flags. ModifyMemoryMapEx takes an attribute string and a
        /// wait-state count instead of the flags, and returns an int.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ModifyMemoryMap([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
    
        /// <summary>
        /// Returns a bool, and the symbol's value goes into symbolValue, which the caller supplies.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool GetSymbolValue([In] [MarshalAs(UnmanagedType.BStr)] string symbolName, [In] [MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
    
        /// <summary>
        /// Works in the other direction from GetSymbolValue: it takes an address and page and
        /// returns a name as a BSTR converted to a .NET string.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindSymbol([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
    
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
    
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
    
        /// <summary>
        /// The entry point is delivered only through the caller's DspValue.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetEntryPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
    
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
    
        /// <summary>
        /// Returns another COM interface object; the methods from here to GetPipeLine hand out
        /// helper objects rather than values.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Symbols GetSymbols();
    
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSections GetLoadedSections();
    
        /// <summary>
        /// DspTaskStatus has no MarshalAs, so it crosses with default marshaling. The 2 and 3
        /// variants below return the same type.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern DspTaskStatus GetTaskRunningState();
    
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PinConnect GetPinConnect();
    
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PortConnect GetPortConnect();
    
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PipeLine GetPipeLine();
    
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ClockStep();
    
        /// <summary>
        /// SetSimMode and GetSimMode exchange a plain int mode in both directions.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetSimMode([In] int mode);
    
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetSimMode();
    
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DisAssemble CreateDisAssemble();
    
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ReadSectionDataFromFile([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In] [MarshalAs(UnmanagedType.BStr)] string sectionName);
    
        /// <summary>
        /// C# does not allow an optional parameter before a required one, so the default for
        /// condition is written with Optional and DefaultParameterValue. Callers keep the default
        /// by naming the other argument, for example MultipleRun(nIterations: 3).
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleRun([Optional, DefaultParameterValue("")][In] [MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
    
        /// <summary>
        /// nIterations is the repeat count. The Multiple step methods below all take it as an int.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleStepInto([In] int nIterations);
    
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleStepOver([In] int nIterations);
    
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleStepOut([In] int nIterations);
    
        /// <summary>
        /// Setter half of a pair; IsContinuousRefreshEnabled returns the flag.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);
    
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsContinuousRefreshEnabled();
    
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
    
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Restart();
    
        /// <summary>
        /// Three out parameters that the marshaler assigns on return. The two strings come back as
        /// BSTRs converted to .NET strings, and lineNumber as an int.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FindFuncInfoByAddr([In] [MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
    
        /// <summary>
        /// Unlike ModifyMemoryMap, this form returns an int.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int ModifyMemoryMapEx([In] [MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] [MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
    
        /// <summary>
        /// Takes a single bool and returns an int.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);
    
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ProfileManager GetProfileManager();
    
        [DispId(95)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();
    
        /// <summary>
        /// The address crosses as a DspValue, and the size comes back as an int.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetOpcodeSizeAt([In] [MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
    
        /// <summary>
        /// Src and Asm forms of step into and step over, each with a Multiple version that takes
        /// nIterations.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SrcStepInto();
    
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AsmStepInto();
    
        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SrcStepOver();
    
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AsmStepOver();
    
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
    
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
    
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
    
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
    
        /// <summary>
        /// Takes a BSTR message. UnPauseCPU takes no arguments.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PauseCPU([In] [MarshalAs(UnmanagedType.BStr)] string sMessage);
    
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UnPauseCPU();
    
        /// <summary>
        /// Keyed by the int register id used by CreateDspRegister. get_DspRegisterNameAtIndex takes
        /// a uint index instead.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([In] int registerId);
    
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern int get_DspRegisterSize([In] int registerId);
    
        /// <summary>
        /// The register name goes in as a BSTR, and the address and page number come back as out
        /// ints.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MemMapDspRegisterAddr([In] [MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
    
        /// <summary>
        /// Has no default values, unlike most condition parameters in this class, so every argument
        /// including condition must be passed.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProbePointFileIOByLine([In] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In] [MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In] [MarshalAs(UnmanagedType.BStr)] string condition);
    
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProbePointFileIO([In] [MarshalAs(UnmanagedType.BStr)] string strFileIO, [In] [MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In] [MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In] [MarshalAs(UnmanagedType.BStr)] string condition);
    
        /// <summary>
        /// Takes a start address and an enabled flag and returns a new DspValue. The by-line form
        /// returns an int line number instead.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
    
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern int get_NextBreakPointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
    
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([In] [MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
    
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern int get_NextProbePointByLine([In] [MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
    
        /// <summary>
        /// TargetConnect and TargetDisconnect take no arguments; TargetDisconnect2 adds bRemoveAll.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void TargetConnect();
    
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void TargetDisconnect();
    
        /// <summary>
        /// Same as RequestMemoryRead plus bRemovingDebugState, which defaults to false.
        /// RequestMemoryRead2(mem) therefore passes broadcast false and bRemovingDebugState false.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryRead2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
    
        /// <summary>
        /// Write form: broadcast defaults to true and bRemovingDebugState to false, as in every
        /// write 2 method here.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
    
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterRead2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
    
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
    
        /// <summary>
        /// Blocking counterpart of RequestMemoryRead2; it returns a bool like BlockingMemoryRead.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryRead2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
    
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
    
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterRead2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
    
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterWrite2([In] [MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
    
        /// <summary>
        /// Same return type as GetTaskRunningState, with no extra arguments.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
    
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FreeRun();
    
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RestoreDebugState();
    
        /// <summary>
        /// The breakpoint location is an expression string rather than a DspValue address. The
        /// condition defaults to the empty string.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddBreakPointByExpression([In] [MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        /// <summary>
        /// Needs connectTo, like the other AddProbePoint forms.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddProbePointByExpression([In] [MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In] [MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In] [MarshalAs(UnmanagedType.BStr)] string condition = "");
    
        /// <summary>
        /// The index is a uint, unlike the int register id taken by get_DspRegisterName.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
    
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);
    
        /// <summary>
        /// bRemoveAll defaults to true, so TargetDisconnect2() passes true.
        /// </summary>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void TargetDisconnect2([In] bool bRemoveAll = true);
    
        /// <summary>
        /// The page is a ushort here but a short elsewhere. Casting a short of -1 gives 65535, so
        /// only pages 0 to 32767 keep their value between the two. The section bounds go into the
        /// caller's DspValues, and readability and writability come back as outs.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool FindMemoryMapSection([In] [MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In] [MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In] [MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
    
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void LowPowerRun();
    
        /// <summary>
        /// Returns the same DspTaskStatus as GetTaskRunningState, plus two out bools that the
        /// marshaler assigns on return.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
