#pragma warning disable 1591

namespace CodeComposer
{
    /// <summary>
    /// ComImport tells the runtime that the COM object supplies the implementation, and the Guid is
    /// the interface identifier used when the object is queried for this interface. The flags mark
    /// the interface as dual, so callers can bind early through the vtable or late through
    /// IDispatch using the DispIds. With no InterfaceType attribute, the runtime lays out vtable
    /// slots in declaration order after the IDispatch methods. Inserting, removing or reordering
    /// members shifts every later slot and breaks early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7EE29722-D47B-11D1-8FDA-44455354616F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IDspUser
    {
        /// <summary>
        /// Returns a new DspMemory wrapped in a runtime callable wrapper. PreserveSig is not set,
        /// so a failing HRESULT is raised as an exception and never returned. Length and PageNumber
        /// are optional: CreateDspMemory(addr) sends Length 1 and PageNumber 0, the same as
        /// CreateDspMemory(addr, 1, 0). The start address is itself a DspValue, so one must exist
        /// before a DspMemory can be built.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DspMemory CreateDspMemory([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(1)] int Length, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute((short)0)] short PageNumber);
        
        /// <summary>
        /// Register ids travel as plain ints, while addresses travel as DspValue objects. Length
        /// defaults to 1, so CreateDspRegister(id) equals CreateDspRegister(id, 1). The DspRegister
        /// returned is the argument taken by the RequestRegister and BlockingRegister families.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DspRegister CreateDspRegister([System.Runtime.InteropServices.InAttribute()] int firstRegisterId, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(1)] int Length);
        
        /// <summary>
        /// The only factory here that needs no other COM object, so it supplies the DspValue
        /// arguments that addresses, PC, FP, symbol values and breakpoints take. initVal is an int
        /// that defaults to 0, so CreateDspValue(t) equals CreateDspValue(t, 0). A starting value
        /// wider than 32 bits cannot be given through this parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DspValue CreateDspValue([System.Runtime.InteropServices.InAttribute()] CodeComposer.enumDspValueType dspValueType, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int initVal);
        
        /// <summary>
        /// Returns nothing, so a caller can only observe the outcome through the DspMemory it
        /// passed. [In] marshals the interface pointer one way, but that does not stop the COM
        /// object from acting on the object behind it. broadcast defaults to false here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestMemoryRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast);
        
        /// <summary>
        /// Same shape as RequestMemoryRead, but broadcast defaults to true. As a result
        /// RequestMemoryWrite(mem) and RequestMemoryRead(mem) send opposite broadcast values; pass
        /// it explicitly when the two calls must agree.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestMemoryWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast);
        
        /// <summary>
        /// Register counterpart of RequestMemoryRead: it takes the DspRegister from
        /// CreateDspRegister, and broadcast again defaults to false for the read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestRegisterRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast);
        
        /// <summary>
        /// Mirrors RequestMemoryWrite for registers, with broadcast defaulting to true. The read
        /// and write defaults differ in the same way as for memory.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestRegisterWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast);
        
        /// <summary>
        /// Takes the same arguments as RequestMemoryRead but returns a bool. Because HRESULT
        /// failures are turned into exceptions, a false result and a thrown COMException are
        /// separate outcomes, and a caller has to handle both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingMemoryRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast);
        
        /// <summary>
        /// Blocking form of RequestMemoryWrite with the same true default for broadcast.
        /// BlockingMemoryWrite(mem) therefore equals BlockingMemoryWrite(mem, true).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingMemoryWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast);
        
        /// <summary>
        /// Blocking register read. broadcast defaults to false, matching the other read members,
        /// and the bool result is separate from any exception raised for a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingRegisterRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast);
        
        /// <summary>
        /// Blocking register write. broadcast defaults to true like every write member in this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingRegisterWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast);
        
        /// <summary>
        /// condition is optional with an empty-string default marshaled as a BSTR. Run() and
        /// Run("") therefore send the same argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Halt and the StepInto, StepOver, StepOut, Reset and Animate members that follow take no
        /// arguments and return nothing. The only direct feedback is an exception on a failing
        /// HRESULT, so any resulting execution state has to be read back through another member
        /// such as GetTaskRunningState.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Halt();
        
        /// <summary>
        /// Parameterless like Halt; the Src and Asm variants and the Multiple variants further down
        /// take the same action name with a narrower form or an iteration count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StepInto();
        
        /// <summary>
        /// Parameterless; MultipleStepOver, MultipleSrcStepOver and MultipleAsmStepOver below take
        /// an int count instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StepOver();
        
        /// <summary>
        /// Parameterless; MultipleStepOut below is its only counted form, with no Src or Asm
        /// variant declared for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StepOut();
        
        /// <summary>
        /// Parameterless. Restart further down is a separate member with its own DispId, so the two
        /// are distinct calls on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Parameterless and void, like the other execution controls in this group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Animate();
        
        /// <summary>
        /// Returns void and takes the DspValue the caller created, so the PC can reach the caller
        /// only through that object. Create the DspValue first, for example with CreateDspValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc);
        
        /// <summary>
        /// Same caller-supplied DspValue pattern as GetPC, for FP.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// Local counterpart of GetPC. Its result has the same DspValue shape that SetLocalFrame
        /// takes as its first argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLocalPC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc);
        
        /// <summary>
        /// Local counterpart of GetFP, pairing with the fp argument of SetLocalFrame.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLocalFP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// Takes pc first and fp second. Both are DspValue, so swapping them still compiles and is
        /// caught only at run time. The DispIds jump from 23 to 28 after this member; late-bound
        /// callers look members up by DispId, so existing numbers must stay as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLocalFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue fp);
        
        /// <summary>
        /// The native BSTR result is copied into a managed string and freed by the marshaler.
        /// PageNumber is a short here, the same type as the optional page argument of
        /// CreateDspMemory.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_NameOfPage([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Per-page query that takes the same short PageNumber as get_NameOfPage and also returns a
        /// short. get_AddrSizeInBits and get_AddressableDataSizeInBits share this shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short get_WordSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Same per-page short-in, short-out shape as get_WordSizeInBits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short get_AddrSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Returns void and fills nothing but the caller's DspValue, in the same pattern as GetPC.
        /// DispId 32 is unused between this member and the next.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReadProfileClock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileTickCount);
        
        /// <summary>
        /// The address is a DspValue and condition is optional, so AddBreakPoint(addr) equals
        /// AddBreakPoint(addr, ""). RemoveBreakPoint and get_BreakPointSet take just the address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// The line-based form identifies the location by a file name BSTR plus an int line number.
        /// condition is again optional, so a two-argument call is valid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Takes only the address and no condition, so a condition given when adding is not
        /// repeated here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr);
        
        /// <summary>
        /// Line-based removal using the same file name and line pair as AddBreakPointByLine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns a bool for the given address; any HRESULT failure throws instead of yielding
        /// false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_BreakPointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptAddr);
        
        /// <summary>
        /// Line-based query matching AddBreakPointByLine's file name and line arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_BreakPointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// connectTo is itself an IDspUser and is passed as an interface pointer. If a managed
        /// object implementing this interface is passed, the runtime exposes it to COM through a
        /// COM callable wrapper. condition is optional as for breakpoints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Argument order is connectTo, file name, line and optional condition. Compared with
        /// AddBreakPointByLine, connectTo is prepended.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Unlike RemoveBreakPoint, removal needs the connectTo object as well as the address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr);
        
        /// <summary>
        /// Line-based removal, again with connectTo before the file name and line.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// The query takes only the address, without connectTo, so it has fewer arguments than the
        /// matching add and remove calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ProbePointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptAddr);
        
        /// <summary>
        /// Line-based query with no connectTo argument, mirroring get_BreakPointSetByLine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ProbePointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Profile points take no condition, unlike break and probe points, so there is no optional
        /// argument here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProfilePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based form with only the file name and line, no condition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProfilePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Removal by the same DspValue address passed to AddProfilePoint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveProfilePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based removal mirroring AddProfilePointByLine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveProfilePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns a bool for the address; HRESULT failures still surface as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ProfilePointSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr);
        
        /// <summary>
        /// Line-based query with the same file name and line pair as the other ByLine members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ProfilePointSetByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns nothing. Compare BlockingCExprEval, which returns a short code and writes into a
        /// caller DspValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestCExprEval([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression);
        
        /// <summary>
        /// Takes a short errorCode, the same type BlockingCExprEval returns, so that result can be
        /// passed straight in to obtain its message string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_CEvalErrorMessage([System.Runtime.InteropServices.InAttribute()] short errorCode);
        
        /// <summary>
        /// Takes the expression BSTR and a caller-created DspValue for the result. The short it
        /// returns is the errorCode type that get_CEvalErrorMessage accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short BlockingCExprEval([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string expression, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue result);
        
        /// <summary>
        /// symbolsOnly is optional and defaults to false, so RequestFileLoad(path) equals
        /// RequestFileLoad(path, false). DispId 55 is unused after this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestFileLoad([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fullFilePathName, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool symbolsOnly);
        
        /// <summary>
        /// PageNumber comes first here, while CreateDspMemory takes the page last. Length is a
        /// DspValue here, not the int that CreateDspMemory uses, so a caller must wrap the length
        /// in a DspValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_MemoryReadable([System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue Length);
        
        /// <summary>
        /// Same argument order and types as get_MemoryReadable: page, start address DspValue,
        /// length DspValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_MemoryWritable([System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue Length);
        
        /// <summary>
        /// Takes start and end addresses, not a length, then the page and two adjacent bools.
        /// Swapping readable and writable compiles without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ModifyMemoryMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue endAddress, [System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] bool readable, [System.Runtime.InteropServices.InAttribute()] bool writable);
        
        /// <summary>
        /// Returns a bool and writes the symbol's value into the caller's DspValue. The name goes
        /// across as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetSymbolValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string symbolName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue symbolValue);
        
        /// <summary>
        /// Address-to-name lookup that needs the page as well, unlike FindFuncNameByAddr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FindSymbol([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr, [System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// Takes only the address, with no page argument, and returns the name as a managed string
        /// converted from the BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FindFuncNameByAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr);
        
        /// <summary>
        /// Line-based lookup using the same file name and line pair as the breakpoint members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FindFuncNameByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber);
        
        /// <summary>
        /// Returns void and delivers the entry point only through the caller's DspValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetEntryPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue entryPoint);
        
        /// <summary>
        /// Takes no arguments and returns a string converted from the native BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFileLoaded();
        
        /// <summary>
        /// Returns a Symbols object wrapped in a runtime callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.Symbols GetSymbols();
        
        /// <summary>
        /// Returns a LoadedSections object as an interface pointer, marshaled like GetSymbols.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.LoadedSections GetLoadedSections();
        
        /// <summary>
        /// No MarshalAs is applied to the return, so DspTaskStatus uses its type's default
        /// marshaling. GetTaskRunningState2 and GetTaskRunningState3 return the same type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CodeComposer.DspTaskStatus GetTaskRunningState();
        
        /// <summary>
        /// Returns a PinConnect object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.PinConnect GetPinConnect();
        
        /// <summary>
        /// Returns a PortConnect object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.PortConnect GetPortConnect();
        
        /// <summary>
        /// Returns a PipeLine object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.PipeLine GetPipeLine();
        
        /// <summary>
        /// Parameterless and void like the other execution controls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClockStep();
        
        /// <summary>
        /// mode is a plain int. GetSimMode returns the same type, so a current mode can be read,
        /// saved and passed back in unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSimMode([System.Runtime.InteropServices.InAttribute()] int mode);
        
        /// <summary>
        /// Returns the int mode that SetSimMode accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSimMode();
        
        /// <summary>
        /// Returns a DisAssemble object as an interface pointer. DispIds 75 through 78 are unused
        /// after this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DisAssemble CreateDisAssemble();
        
        /// <summary>
        /// None of these three arguments is optional. A call must give the target DspMemory, the
        /// byLoadAddr flag and the section name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReadSectionDataFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute()] bool byLoadAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        /// condition is optional but comes before the required nIterations. C# therefore cannot
        /// drop it by position; call MultipleRun(nIterations: 5) with a named argument, or pass
        /// condition explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleRun([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition, [System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepInto. DispIds 84 through 86 are unused after MultipleStepOut.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepOver with the same int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of StepOut with the same int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleStepOut([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Pairs with IsContinuousRefreshEnabled, which returns the bool last set through this
        /// call, as far as the two signatures show.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableContinuousRefresh([System.Runtime.InteropServices.InAttribute()] bool bEnable);
        
        /// <summary>
        /// Returns a bool with no arguments, the read side of EnableContinuousRefresh.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsContinuousRefreshEnabled();
        
        /// <summary>
        /// Returns an OnChipAnalysis object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.OnChipAnalysis GetOnChipAnalysis();
        
        /// <summary>
        /// Separate from Reset, with its own DispId; parameterless and void.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Restart();
        
        /// <summary>
        /// Three out parameters. The two BSTRs are converted into managed strings when the call
        /// returns, and lineNumber comes back as an int. The caller provides all three as out
        /// variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindFuncInfoByAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue memAddr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string funcName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        /// Extended form of ModifyMemoryMap that returns an int and replaces the two bools with an
        /// attribute string and an int waitState. The start and end addresses still come first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ModifyMemoryMapEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue startAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue endAddress, [System.Runtime.InteropServices.InAttribute()] short PageNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string attribute, [System.Runtime.InteropServices.InAttribute()] int waitState);
        
        /// <summary>
        /// Returns an int rather than void. Callers that care about the result have to read it,
        /// since an HRESULT failure alone is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int EnableMemoryMap([System.Runtime.InteropServices.InAttribute()] bool bEnable);
        
        /// <summary>
        /// Returns a ProfileManager object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.ProfileManager GetProfileManager();
        
        /// <summary>
        /// Returns a SymbolManager object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.SymbolManager GetSymbolManager();
        
        /// <summary>
        /// Takes the program address as a DspValue and returns the size as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetOpcodeSizeAt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pProgramAddress);
        
        /// <summary>
        /// Source-level form of StepInto; parameterless.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SrcStepInto();
        
        /// <summary>
        /// Assembly-level form of StepInto; parameterless.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AsmStepInto();
        
        /// <summary>
        /// Source-level form of StepOver; parameterless.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SrcStepOver();
        
        /// <summary>
        /// Assembly-level form of StepOver; parameterless.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AsmStepOver();
        
        /// <summary>
        /// Counted form of SrcStepInto taking an int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleSrcStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of SrcStepOver taking an int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleSrcStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepInto taking an int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleAsmStepInto([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Counted form of AsmStepOver taking an int count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MultipleAsmStepOver([System.Runtime.InteropServices.InAttribute()] int nIterations);
        
        /// <summary>
        /// Takes a message BSTR. UnPauseCPU, the next member, takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PauseCPU([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMessage);
        
        /// <summary>
        /// Parameterless counterpart of PauseCPU.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnPauseCPU();
        
        /// <summary>
        /// registerId is an int, the same type as CreateDspRegister's firstRegisterId, so one id
        /// can be used for both calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_DspRegisterName([System.Runtime.InteropServices.InAttribute()] int registerId);
        
        /// <summary>
        /// Returns the size as an int for the same int registerId used by get_DspRegisterName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DspRegisterSize([System.Runtime.InteropServices.InAttribute()] int registerId);
        
        /// <summary>
        /// Both results come back as out ints. pageNo is an int here, while PageNumber arguments
        /// elsewhere are short, so a cast is needed to pass it on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MemMapDspRegisterAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        
        /// <summary>
        /// All seven arguments are required, including condition, which is optional on the other
        /// probe point members. ioLength is an int and inout a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProbePointFileIOByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ioAddr, [System.Runtime.InteropServices.InAttribute()] int ioLength, [System.Runtime.InteropServices.InAttribute()] bool inout, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileName, [System.Runtime.InteropServices.InAttribute()] int lineNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Address-based form of AddProbePointFileIOByLine. The location is a DspValue in place of
        /// the file name and line, and condition again has no default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProbePointFileIO([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFileIO, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ioAddr, [System.Runtime.InteropServices.InAttribute()] int ioLength, [System.Runtime.InteropServices.InAttribute()] bool inout, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue profileAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Returns a DspValue wrapped in a runtime callable wrapper and takes a starting address
        /// plus a required enabled flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DspValue get_NextBreakPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue bkptStartAddr, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// The line-based form returns an int rather than a DspValue and starts from
        /// lineStartNumber within the given file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_NextBreakPointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineStartNumber, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Probe point counterpart of get_NextBreakPoint with the same argument and return shapes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CodeComposer.DspValue get_NextProbePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue probeptStartAddr, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Probe point counterpart of get_NextBreakPointByLine, returning an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_NextProbePointByLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string srcFileName, [System.Runtime.InteropServices.InAttribute()] int lineStartNumber, [System.Runtime.InteropServices.InAttribute()] bool enabled);
        
        /// <summary>
        /// Parameterless and void. TargetDisconnect and TargetDisconnect2 are the matching calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TargetConnect();
        
        /// <summary>
        /// Parameterless. TargetDisconnect2 further down adds an optional bRemoveAll flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TargetDisconnect();
        
        /// <summary>
        /// Adds bRemovingDebugState, defaulting to false, to RequestMemoryRead's arguments.
        /// broadcast keeps its false default, so RequestMemoryRead2(mem) sends false, false.
        /// DispIds 118 and 119 are unused before this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestMemoryRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Adds bRemovingDebugState, defaulting to false, while broadcast keeps the write default
        /// of true. RequestMemoryWrite2(mem) therefore sends true, false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestMemoryWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Register read with the added flag; both optional bools default to false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestRegisterRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Register write with the added flag. broadcast defaults to true and bRemovingDebugState
        /// to false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestRegisterWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Blocking memory read with both optional bools defaulting to false. It returns a bool
        /// like BlockingMemoryRead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingMemoryRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Blocking memory write. broadcast defaults to true and bRemovingDebugState to false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingMemoryWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspMemory Mem, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Blocking register read with both bools defaulting to false and a bool result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingRegisterRead2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Blocking register write following the same default pattern as the other write2 members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool BlockingRegisterWrite2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspRegister regs, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool broadcast, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool bRemovingDebugState);
        
        /// <summary>
        /// Parameterless and returns the same DspTaskStatus type as GetTaskRunningState.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CodeComposer.DspTaskStatus GetTaskRunningState2();
        
        /// <summary>
        /// Parameterless and void; its own DispId keeps it distinct from Run.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FreeRun();
        
        /// <summary>
        /// Parameterless and void.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreDebugState();
        
        /// <summary>
        /// Takes the location as an expression BSTR instead of an address or a file and line.
        /// condition is optional as in the other AddBreakPoint members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddBreakPointByExpression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bkptExpression, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// Expression-based probe point. connectTo comes first, as in the other probe point
        /// members, and condition is optional.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddProbePointByExpression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.IDspUser connectTo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string probeptExpression, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string condition);
        
        /// <summary>
        /// The index is unsigned. A negative int has to be cast explicitly, which wraps it to a
        /// large uint value rather than failing at compile time. DispId 133 is unused before this
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_DspRegisterNameAtIndex([System.Runtime.InteropServices.InAttribute()] uint nRegisterIndex);
        
        /// <summary>
        /// Per-page short-in, short-out query shaped like get_WordSizeInBits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short get_AddressableDataSizeInBits([System.Runtime.InteropServices.InAttribute()] short PageNumber);
        
        /// <summary>
        /// bRemoveAll is optional and defaults to true, so TargetDisconnect2() equals
        /// TargetDisconnect2(true). DispIds 136 and 137 are unused before this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TargetDisconnect2([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OptionalAttribute(), System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool bRemoveAll);
        
        /// <summary>
        /// usPage is an unsigned short, unlike the signed short PageNumber used elsewhere. The
        /// start and end addresses go into caller DspValues, and the two permissions come back as
        /// out bools next to the bool result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool FindMemoryMapSection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue ulAddress, [System.Runtime.InteropServices.InAttribute()] ushort usPage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pStartAddress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        /// <summary>
        /// Parameterless and void. DispId 140 is unused before this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LowPowerRun();
        
        /// <summary>
        /// Returns the same DspTaskStatus type as the earlier GetTaskRunningState members, plus two
        /// out bools. The caller declares both as out variables even when it only needs the status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CodeComposer.DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
#pragma warning restore 1591
