/*
 * Wraps a creatable COM object that drives a DSP debug target, so managed code can control it.
 * Callers create the object, use the Create* factories to build DspValue, DspMemory and
 * DspRegister objects, and pass those objects into the read, write, breakpoint, symbol and
 * execution-control calls. Every member is a virtual extern method with an InternalCall body, so
 * the runtime forwards each call to the COM object, and a failing HRESULT surfaces as a managed
 * exception rather than a return code. Many getters return void and deliver their result through a
 * DspValue the caller supplies, so such a value must exist before they are called.
 */
namespace CodeComposer {
    
    
    /// <summary>
    /// ComImport with this GUID makes `new DspUser13Class()` create the COM object by its class id
    /// instead of running managed construction code, and FCanCreate marks the type as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so the object is reached
    /// through IDspUser, DspUser13 and the event interface. ComSourceInterfaces names
    /// IDspUserEvents13 as the outgoing interface whose callbacks are surfaced through
    /// IDspUserEvents13_Event.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3B2C6CFD-9A14-4232-A295-6DABD8E7E650")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(CodeComposer.IDspUserEvents13))]
    public class DspUser13Class : CodeComposer.IDspUser, CodeComposer.DspUser13, CodeComposer.IDspUserEvents13_Event {
        
        /// <summary>
        /// Factory for the DspMemory objects that the memory read and write calls consume. Length
        /// and PageNumber are C# optional parameters, so CreateDspMemory(addr) compiles as
        /// CreateDspMemory(addr, 1, 0): a length of 1 on page 0. startAddress is itself a DspValue,
        /// so an address must first be built with CreateDspValue. The result comes back as a COM
        /// interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspMemory CreateDspMemory([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.InAttribute()] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] int Length = 1, [System.Runtime.InteropServices.InAttribute()] short PageNumber = 0);
        
        /// <summary>
        /// Builds the DspRegister object taken by the RequestRegister*, BlockingRegister* and *2
        /// register calls. Omitting Length passes 1, so CreateDspRegister(id) covers only
        /// firstRegisterId. Register ids are plain ints, the same type that get_DspRegisterName and
        /// get_DspRegisterSize accept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspRegister CreateDspRegister([System.Runtime.InteropServices.InAttribute()] int firstRegisterId, [System.Runtime.InteropServices.InAttribute()] int Length = 1);
        
        /// <summary>
        /// Supplies the DspValue instances that most other calls need, either as addresses or as
        /// holders for results from methods that return void, such as GetPC, GetSymbolValue and
        /// BlockingCExprEval. initVal defaults to 0, so CreateDspValue(t) starts the value at 0.
        /// Only a 32-bit int initial value can be given here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspValue CreateDspValue([System.Runtime.InteropServices.InAttribute()] CodeComposer.enumDspValueType dspValueType, [System.Runtime.InteropServices.InAttribute()] int initVal = 0);
        
        /// <summary>
        /// Returns nothing, so the outcome is not reported by a return value, unlike
        /// BlockingMemoryRead, which returns a bool. broadcast defaults to false for reads and true
        /// for writes, so RequestMemoryRead(mem) passes false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void RequestMemoryRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false);
        
        /// <summary>
        /// Takes the same arguments as BlockingMemoryWrite but returns nothing. broadcast defaults
        /// to true here, so RequestMemoryWrite(mem) passes true while RequestMemoryRead(mem) passes
        /// false. Pass the flag explicitly when reads and writes must behave alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void RequestMemoryWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true);
        
        /// <summary>
        /// Register form of RequestMemoryRead that takes a DspRegister from CreateDspRegister
        /// instead of a DspMemory. broadcast again defaults to false, and no result is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void RequestRegisterRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false);
        
        /// <summary>
        /// Register write whose broadcast default of true matches RequestMemoryWrite. The register
        /// set comes from CreateDspRegister, and nothing is returned to report the outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void RequestRegisterWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true);
        
        /// <summary>
        /// Takes the same arguments as RequestMemoryRead but returns a bool, so the caller can test
        /// this call's outcome directly. broadcast defaults to false, as for every read call here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool BlockingMemoryRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false);
        
        /// <summary>
        /// Bool-returning form of RequestMemoryWrite. broadcast defaults to true, so
        /// BlockingMemoryWrite(mem) passes true unless the caller overrides it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern bool BlockingMemoryWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true);
        
