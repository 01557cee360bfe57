/*
 * Exposes a COM object to .NET as a class in which every method is an extern stub. Creating a
 * DspUser8Class activates the COM class named by the Guid attribute, and each call is routed by
 * the runtime into that object, with strings converted to BSTRs and object arguments passed as COM
 * interface pointers. Data moves between the methods through shared interop types: CreateDspValue
 * yields the DspValue that CreateDspMemory takes as a start address and that the breakpoint,
 * symbol and frame methods take as addresses or result holders. CreateDspMemory and
 * CreateDspRegister in turn yield the objects that the Request and Blocking read and write methods
 * take. No method carries PreserveSig, so a failing HRESULT from the COM object reaches the caller
 * as an exception, not as a return code.
 */
namespace CodeComposer {
    
    
    /// <summary>
    /// ComImport plus Guid makes `new DspUser8Class()` a COM activation of that CLSID, so
    /// construction throws a COMException if the class is not registered on the machine.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so the
    /// COM-visible surface is only the interfaces listed after the colon. The ComSourceInterfaces
    /// string uses the null-separated list form, ended by a double null, to name the event source
    /// interface. FCanCreate marks the coclass as creatable.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CodeComposer.IDspUserEvents8\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("24EB1C1E-AAF6-484D-A9BE-8738F9A8046A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class DspUser8Class : IDspUser, DspUser8, IDspUserEvents8_Event {
        
        /// <summary>
        /// Takes its start address as a DspValue, so a caller normally obtains one from
        /// CreateDspValue first. The optional defaults are compiled into each calling assembly, so
        /// CreateDspMemory(addr) is exactly CreateDspMemory(addr, 1, 0), and changing a default
        /// here affects callers only after they are rebuilt. The returned DspMemory is the argument
        /// type that every memory Request, Blocking and ReadSectionDataFromFile call in this class
        /// takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DspMemory CreateDspMemory([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue startAddress, [System.Runtime.InteropServices.In()] int Length = 1, [System.Runtime.InteropServices.In()] short PageNumber = ((short)(0)));
        
        /// <summary>
        /// CreateDspRegister(id) is the same call as CreateDspRegister(id, 1). The returned
        /// DspRegister is the only argument type that the RequestRegister and BlockingRegister
        /// methods accept, including their variants whose names end in 2. The id is an int, the
        /// same type get_DspRegisterName and get_DspRegisterSize take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([System.Runtime.InteropServices.In()] int firstRegisterId, [System.Runtime.InteropServices.In()] int Length = 1);
        
        /// <summary>
        /// The factory for the DspValue objects that most other methods take as addresses or as
        /// holders for results. CreateDspValue(t) passes initVal 0. The returned object crosses
        /// back as a COM interface pointer that the runtime wraps for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DspValue CreateDspValue([System.Runtime.InteropServices.In()] enumDspValueType dspValueType, [System.Runtime.InteropServices.In()] int initVal = 0);
        
        /// <summary>
        /// Has the same parameters and defaults as BlockingMemoryRead but returns nothing, so this
        /// call gives the caller no outcome of its own. For reads, broadcast defaults to false,
        /// while the matching write methods default it to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void RequestMemoryRead([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = false);
        
        /// <summary>
        /// Here broadcast defaults to true, the opposite of RequestMemoryRead, so a write that
        /// omits the argument passes true. A caller that wants false must pass it explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void RequestMemoryWrite([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = true);
        
