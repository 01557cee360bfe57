/*
 * Declares a managed COM wrapper for the coclass registered under the given GUID, so `new
 * DspUser10Class()` creates the COM object and each method call crosses into it. Every member is
 * an extern stub with no managed body. The runtime forwards each call to the COM object,
 * marshalling strings as BSTRs and object arguments as COM interface pointers. Callers first
 * obtain DspValue, DspMemory and DspRegister objects from the Create* factories. They then pass
 * those objects as [In] interface arguments to the read, write, breakpoint, probe, profile, symbol
 * and memory-map calls. Execution control, the suffixed "2" and "3" overloads and the events
 * reached through IDspUserEvents10_Event all act on the same COM object.
 */
namespace CodeComposer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so the members are reached
    /// through IDspUser, DspUser10 and the event interface listed here. ComSourceInterfaces names
    /// IDspUserEvents10 as the outgoing event interface, and IDspUserEvents10_Event is how managed
    /// handlers are attached to the COM object's events. The methods are virtual, so a subclass can
    /// override one, but the base behaviour is the runtime's forwarding and not code in this class.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IDspUserEvents10)), Guid("CD917E5B-FA19-40DF-9A63-7FAC4896F4B8"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DspUser10Class : IDspUser, DspUser10, IDspUserEvents10_Event
    {
        /// <summary>
        /// Optional together with DefaultParameterValue lets C# callers omit trailing arguments.
        /// CreateDspMemory(addr) is sent as Length 1 and PageNumber 0, and CreateDspMemory(addr,
        /// 16) as Length 16 and PageNumber 0. startAddress is itself a DspValue, so one must
        /// already exist, for example from CreateDspValue.
        /// </summary>
        [DispId(1)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, Optional, DefaultParameterValue(1)] int Length, [In, Optional, DefaultParameterValue((short) 0)] short PageNumber);
        [DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In, Optional, DefaultParameterValue(1)] int Length);
        /// <summary>
        /// Factory for the DspValue objects that many other calls take as addresses, lengths,
        /// program counters or results; initVal is sent as 0 when omitted.
        /// </summary>
        [DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In, Optional, DefaultParameterValue(0)] int initVal);
        /// <summary>
        /// Request* transfers return nothing, so the return value tells a caller nothing about the
        /// outcome; the Blocking* counterparts below return a bool instead. Reads default broadcast
        /// to false and writes to true, so RequestMemoryWrite(mem) is sent with broadcast true
        /// while RequestMemoryRead(mem) is sent with false.
        /// </summary>
        [DispId(4)]
        public virtual extern void RequestMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast);
        [DispId(5)]
        public virtual extern void RequestMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        [DispId(6)]
        public virtual extern void RequestRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(false)] bool broadcast);
        [DispId(7)]
        public virtual extern void RequestRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        /// <summary>
        /// The four Blocking transfers take the same arguments and the same broadcast defaults as
        /// their Request counterparts, differing only in returning a bool from the COM object.
        /// </summary>
        [DispId(8)]
        public virtual extern bool BlockingMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast);
        [DispId(9)]
        public virtual extern bool BlockingMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        [DispId(10)]
        public virtual extern bool BlockingRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(false)] bool broadcast);
        [DispId(11)]
        public virtual extern bool BlockingRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast);
        /// <summary>
        /// Run and the step, halt, reset and animate calls that follow return nothing; condition is
        /// a BSTR that is sent as an empty string when omitted.
        /// </summary>
        [DispId(12)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(13)]
        public virtual extern void Halt();
        [DispId(14)]
        public virtual extern void StepInto();
        [DispId(15)]
        public virtual extern void StepOver();
        [DispId(0x10)]
        public virtual extern void StepOut();
        [DispId(0x11)]
        public virtual extern void Reset();
        [DispId(0x12)]
        public virtual extern void Animate();
        /// <summary>
        /// The PC and FP getters return void and take a caller-created DspValue, so the value can
        /// only come back through that object, which must be created before the call.
        /// </summary>
        [DispId(0x13)]
        public virtual extern void GetPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [DispId(20)]
        public virtual extern void GetFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        [DispId(0x15)]
        public virtual extern void GetLocalPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        [DispId(0x16)]
        public virtual extern void GetLocalFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        /// <summary>
        /// Takes the pc and fp pair in one call, matching the separate GetLocalPC and GetLocalFP
        /// getters above.
        /// </summary>
        [DispId(0x17)]
        public virtual extern void SetLocalFrame([In, MarshalAs(UnmanagedType.Interface)] DspValue pc, [In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        /// <summary>
        /// The get_ prefixed methods here and below are accessors of parameterized COM properties,
        /// surfaced as plain methods because C# has no named indexed properties; these three are
        /// keyed by page number.
        /// </summary>
        [DispId(0x1c)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([In] short PageNumber);
        [DispId(0x1d)]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);
        [DispId(30)]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);
        [DispId(0x1f)]
        public virtual extern void ReadProfileClock([In, MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        /// <summary>
        /// Breakpoint, probe and profile points each come in an address form taking a DspValue and
        /// a ByLine form taking a source file name and line number, with matching Remove and
        /// get_*Set queries. Changing one form usually means checking its twin.
        /// </summary>
        [DispId(0x21)]
        public virtual extern void AddBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(0x22)]
        public virtual extern void AddBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(0x23)]
        public virtual extern void RemoveBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        [DispId(0x24)]
        public virtual extern void RemoveBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x25)]
        public virtual extern bool get_BreakPointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        [DispId(0x26)]
        public virtual extern bool get_BreakPointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Probe point adders and removers also take an IDspUser connectTo, which can be another
        /// DspUser10Class since this class implements IDspUser. The get_ProbePointSet queries take
        /// no connectTo.
        /// </summary>
        [DispId(0x27)]
        public virtual extern void AddProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(40)]
        public virtual extern void AddProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(0x29)]
        public virtual extern void RemoveProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [DispId(0x2a)]
        public virtual extern void RemoveProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x2b)]
        public virtual extern bool get_ProbePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        [DispId(0x2c)]
        public virtual extern bool get_ProbePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// Profile points take no condition argument, unlike the breakpoint and probe point adders.
        /// </summary>
        [DispId(0x2d)]
        public virtual extern void AddProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [DispId(0x2e)]
        public virtual extern void AddProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x2f)]
        public virtual extern void RemoveProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [DispId(0x30)]
        public virtual extern void RemoveProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x31)]
        public virtual extern bool get_ProfilePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        [DispId(50)]
        public virtual extern bool get_ProfilePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        /// <summary>
        /// RequestCExprEval returns nothing. BlockingCExprEval returns a short code and takes the
        /// result DspValue as an argument. A short of that kind is what get_CEvalErrorMessage
        /// accepts and turns into text.
        /// </summary>
        [DispId(0x33)]
        public virtual extern void RequestCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression);
        [DispId(0x34)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);
        [DispId(0x35)]
        public virtual extern short BlockingCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression, [In, MarshalAs(UnmanagedType.Interface)] DspValue result);
        [DispId(0x36)]
        public virtual extern void RequestFileLoad([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In, Optional, DefaultParameterValue(false)] bool symbolsOnly);
        /// <summary>
        /// Start and length are both DspValue objects here rather than ints, so a range query needs
        /// two values created beforehand. The page comes first, unlike ModifyMemoryMap, which takes
        /// PageNumber after the end address.
        /// </summary>
        [DispId(0x38)]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        [DispId(0x39)]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        [DispId(0x3a)]
        public virtual extern void ModifyMemoryMap([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        /// <summary>
        /// The bool is the call's only direct outcome; any symbol value comes back through the
        /// DspValue passed in.
        /// </summary>
        [DispId(0x3b)]
        public virtual extern bool GetSymbolValue([In, MarshalAs(UnmanagedType.BStr)] string symbolName, [In, MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        [DispId(60)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindSymbol([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        [DispId(0x3d)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        [DispId(0x3e)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        [DispId(0x3f)]
        public virtual extern void GetEntryPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        [DispId(0x40)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        /// <summary>
        /// These accessors hand out further COM objects, returned as interface pointers and wrapped
        /// by the runtime for managed use.
        /// </summary>
        [DispId(0x41)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.Symbols GetSymbols();
        [DispId(0x42)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.LoadedSections GetLoadedSections();
        [DispId(0x43)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        [DispId(0x44)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.PinConnect GetPinConnect();
        [DispId(0x45)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.PortConnect GetPortConnect();
        [DispId(70)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.PipeLine GetPipeLine();
        [DispId(0x47)]
        public virtual extern void ClockStep();
        [DispId(0x48)]
        public virtual extern void SetSimMode([In] int mode);
        [DispId(0x49)]
        public virtual extern int GetSimMode();
        [DispId(0x4a)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.DisAssemble CreateDisAssemble();
        [DispId(0x4f)]
        public virtual extern void ReadSectionDataFromFile([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In, MarshalAs(UnmanagedType.BStr)] string sectionName);
        /// <summary>
        /// condition is marked optional but precedes the required nIterations. C# callers must
        /// therefore pass condition positionally or skip it with a named argument, as in
        /// MultipleRun(nIterations: 5).
        /// </summary>
        [DispId(80)]
        public virtual extern void MultipleRun([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
        [DispId(0x51)]
        public virtual extern void MultipleStepInto([In] int nIterations);
        [DispId(0x52)]
        public virtual extern void MultipleStepOver([In] int nIterations);
        [DispId(0x53)]
        public virtual extern void MultipleStepOut([In] int nIterations);
        [DispId(0x57)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);
        [DispId(0x58)]
        public virtual extern bool IsContinuousRefreshEnabled();
        [DispId(0x59)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.OnChipAnalysis GetOnChipAnalysis();
        [DispId(90)]
        public virtual extern void Restart();
        /// <summary>
        /// Unlike most lookups here, this one returns three results through out parameters: the
        /// function name and source file as BSTRs converted to strings, and the line number as an
        /// int.
        /// </summary>
        [DispId(0x5b)]
        public virtual extern void FindFuncInfoByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        /// <summary>
        /// Extended form of ModifyMemoryMap that takes a string attribute and an int waitState
        /// instead of readable and writable flags, and returns an int rather than void.
        /// </summary>
        [DispId(0x5c)]
        public virtual extern int ModifyMemoryMapEx([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In, MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
        [DispId(0x5d)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);
        [DispId(0x5e)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.ProfileManager GetProfileManager();
        [DispId(0x5f)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CodeComposer.SymbolManager GetSymbolManager();
        [DispId(0x60)]
        public virtual extern int GetOpcodeSizeAt([In, MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        [DispId(0x61)]
        public virtual extern void SrcStepInto();
        [DispId(0x62)]
        public virtual extern void AsmStepInto();
        [DispId(0x63)]
        public virtual extern void SrcStepOver();
        [DispId(100)]
        public virtual extern void AsmStepOver();
        [DispId(0x65)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);
        [DispId(0x66)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);
        [DispId(0x67)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);
        [DispId(0x68)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        [DispId(0x69)]
        public virtual extern void PauseCPU([In, MarshalAs(UnmanagedType.BStr)] string sMessage);
        [DispId(0x6a)]
        public virtual extern void UnPauseCPU();
        [DispId(0x6b)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([In] int registerId);
        [DispId(0x6c)]
        public virtual extern int get_DspRegisterSize([In] int registerId);
        /// <summary>
        /// Returns the address and page of a named register through two out ints rather than
        /// through DspValue objects.
        /// </summary>
        [DispId(0x6d)]
        public virtual extern void MemMapDspRegisterAddr([In, MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        /// <summary>
        /// File I/O probe points come in a ByLine form and an address form. In both, condition has
        /// no default, so it must be passed.
        /// </summary>
        [DispId(110)]
        public virtual extern void AddProbePointFileIOByLine([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(0x6f)]
        public virtual extern void AddProbePointFileIO([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// The address form returns a DspValue while the ByLine form returns a line number as an
        /// int; both take a starting position and an enabled flag.
        /// </summary>
        [DispId(0x70)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
        [DispId(0x71)]
        public virtual extern int get_NextBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        [DispId(0x72)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
        [DispId(0x73)]
        public virtual extern int get_NextProbePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        [DispId(0x74)]
        public virtual extern void TargetConnect();
        [DispId(0x75)]
        public virtual extern void TargetDisconnect();
        /// <summary>
        /// The "2" transfer variants add bRemovingDebugState after broadcast, defaulting to false.
        /// With both omitted, RequestMemoryWrite2(mem) is sent with broadcast true and
        /// bRemovingDebugState false, the same as RequestMemoryWrite(mem) plus that flag.
        /// </summary>
        [DispId(120)]
        public virtual extern void RequestMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x79)]
        public virtual extern void RequestMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(true)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7a)]
        public virtual extern void RequestRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(false)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7b)]
        public virtual extern void RequestRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7c)]
        public virtual extern bool BlockingMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(false)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7d)]
        public virtual extern bool BlockingMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In, Optional, DefaultParameterValue(true)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7e)]
        public virtual extern bool BlockingRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(false)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x7f)]
        public virtual extern bool BlockingRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In, Optional, DefaultParameterValue(true)] bool broadcast, [In, Optional, DefaultParameterValue(false)] bool bRemovingDebugState);
        [DispId(0x80)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        [DispId(0x81)]
        public virtual extern void FreeRun();
        [DispId(130)]
        public virtual extern void RestoreDebugState();
        /// <summary>
        /// Expression forms of the breakpoint and probe point adders take a BSTR expression in
        /// place of an address or a file and line.
        /// </summary>
        [DispId(0x83)]
        public virtual extern void AddBreakPointByExpression([In, MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        [DispId(0x84)]
        public virtual extern void AddProbePointByExpression([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string condition);
        /// <summary>
        /// Takes an unsigned index rather than the int register id used by get_DspRegisterName, so
        /// the two lookups are keyed differently.
        /// </summary>
        [DispId(0x86)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        [DispId(0x87)]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);
        /// <summary>
        /// bRemoveAll defaults to true, so TargetDisconnect2() is sent with true; TargetDisconnect
        /// above takes no argument at all.
        /// </summary>
        [DispId(0x8a)]
        public virtual extern void TargetDisconnect2([In, Optional, DefaultParameterValue(true)] bool bRemoveAll);
        /// <summary>
        /// The lookup address is a DspValue and the page a ushort, unlike the short page used
        /// elsewhere. The section bounds are passed as DspValue arguments, readability and
        /// writability come back as out bools, and the bool return is the direct outcome.
        /// </summary>
        [DispId(0x8b)]
        public virtual extern bool FindMemoryMapSection([In, MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In, MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        [DispId(0x8d)]
        public virtual extern void LowPowerRun();
        /// <summary>
        /// All three GetTaskRunningState calls return DspTaskStatus; this one also returns
        /// vbPowered and vbSecure through out parameters.
        /// </summary>
        [DispId(0x8e)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
