/*
 * Wraps the debugger's COM objects for a single DSP task and for a collection of tasks, and
 * defines the integer status codes a task can report. Both classes are ComImport wrappers: their
 * extern methods have no managed body, so the runtime forwards each call to the underlying COM
 * object through the interface the class implements and marshals arguments and results as the
 * attributes specify. ClassInterfaceType.None means no class interface is generated, so COM sees
 * only the listed interfaces. DspTasksClass hands out DspTask references from Item and from its
 * enumerator, the same interface type DspTaskClass implements.
 */
namespace CodeComposer {
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DA96A33B-B824-11D1-9327-0040055C1964")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class DspTaskClass : CodeComposer.IDspTask, CodeComposer.DspTask {
        
        /// <summary>
        /// Dispatch IDs are not contiguous (1, then 8 to 11, 15 to 20 and so on). Each must equal
        /// the ID in the COM type library, because late-bound callers invoke by ID, so renumbering
        /// these attributes would send calls to the wrong member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void OpenDebugControlWindow();
        
        /// <summary>
        /// Membership is checked by an integer group ID, the same kind of value AddToGroup and
        /// RemoveFromGroup take, so a caller can confirm the effect of either change here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool MemberOfGroup([System.Runtime.InteropServices.In()] int groupId);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void AddToGroup([System.Runtime.InteropServices.In()] int groupId);
        
        /// <summary>
        /// Like AddToGroup, this reports nothing back; MemberOfGroup with the same ID is the way to
        /// see the outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void RemoveFromGroup([System.Runtime.InteropServices.In()] int groupId);
        
        /// <summary>
        /// The result is marshalled as a COM interface pointer, so the runtime wraps it in its own
        /// callable wrapper; the object itself lives in the COM server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.IDspUser CreateDspUser();
        
        /// <summary>
        /// Capability, switch and state are three separate calls: this one asks whether realtime
        /// mode is possible, RealtimeModeSwitch changes the mode without taking a target value, and
        /// IsRealtimeEnabled reads the outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern bool IsRealtimeCapable();
        
        /// <summary>
        /// Takes no argument and returns nothing, so the new state is not known from the call
        /// itself; read it back with IsRealtimeEnabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void RealtimeModeSwitch();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern bool IsRealtimeEnabled();
        
        /// <summary>
        /// The interval is passed as a plain 32-bit int; its unit and accepted range are decided by
        /// the COM side, not checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void SetRefreshInterval([System.Runtime.InteropServices.In()] int refreshInterval);
        
        /// <summary>
        /// IsGlobalContinuousRefreshEnabled returns the setting in force after this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void EnableGlobalContinuousRefresh([System.Runtime.InteropServices.In()] bool bEnable);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern bool IsGlobalContinuousRefreshEnabled();
        
        /// <summary>
        /// Byte order is asked per memory page, given as a 16-bit page number; the same short page
        /// type is taken by PortConnectClass and LoadedSectionsClass, so a page number used there
        /// can be passed straight in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsBigEndian([System.Runtime.InteropServices.In()] short nPage);
        
        /// <summary>
        /// Same pattern as the realtime calls: a capability check here, a switch with no argument
        /// or result in RudeModeSwitch, and a state query in IsRudeModeEnabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern bool IsRudePoliteSwitchCapable();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void RudeModeSwitch();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern bool IsRudeModeEnabled();
        
        /// <summary>
        /// Both strings are marshalled as BSTRs for the duration of the call, and the result comes
        /// back as a COM interface wrapped for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.SrcLineRef CreateSLR([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strAttr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strModule);
        
        /// <summary>
        /// Same two-string signature as CreateSLR but bound to a different dispatch ID, so the two
        /// cannot be told apart by argument types alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.SrcLineRef CreateProbePointSLR([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strAttr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strModule);
        
        /// <summary>
        /// The server comes back as a bare IUnknown typed as object; casting it to a specific
        /// interface makes the runtime call QueryInterface, and a server lacking that interface
        /// gives an InvalidCastException. Name and version together select the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetServer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName, [System.Runtime.InteropServices.In()] int nVersion);
        
        /// <summary>
        /// Each Get method from here on returns a COM-backed object through
        /// UnmanagedType.Interface; nothing on the managed side caches them, so every call goes
        /// back to the COM server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.TaskLevelDebugManager GetTaskLevelDebugManager();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.CallStack GetCallStack();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ProfCollectorServer GetCollectorServer();
        
        /// <summary>
        /// The severity travels as the ErrorSeverity enum's integer value and both strings as
        /// BSTRs; nothing is returned, so the caller cannot confirm the report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void ReportError([System.Runtime.InteropServices.In()] CodeComposer.ErrorSeverity severity, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strModuleName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strErrorMessage);
        
        /// <summary>
        /// The returned OSAwareManager interface is the one OSAwareManagerClass implements, which
        /// carries the driver, execution-object and OS-object queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.OSAwareManager GetOSAwareManager();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern bool IsStopModeCapable();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.RegisterServer GetRegisterServer();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ICacheTagRamReader GetCacheTagRamReader();
        
        /// <summary>
        /// OSAwareManagerClass has its own IsTaskLevelDebugEnabled under a different dispatch ID;
        /// the two are separate COM calls and are not linked in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern bool IsTaskLevelDebugEnabled();
    }
    
    /// <summary>
    /// Values are set explicitly because they must equal the integer codes the COM side reports.
    /// Zero is TASK_HALTED, so an unset DspTaskStatus field or default(DspTaskStatus) reads as
    /// halted rather than unknown; only TASK_UNKNOWN, at -1, lies outside 0 to 7.
    /// </summary>
    public enum DspTaskStatus {
        
        TASK_UNKNOWN = -1,
        
        TASK_HALTED = 0,
        
        TASK_RUNNING = 1,
        
        TASK_FREE_RUNNING = 2,
        
        TASK_NO_POWER = 3,
        
        TASK_CABLE_BREAK = 4,
        
        TASK_NO_CLOCK = 5,
        
        TASK_LOW_POWER_RUNNING = 6,
        
        TASK_HELD_IN_RESET = 7,
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4A52C593-B9ED-11D1-9327-0040055C1964")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class DspTasksClass : CodeComposer.IDspTasks, CodeComposer.DspTasks, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch ID 0 is the COM default member, so late-bound callers can index the collection
        /// directly. The index is passed as a VARIANT (UnmanagedType.Struct), so a boxed int or
        /// string goes over as is and the COM side decides which kinds it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.DspTask Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
        
        /// <summary>
        /// Dispatch ID -4 is DISPID_NEWENUM, the COM enumerator slot, and FRestricted hides it from
        /// scripting clients. The custom marshaler turns the COM IEnumVARIANT into a
        /// System.Collections.IEnumerator, which is what lets foreach walk DspTasksClass; the
        /// marshaler is named by a full assembly string, so that assembly must load at run time or
        /// the call fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}