        /// <summary>
        /// Mirrors RequestMemoryRead for a DspRegister: it returns void and broadcast defaults to
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void RequestRegisterRead([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = false);
        
        /// <summary>
        /// Mirrors RequestMemoryWrite for registers, so an omitted broadcast argument passes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void RequestRegisterWrite([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = true);
        
        /// <summary>
        /// Same arguments as RequestMemoryRead, but returns a bool. A caller that needs an outcome
        /// from the read should use this form and check the result. The bool return uses the
        /// runtime's default COM marshaling as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool BlockingMemoryRead([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = false);
        
        /// <summary>
        /// The blocking counterpart of RequestMemoryWrite. broadcast defaults to true, and the bool
        /// result is the call's only status besides an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern bool BlockingMemoryWrite([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = true);
        
        /// <summary>
        /// The blocking counterpart of RequestRegisterRead. It returns a bool and keeps the
        /// read-side default of broadcast = false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool BlockingRegisterRead([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = false);
        
        /// <summary>
        /// The blocking counterpart of RequestRegisterWrite. It keeps the write-side default of
        /// broadcast = true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool BlockingRegisterWrite([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = true);
        
        /// <summary>
        /// condition crosses to the COM object as a BSTR. A call without it passes the declared
        /// default, which is compiled into the caller. MultipleRun takes the same condition string
        /// together with an iteration count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void Run([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes no arguments and returns nothing. The call itself reports only success or, through
        /// an exception, failure, so any change in state has to be read back through methods such
        /// as GetTaskRunningState or GetPC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void Halt();
        
        /// <summary>
        /// The single-call form. MultipleStepInto carries the same name with an int nIterations
        /// count, and SrcStepInto and AsmStepInto are separate COM members with their own DispIds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void StepInto();
        
        /// <summary>
        /// Single-call form of MultipleStepOver. SrcStepOver and AsmStepOver are distinct dispatch
        /// entries, not aliases of this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void StepOver();
        
        /// <summary>
        /// Single-call form of MultipleStepOut. Unlike StepInto and StepOver, it has no Src or Asm
        /// counterpart in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void StepOut();
        
        /// <summary>
        /// Reset (DispId 17) and Restart (DispId 90) are separate COM members. Replacing a call to
        /// one with the other changes which entry in the COM object runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Another argument-free control call. Like the others, it returns nothing, and failures
        /// surface only as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void Animate();
        
        /// <summary>
        /// Returns void, so the value can reach the caller only through the DspValue passed in.
        /// That object must therefore exist, for example from CreateDspValue, before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void GetPC([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pc);
        
        /// <summary>
        /// Uses the same pattern as GetPC: the caller supplies a DspValue, and the method has no
        /// other output channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void GetFP([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// The local form of GetPC, with the same output-through-argument pattern. Its partner
        /// SetLocalFrame takes both values at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void GetLocalPC([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pc);
        
        /// <summary>
        /// The local form of GetFP. It writes through the supplied DspValue and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void GetLocalFP([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// Takes pc and fp together as two DspValues of the same type that GetPC, GetFP, GetLocalPC
        /// and GetLocalFP fill. Holders filled by those calls can therefore be passed straight in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void SetLocalFrame([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pc, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        /// C# has no properties with arguments other than indexers, so this parameterized accessor
        /// is called as a method. The returned BSTR becomes a managed string, and the marshaler
        /// frees the native copy. PageNumber is a short, so int page values, such as the pageNo
        /// from MemMapDspRegisterAddr, need an explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_NameOfPage([System.Runtime.InteropServices.In()] short PageNumber);
        
        /// <summary>
        /// Returns a bit count as a short. Turning it into bytes with integer division truncates:
        /// 16 gives 2, while 12 gives 1, so code that sizes buffers from this value should round
        /// up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern short get_WordSizeInBits([System.Runtime.InteropServices.In()] short PageNumber);
        
        /// <summary>
        /// Same shape as get_WordSizeInBits: a short bit count per page number. Its result is
        /// independent of the word size, since it is a separate COM member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern short get_AddrSizeInBits([System.Runtime.InteropServices.In()] short PageNumber);
        
        /// <summary>
        /// A void method whose only output channel is the DspValue passed in, so the caller must
        /// create the holder before reading the clock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void ReadProfileClock([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue profileTickCount);
        
        /// <summary>
        /// Identifies the location with a DspValue, the same type RemoveBreakPoint,
        /// get_BreakPointSet and get_NextBreakPoint take, so one holder can drive the whole set,
        /// query and remove cycle. condition is optional and marshaled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void AddBreakPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue bkptAddr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// The source-location form: a file name as a BSTR plus an int line. RemoveBreakPointByLine
        /// and get_BreakPointSetByLine take the same pair, so they must be given the same values to
        /// refer to the same entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void AddBreakPointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes only the address DspValue, with no condition, so removal is keyed by address
        /// alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void RemoveBreakPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue bkptAddr);
        
        /// <summary>
        /// Takes the same file name and line pair as AddBreakPointByLine, without a condition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void RemoveBreakPointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// Returns a bool for the given address holder. It is called as a method because the
        /// accessor takes an argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern bool get_BreakPointSet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue bkptAddr);
        
        /// <summary>
        /// The by-line query. It takes the same file name and line pair as the add and remove
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern bool get_BreakPointSetByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// connectTo is an IDspUser. DspUser8Class itself implements IDspUser, so an instance of
        /// this class, including the one being called, can be passed and will be marshaled as a COM
        /// interface pointer. Unlike the breakpoint methods, RemoveProbePoint also needs the same
        /// connectTo as this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void AddProbePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDspUser connectTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue probeptAddr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Combines the connectTo target with the file and line form. condition stays optional, as
        /// in AddProbePoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void AddProbePointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDspUser connectTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Unlike RemoveBreakPoint, removal needs the connectTo object as well as the address, so a
        /// caller must keep a reference to the IDspUser used when adding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void RemoveProbePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDspUser connectTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue probeptAddr);
        
        /// <summary>
        /// Needs the connectTo object together with the file and line pair given to
        /// AddProbePointByLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void RemoveProbePointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDspUser connectTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// The query takes only the address, not connectTo, even though add and remove both need
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern bool get_ProbePointSet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue probeptAddr);
        