        /// <summary>
        /// Bool-returning form of RequestRegisterRead, taking a DspRegister from CreateDspRegister.
        /// broadcast defaults to false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool BlockingRegisterRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false);
        
        /// <summary>
        /// Bool-returning form of RequestRegisterWrite. broadcast defaults to true, in line with
        /// the other write calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool BlockingRegisterWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true);
        
        /// <summary>
        /// condition is an optional BSTR that defaults to the empty string, so Run() still passes a
        /// string argument across the COM boundary. A condition can be given as text without
        /// building any DspValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void Run([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes no arguments and returns nothing, so beyond an exception from a failing HRESULT,
        /// the call reports no outcome to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void Halt();
        
        /// <summary>
        /// Single-step form; MultipleStepInto takes an int count for repeated steps, and
        /// SrcStepInto and AsmStepInto are separate entry points with their own dispatch ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void StepInto();
        
        /// <summary>
        /// Single-step form; the repeated version is MultipleStepOver, and SrcStepOver and
        /// AsmStepOver are separate members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void StepOver();
        
        /// <summary>
        /// Single-step form; MultipleStepOut is the counted version that takes nIterations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void StepOut();
        
        /// <summary>
        /// Takes no arguments. Restart is a separate member with a different dispatch id, so the
        /// two are not aliases at the interop level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Takes no arguments and returns nothing; any outcome can only be observed through other
        /// calls or events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void Animate();
        
        /// <summary>
        /// Returns void, so the program counter value can only arrive in the pc object the caller
        /// passes in, for example one made by CreateDspValue. The reference is marshalled as an
        /// interface pointer, and [In] applies to that pointer, not to the object's contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void GetPC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc);
        
        /// <summary>
        /// Works like GetPC: the frame pointer comes back through the caller-supplied DspValue, not
        /// through a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void GetFP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// SetLocalFrame takes a pc and fp pair of the same DspValue type, so a value read here can
        /// be handed straight back to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void GetLocalPC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc);
        
        /// <summary>
        /// Fills the supplied DspValue in the same way as GetLocalPC; together the two provide the
        /// pair that SetLocalFrame accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void GetLocalFP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// Both arguments are caller-built DspValue objects passed as interface pointers;
        /// GetLocalPC and GetLocalFP take objects of the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void SetLocalFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// Because it needs a page number, this getter is exposed as a get_ method rather than a C#
        /// property, since C# has no named parameterized properties. The returned BSTR becomes a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Per-page value returned as a 16-bit integer (I2). It uses the same short page numbering
        /// as CreateDspMemory and get_NameOfPage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]
        public virtual extern short get_WordSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Per-page address width, marshalled as a 16-bit short like get_WordSizeInBits; a
        /// different page number can return a different width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]
        public virtual extern short get_AddrSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Returns void, so the tick count is delivered only through the profileTickCount object
        /// the caller supplies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void ReadProfileClock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileTickCount);
        
        /// <summary>
        /// The address is a DspValue, and condition defaults to the empty string. RemoveBreakPoint
        /// and get_BreakPointSet take the same bkptAddr type, so one DspValue can add, test and
        /// remove the same breakpoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void AddBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Locates the breakpoint by source file name and line number instead of by address.
        /// RemoveBreakPointByLine and get_BreakPointSetByLine take the same file and line pair.
        /// condition is optional.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void AddBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Address-based removal matching AddBreakPoint; it takes no condition argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void RemoveBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr);
        
        /// <summary>
        /// File and line removal matching AddBreakPointByLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void RemoveBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// The return is marshalled as a 16-bit COM VARIANT_BOOL and converted to a managed bool.
        /// It takes the same DspValue address used by AddBreakPoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_BreakPointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr);
        
        /// <summary>
        /// Line-based test paired with AddBreakPointByLine; it returns a VARIANT_BOOL converted to
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_BreakPointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// connectTo is typed as IDspUser, which this class implements, so a DspUser13Class
        /// instance can be passed. The probe address is a DspValue, and condition defaults to the
        /// empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void AddProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Line-based version of AddProbePoint that keeps the IDspUser connectTo argument ahead of
        /// the file and line pair. condition is optional.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void AddProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes the same connectTo and address pair as AddProbePoint but no condition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void RemoveProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr);
        