        /// <summary>
        /// The by-line query, without connectTo. It returns a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern bool get_ProbePointSetByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// Profile points take only a location, with no condition and no connectTo, unlike
        /// breakpoints and probe points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void AddProfilePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        /// The file and line form of AddProfilePoint, also without a condition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void AddProfilePointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// Removes by the same DspValue address form used in AddProfilePoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern void RemoveProfilePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        /// Takes the same file name and line pair as AddProfilePointByLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern void RemoveProfilePointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// Returns a bool for an address. It is called as a method because it takes an argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern bool get_ProfilePointSet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        /// The by-line form of the profile point query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern bool get_ProfilePointSetByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// Returns void and takes no result holder, unlike BlockingCExprEval. The expression's
        /// value therefore does not come back through this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void RequestCExprEval([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// errorCode is a short, the same type that BlockingCExprEval returns, so that result can
        /// be passed straight in to get text. The string comes back as a BSTR converted to a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_CEvalErrorMessage([System.Runtime.InteropServices.In()] short errorCode);
        
        /// <summary>
        /// The only evaluation method with two outputs: a short status return and the value written
        /// into the supplied DspValue result. The result holder must therefore be created before
        /// the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern short BlockingCExprEval([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue result);
        
        /// <summary>
        /// The path crosses as a BSTR, and symbolsOnly defaults to false when omitted.
        /// GetFileLoaded is the method in this class that returns a file name string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void RequestFileLoad([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fullFilePathName, [System.Runtime.InteropServices.In()] bool symbolsOnly = false);
        
        /// <summary>
        /// Argument order is page, start, length, which differs from ModifyMemoryMap, where the
        /// page comes third after start and end. Here the length is a DspValue, not the int Length
        /// that CreateDspMemory takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern bool get_MemoryReadable([System.Runtime.InteropServices.In()] short PageNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue startAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        /// Takes the same page, start and length arguments in the same order as get_MemoryReadable,
        /// and also returns a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern bool get_MemoryWritable([System.Runtime.InteropServices.In()] short PageNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue startAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        /// Describes a range by start and end addresses, not by start and length as the readable
        /// and writable queries do. The two bools use default COM marshaling and are passed
        /// positionally after the page, so swapping them silently changes meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void ModifyMemoryMap([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue startAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue endAddress, [System.Runtime.InteropServices.In()] short PageNumber, [System.Runtime.InteropServices.In()] bool readable, [System.Runtime.InteropServices.In()] bool writable);
        
        /// <summary>
        /// Returns a bool and also writes into the DspValue symbolValue. A caller checking only the
        /// return must still supply a holder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern bool GetSymbolValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string symbolName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue symbolValue);
        
        /// <summary>
        /// The address-to-name direction. It takes an address DspValue plus a short page and
        /// returns a managed string from the BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindSymbol([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue memAddr, [System.Runtime.InteropServices.In()] short PageNumber);
        
        /// <summary>
        /// Takes an address only, without a page. FindFuncInfoByAddr returns this name together
        /// with the file and line in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue memAddr);
        
        /// <summary>
        /// The source-location form. It returns the BSTR name as a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineNumber);
        
        /// <summary>
        /// A void method whose output can reach the caller only through the DspValue passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void GetEntryPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue entryPoint);
        
        /// <summary>
        /// Takes no arguments. The BSTR result becomes a managed string, and the native copy is
        /// freed by the marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetFileLoaded();
        
        /// <summary>
        /// Returns a COM interface pointer wrapped for managed use. Nothing in this class caches
        /// it, so each call goes to the COM object again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Symbols GetSymbols();
        
        /// <summary>
        /// Like GetSymbols: an interface-returning accessor with no managed caching here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern LoadedSections GetLoadedSections();
        
        /// <summary>
        /// DspTaskStatus is returned without a MarshalAs. GetTaskRunningState2 and
        /// GetTaskRunningState3 are separate COM members that return the same type, and the third
        /// form adds two out flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();
        
        /// <summary>
        /// One of several accessors that return a COM interface object. Each call here goes across
        /// to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PinConnect GetPinConnect();
        
        /// <summary>
        /// Returns a PortConnect interface object, marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PortConnect GetPortConnect();
        
        /// <summary>
        /// Returns a PipeLine interface object, with the same marshaling as the other Get
        /// accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PipeLine GetPipeLine();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect has to be read back through other
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern void ClockStep();
        
        /// <summary>
        /// Takes a plain int mode, the same type GetSimMode returns. A value read from GetSimMode
        /// can be passed back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern void SetSimMode([System.Runtime.InteropServices.In()] int mode);
        
        /// <summary>
        /// Returns the int mode with no conversion on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern int GetSimMode();
        
        /// <summary>
        /// A factory returning a DisAssemble interface object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DisAssemble CreateDisAssemble();
        