        /// <summary>
        /// Removes by connectTo, file and line, mirroring AddProbePointByLine without the
        /// condition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void RemoveProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Unlike the Add and Remove probe calls, this takes no connectTo argument, so the query is
        /// made by address alone. It returns a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_ProbePointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr);
        
        /// <summary>
        /// Line-based test without a connectTo argument; it returns a VARIANT_BOOL converted to
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_ProbePointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Profile points take no condition argument, unlike breakpoints and probe points. The
        /// address is a DspValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void AddProfilePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based form that takes only a file name and a line number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void AddProfilePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Address-based removal matching AddProfilePoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern void RemoveProfilePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based removal matching AddProfilePointByLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern void RemoveProfilePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns a VARIANT_BOOL for the DspValue address given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_ProfilePointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based test returning a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_ProfilePointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Has no result object and no return value, unlike BlockingCExprEval, which writes into a
        /// DspValue and returns a short code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void RequestCExprEval([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// errorCode is a short, the same type that BlockingCExprEval returns, so that return value
        /// can be passed here to get a BSTR message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([System.Runtime.InteropServices.InAttribute()] short errorCode);
        
        /// <summary>
        /// The evaluated value is written into the supplied result object, and the short return
        /// (I2) has the same type as the errorCode argument of get_CEvalErrorMessage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]
        public virtual extern short BlockingCExprEval([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue result);
        
        /// <summary>
        /// The path is passed as a BSTR. symbolsOnly defaults to false, so RequestFileLoad(path)
        /// passes false. GetFileLoaded returns a string path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void RequestFileLoad([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fullFilePathName, [System.Runtime.InteropServices.InAttribute()] bool symbolsOnly = false);
        
        /// <summary>
        /// The range length is a DspValue here rather than an int as in CreateDspMemory, and
        /// PageNumber comes first instead of last. The result is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_MemoryReadable([System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue Length);
        
        /// <summary>
        /// Takes the same argument order as get_MemoryReadable: page, then start, then a DspValue
        /// length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool get_MemoryWritable([System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue Length);
        
        /// <summary>
        /// The range is given as start and end DspValues rather than start plus length, and both
        /// the readable and writable flags are required. ModifyMemoryMapEx takes an attribute
        /// string and a wait state in place of these flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void ModifyMemoryMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue endAddress, [System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] bool readable, [System.Runtime.InteropServices.InAttribute()] bool writable);
        
        /// <summary>
        /// The symbol is looked up by name. The value is written into the supplied symbolValue
        /// object, and a VARIANT_BOOL is returned alongside it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool GetSymbolValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string symbolName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue symbolValue);

        /// <summary>
        /// Reverse lookup from an address and page number to a name returned as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindSymbol([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr, [System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Takes no page number, unlike FindSymbol. FindFuncInfoByAddr returns the function name
        /// together with the source file and line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr);
        
        /// <summary>
        /// Looks up a function name from a source file and line, the same pair used by the *ByLine
        /// breakpoint calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns void, so the entry address is delivered through the caller-supplied DspValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void GetEntryPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue entryPoint);
        
        /// <summary>
        /// Takes no arguments and returns a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        
        /// <summary>
        /// Returns an interface pointer wrapped in a runtime callable wrapper. The underlying COM
        /// object stays alive until that wrapper is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.Symbols GetSymbols();
        
        /// <summary>
        /// Returns a COM interface wrapper, with the same lifetime behaviour as GetSymbols.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.LoadedSections GetLoadedSections();
        
        /// <summary>
        /// The enum is marshalled as a 32-bit integer (I4). GetTaskRunningState2 has the same
        /// signature, and GetTaskRunningState3 adds two out flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern CodeComposer.DspTaskStatus GetTaskRunningState();
        
        /// <summary>
        /// Returns a COM interface wrapper whose lifetime follows its runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.PinConnect GetPinConnect();
        
        /// <summary>
        /// Returns a COM interface wrapper in the same way as GetPinConnect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.PortConnect GetPortConnect();
        
        /// <summary>
        /// Returns a COM interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.PipeLine GetPipeLine();
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern void ClockStep();
        
        /// <summary>
        /// The mode is a plain int; GetSimMode returns an int of the same type, so a value read
        /// there can be passed back here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern void SetSimMode([System.Runtime.InteropServices.InAttribute()] int mode);
        
        /// <summary>
        /// The return is marshalled as a 32-bit integer (I4), the same type SetSimMode accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int GetSimMode();
        
        /// <summary>
        /// Factory that returns a new DisAssemble interface wrapper on each call it serves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DisAssemble CreateDisAssemble();
        
        /// <summary>
        /// All three arguments are required. Mem is a DspMemory, for example one from
        /// CreateDspMemory, and the section is chosen by name with byLoadAddr as a flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void ReadSectionDataFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool byLoadAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// condition carries Optional and DefaultParameterValue("") yet sits before the required
        /// nIterations, so C# callers can leave it out only by naming the count, as in
        /// MultipleRun(nIterations: 3).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void MultipleRun([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition, [System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepInto; nIterations is a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void MultipleStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern void MultipleStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepOut.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void MultipleStepOut([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// IsContinuousRefreshEnabled reads back the state set through this flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern void EnableContinuousRefresh([System.Runtime.InteropServices.InAttribute()] bool bEnable);
        
        /// <summary>
        /// Returns a VARIANT_BOOL converted to a managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool IsContinuousRefreshEnabled();
        
        /// <summary>
        /// Returns a COM interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.OnChipAnalysis GetOnChipAnalysis();
        
        /// <summary>
        /// Takes no arguments and has a dispatch id separate from Reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void Restart();
        
        /// <summary>
        /// Returns three out values: two BSTR strings and an unmarshalled int line number. From C#
        /// it is called as FindFuncInfoByAddr(addr, out var func, out var file, out var line).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern void FindFuncInfoByAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string funcName, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Takes the same start, end and page as ModifyMemoryMap, but uses an attribute string and
        /// an int waitState instead of the two bool flags, and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern int ModifyMemoryMapEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue endAddress, [System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attribute, [System.Runtime.InteropServices.InAttribute()] int waitState);
        
        /// <summary>
        /// Takes a single flag and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern int EnableMemoryMap([System.Runtime.InteropServices.InAttribute()] bool bEnable);
        
        /// <summary>
        /// Returns a COM interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ProfileManager GetProfileManager();
        
        /// <summary>
        /// Returns a COM interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.SymbolManager GetSymbolManager();
        
        /// <summary>
        /// The program address is a DspValue, and the size is returned directly as a 32-bit int
        /// rather than through a supplied object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int GetOpcodeSizeAt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pProgramAddress);
        
        /// <summary>
        /// Single-step entry point with its own dispatch id; MultipleSrcStepInto repeats it by
        /// count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern void SrcStepInto();
        
        /// <summary>
        /// Single-step entry point; MultipleAsmStepInto is the counted form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern void AsmStepInto();
        
        /// <summary>
        /// Single-step entry point; MultipleSrcStepOver is the counted form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void SrcStepOver();
        
        /// <summary>
        /// Single-step entry point; MultipleAsmStepOver is the counted form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void AsmStepOver();
        
        /// <summary>
        /// Counted form of SrcStepInto.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void MultipleSrcStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of SrcStepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void MultipleSrcStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepInto.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void MultipleAsmStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void MultipleAsmStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Takes a message passed as a BSTR; UnPauseCPU takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void PauseCPU([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMessage);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void UnPauseCPU();
        
        /// <summary>
        /// Looks up by int registerId, the same id type CreateDspRegister uses.
        /// get_DspRegisterNameAtIndex takes an unsigned index instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([System.Runtime.InteropServices.InAttribute()] int registerId);
        
        /// <summary>
        /// Takes the same int register id as get_DspRegisterName and returns an I4 size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int get_DspRegisterSize([System.Runtime.InteropServices.InAttribute()] int registerId);
        
        /// <summary>
        /// The register is named by string, and both outputs are ints while page numbers elsewhere
        /// are shorts. To build a DspMemory from them, call CreateDspMemory(CreateDspValue(type,
        /// addr), 1, (short)pageNo).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void MemMapDspRegisterAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strRegisterName, [System.Runtime.InteropServices.OutAttribute()] out int addr, [System.Runtime.InteropServices.OutAttribute()] out int pageNo);
        
        /// <summary>
        /// None of the seven arguments is optional, including condition, unlike
        /// AddProbePointByLine. The I/O buffer is given by a DspValue address, an int length and an
        /// inout flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void AddProbePointFileIOByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ioAddr, [System.Runtime.InteropServices.InAttribute()] int ioLength, [System.Runtime.InteropServices.InAttribute()] bool inout, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes the same file I/O arguments as AddProbePointFileIOByLine, but the location is a
        /// profileAddr DspValue instead of a file and line. All arguments are required.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void AddProbePointFileIO([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ioAddr, [System.Runtime.InteropServices.InAttribute()] int ioLength, [System.Runtime.InteropServices.InAttribute()] bool inout, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Returns a new DspValue interface rather than filling one the caller supplies. The start
        /// address and the enabled flag select the search.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspValue get_NextBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptStartAddr, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Line-based form that returns an int rather than a DspValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int get_NextBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineStartNumber, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Probe point counterpart of get_NextBreakPoint that returns a DspValue interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspValue get_NextProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptStartAddr, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Line-based probe point search that returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int get_NextProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineStartNumber, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern void TargetConnect();
        
        /// <summary>
        /// Takes no arguments; TargetDisconnect2 adds a bRemoveAll flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern void TargetDisconnect();
        
        /// <summary>
        /// The added bRemovingDebugState defaults to false and broadcast keeps its read default of
        /// false, so RequestMemoryRead2(mem) passes (mem, false, false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern void RequestMemoryRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// broadcast keeps the write default of true and bRemovingDebugState defaults to false, so
        /// RequestMemoryWrite2(mem) passes (mem, true, false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern void RequestMemoryWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Register read with defaults of false for both broadcast and bRemovingDebugState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        public virtual extern void RequestRegisterRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Register write with broadcast defaulting to true and bRemovingDebugState defaulting to
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern void RequestRegisterWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Blocking memory read whose bool return is explicitly marshalled as a VARIANT_BOOL; both
        /// flags default to false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool BlockingMemoryRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Returns a VARIANT_BOOL; broadcast defaults to true and bRemovingDebugState defaults to
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool BlockingMemoryWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Blocking register read with a VARIANT_BOOL return; both flags default to false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool BlockingRegisterRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = false, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Blocking register write with a VARIANT_BOOL return; broadcast defaults to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool BlockingRegisterWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute()] bool broadcast = true, [System.Runtime.InteropServices.InAttribute()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Has the same signature and I4 enum marshalling as GetTaskRunningState, under a different
        /// dispatch id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern CodeComposer.DspTaskStatus GetTaskRunningState2();
        
        /// <summary>
        /// Takes no arguments and has its own dispatch id, distinct from Run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        public virtual extern void FreeRun();
        
        /// <summary>
        /// Takes no arguments; the *2 read and write calls carry a separate bRemovingDebugState
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void RestoreDebugState();
        
        /// <summary>
        /// The breakpoint location is given as an expression string rather than a DspValue or a
        /// file and line pair. condition defaults to the empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern void AddBreakPointByExpression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bkptExpression, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Expression-based form of AddProbePoint that keeps the IDspUser connectTo argument first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern void AddProbePointByExpression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string probeptExpression, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// The index is an unsigned uint, unlike the int registerId taken by get_DspRegisterName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([System.Runtime.InteropServices.InAttribute()] uint nRegisterIndex);
        
        /// <summary>
        /// Per-page value returned as an I2 short, alongside get_WordSizeInBits and
        /// get_AddrSizeInBits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]
        public virtual extern short get_AddressableDataSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// bRemoveAll defaults to true, so TargetDisconnect2() passes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        public virtual extern void TargetDisconnect2([System.Runtime.InteropServices.InAttribute()] bool bRemoveAll = true);
        
        /// <summary>
        /// The page is an unsigned ushort here rather than the short used elsewhere, so a short
        /// page number needs a cast. The section bounds are written into the two supplied
        /// DspValues, the access flags come back as out bools, and the method returns a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public virtual extern bool FindMemoryMapSection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ulAddress, [System.Runtime.InteropServices.InAttribute()] ushort usPage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pStartAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern void LowPowerRun();
        
        /// <summary>
        /// Returns the same I4-marshalled status as GetTaskRunningState, plus two out bools, so
        /// callers must provide variables, for example GetTaskRunningState3(out var powered, out
        /// var secure).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern CodeComposer.DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