        /// <summary>
        /// Returns void, so Mem is the only argument through which data can come back. byLoadAddr
        /// is a bool, and sectionName crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void ReadSectionDataFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool byLoadAddr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// condition is made optional only through attributes and sits before the required
        /// nIterations. A C# caller can therefore skip it only by naming the later argument, as in
        /// MultipleRun(nIterations: 3).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void MultipleRun([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition, [System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// Takes the count as an int. Run, StepInto and the other single-call forms have no count
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void MultipleStepInto([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// The counted form of StepOver, with an int nIterations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern void MultipleStepOver([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// The counted form of StepOut.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void MultipleStepOut([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// Pairs with IsContinuousRefreshEnabled. The bool passed here uses default COM marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern void EnableContinuousRefresh([System.Runtime.InteropServices.In()] bool bEnable);
        
        /// <summary>
        /// Returns a bool with no arguments, as the read-side partner of EnableContinuousRefresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern bool IsContinuousRefreshEnabled();
        
        /// <summary>
        /// Another accessor that returns a COM interface object on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();
        
        /// <summary>
        /// A distinct member from Reset (see DispId 17), with no arguments and no return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void Restart();
        
        /// <summary>
        /// Gathers three results in one call through out parameters. The two strings come back as
        /// BSTRs that the marshaler converts and frees, and lineNumber is a plain int. Because they
        /// are out parameters, C# callers need no initial values, and all three are assigned on
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern void FindFuncInfoByAddr([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue memAddr, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string funcName, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Differs from ModifyMemoryMap in returning an int and in describing access with a BSTR
        /// attribute string plus an int waitState instead of two bools. Start and end are still
        /// DspValues, with the page third.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern int ModifyMemoryMapEx([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue startAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue endAddress, [System.Runtime.InteropServices.In()] short PageNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string attribute, [System.Runtime.InteropServices.In()] int waitState);
        
        /// <summary>
        /// Returns an int, not void, even though it takes only a bool switch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern int EnableMemoryMap([System.Runtime.InteropServices.In()] bool bEnable);
        
        /// <summary>
        /// Returns a ProfileManager interface object, marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ProfileManager GetProfileManager();
        
        /// <summary>
        /// Returns a SymbolManager interface object, separate from the Symbols object that
        /// GetSymbols returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();
        
        /// <summary>
        /// Takes the program address as a DspValue and returns the size as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern int GetOpcodeSizeAt([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pProgramAddress);
        
        /// <summary>
        /// A separate COM member from StepInto and AsmStepInto, with its own counted form
        /// MultipleSrcStepInto.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern void SrcStepInto();
        
        /// <summary>
        /// The Asm form of stepping into. MultipleAsmStepInto is its counted form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern void AsmStepInto();
        
        /// <summary>
        /// Paired with MultipleSrcStepOver, which takes an int count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void SrcStepOver();
        
        /// <summary>
        /// Paired with MultipleAsmStepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void AsmStepOver();
        
        /// <summary>
        /// Counted form of SrcStepInto. It takes an int nIterations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void MultipleSrcStepInto([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// Counted form of SrcStepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void MultipleSrcStepOver([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepInto.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void MultipleAsmStepInto([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepOver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void MultipleAsmStepOver([System.Runtime.InteropServices.In()] int nIterations);
        
        /// <summary>
        /// The message crosses as a BSTR. UnPauseCPU is the separate argument-free member that
        /// pairs with it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void PauseCPU([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMessage);
        
        /// <summary>
        /// Takes no arguments. It is the counterpart call to PauseCPU.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void UnPauseCPU();
        
        /// <summary>
        /// registerId is an int, the same id type CreateDspRegister and get_DspRegisterSize take.
        /// get_DspRegisterNameAtIndex takes a uint index, not an id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterName([System.Runtime.InteropServices.In()] int registerId);
        
        /// <summary>
        /// Returns the size as an int for an int register id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern int get_DspRegisterSize([System.Runtime.InteropServices.In()] int registerId);
        
        /// <summary>
        /// Both outputs are int, while every other page argument in this class is a short or
        /// ushort. Passing pageNo on needs an explicit cast, and an unchecked cast wraps, so
        /// (short)40000 becomes -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void MemMapDspRegisterAddr([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        
        /// <summary>
        /// condition has no default here, unlike AddProbePointByLine, so every call must supply it.
        /// inout is a bool and ioLength an int, both passed positionally between the address and
        /// the file name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void AddProbePointFileIOByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue ioAddr, [System.Runtime.InteropServices.In()] int ioLength, [System.Runtime.InteropServices.In()] bool inout, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName, [System.Runtime.InteropServices.In()] int lineNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes the same leading arguments as AddProbePointFileIOByLine, with a DspValue address
        /// in place of the file and line pair. condition is again required.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void AddProbePointFileIO([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue ioAddr, [System.Runtime.InteropServices.In()] int ioLength, [System.Runtime.InteropServices.In()] bool inout, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue profileAddr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Returns a DspValue, a new interface pointer, not a write into bkptStartAddr. The enabled
        /// bool is a second filter argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue bkptStartAddr, [System.Runtime.InteropServices.In()] bool enabled);
        
        /// <summary>
        /// Returns an int, the same type as lineStartNumber, for the given file and start line,
        /// with an enabled flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern int get_NextBreakPointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineStartNumber, [System.Runtime.InteropServices.In()] bool enabled);
        
        /// <summary>
        /// The probe point form of get_NextBreakPoint. It returns a DspValue interface object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue probeptStartAddr, [System.Runtime.InteropServices.In()] bool enabled);
        
        /// <summary>
        /// Returns an int for a file name and start line, mirroring get_NextBreakPointByLine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern int get_NextProbePointByLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.In()] int lineStartNumber, [System.Runtime.InteropServices.In()] bool enabled);
        
        /// <summary>
        /// Takes no arguments. TargetDisconnect and TargetDisconnect2 are the members on the other
        /// side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern void TargetConnect();
        
        /// <summary>
        /// A separate COM member from TargetDisconnect2, which adds a bRemoveAll argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern void TargetDisconnect();
        
        /// <summary>
        /// Adds bRemovingDebugState, defaulting to false, after broadcast. With both omitted it
        /// passes (Mem, false, false), while RequestMemoryRead has no third argument at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern void RequestMemoryRead2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = false, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Keeps the write-side broadcast default of true and adds bRemovingDebugState = false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern void RequestMemoryWrite2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = true, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// The register read with the extra bRemovingDebugState flag. Both flags default to false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        public virtual extern void RequestRegisterRead2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = false, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Defaults are broadcast = true and bRemovingDebugState = false, so an omitted pair passes
        /// (regs, true, false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern void RequestRegisterWrite2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = true, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// The blocking memory read with the extra flag. It returns a bool like BlockingMemoryRead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        public virtual extern bool BlockingMemoryRead2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = false, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// The blocking memory write with the extra flag. broadcast still defaults to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern bool BlockingMemoryWrite2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspMemory Mem, [System.Runtime.InteropServices.In()] bool broadcast = true, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// The blocking register read, returning a bool. Both flags default to false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        public virtual extern bool BlockingRegisterRead2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = false, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// The blocking register write with broadcast = true and bRemovingDebugState = false by
        /// default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        public virtual extern bool BlockingRegisterWrite2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspRegister regs, [System.Runtime.InteropServices.In()] bool broadcast = true, [System.Runtime.InteropServices.In()] bool bRemovingDebugState = false);
        
        /// <summary>
        /// Same return type as GetTaskRunningState but a distinct DispId, so the two are separate
        /// COM entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        public virtual extern DspTaskStatus GetTaskRunningState2();
        
        /// <summary>
        /// Takes no arguments and returns nothing. It is not an alias of Run, which has its own
        /// DispId and a condition argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        public virtual extern void FreeRun();
        
        /// <summary>
        /// Takes no arguments. It is distinct from the bRemovingDebugState flag taken by the read
        /// and write variants whose names end in 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void RestoreDebugState();
        
        /// <summary>
        /// Gives the location as a BSTR expression string, not as a DspValue or a file and line
        /// pair. condition remains optional.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern void AddBreakPointByExpression([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bkptExpression, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Combines the connectTo target from AddProbePoint with an expression string for the
        /// location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern void AddProbePointByExpression([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDspUser connectTo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string probeptExpression, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        /// Takes a uint index, not the int id of get_DspRegisterName. Converting a negative int
        /// needs an explicit cast, and an unchecked cast wraps, so (uint)(-1) becomes 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([System.Runtime.InteropServices.In()] uint nRegisterIndex);
        
        /// <summary>
        /// Returns a short bit count per page, as a separate member from the word size and address
        /// size accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        public virtual extern short get_AddressableDataSizeInBits([System.Runtime.InteropServices.In()] short PageNumber);
        
        /// <summary>
        /// bRemoveAll defaults to true, so TargetDisconnect2() passes true. A distinct DispId
        /// separates it from TargetDisconnect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        public virtual extern void TargetDisconnect2([System.Runtime.InteropServices.In()] bool bRemoveAll = true);
        
        /// <summary>
        /// The page is a ushort here, unlike the short pages elsewhere, so a short page needs a
        /// cast, and -1 becomes 65535 in an unchecked cast. The bool return comes with outputs
        /// through the two DspValue holders and the two out bools, which are always assigned on
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        public virtual extern bool FindMemoryMapSection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue ulAddress, [System.Runtime.InteropServices.In()] ushort usPage, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pStartAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        /// <summary>
        /// Takes no arguments. It is distinct from Run and FreeRun, each with its own DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern void LowPowerRun();
        
        /// <summary>
        /// Adds two out bools to the status that GetTaskRunningState returns. C# callers need no
        /// initial values, and both are assigned when the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
