/*
 * Declares the managed side of a set of COM automation event interfaces, plus delegate types that
 * mirror their methods. Each interface is bound to a COM object by its GUID, so calls on it go
 * through COM rather than managed code. The numbered interfaces each add a few notifications under
 * their own GUID and do not inherit from one another, so an object can support each one on its
 * own. Each delegate copies one interface method's parameters and marshaling, so a call received
 * on an interface can be passed straight to a handler of that delegate type. Nothing here holds
 * state; every type is a declaration only.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
    /// <summary>
    /// ComImport plus the GUID identify this interface to COM. With no InterfaceType attribute the
    /// runtime treats it as dual, so vtable calls are matched by declaration position. Changing the
    /// GUID, reordering methods or altering parameter types changes what the COM side must provide,
    /// and existing callers would then land on the wrong slot.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [Guid("57E96100-D93D-11D1-8FDA-44455354616F")]
    [ComImport]
    public interface IDspUserEvents
    {
        /// <summary>
        /// InternalCall on a ComImport interface means the runtime supplies the body through its
        /// COM call path. The same holds for every method declared in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnGetUserNameForProbePoints([MarshalAs(UnmanagedType.BStr)] out string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDestroy();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHalt([MarshalAs(UnmanagedType.IDispatch), In] object currentPC);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRunning();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRequestComplete([MarshalAs(UnmanagedType.IDispatch), In] object Mem, [In] bool requestAborted);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMemoryUpdate([MarshalAs(UnmanagedType.IDispatch), In] object Mem, [In] bool requestAborted);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRegisterUpdate([MarshalAs(UnmanagedType.IDispatch), In] object regs, [In] bool requestAborted);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNewSymbols([In] bool symbolsListMinimized);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBreakPointSet([MarshalAs(UnmanagedType.IDispatch), In] object bkptAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBreakPointClear([MarshalAs(UnmanagedType.IDispatch), In] object bkptAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointSet([MarshalAs(UnmanagedType.IDispatch), In] object probeptAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointClear([MarshalAs(UnmanagedType.IDispatch), In] object probeptAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProfilePointSet([MarshalAs(UnmanagedType.IDispatch), In] object profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProfilePointClear([MarshalAs(UnmanagedType.IDispatch), In] object profileAddr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNewLocalFrame();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCExprEvaluated([MarshalAs(UnmanagedType.IDispatch), In] object result, [In] short errorCode, [MarshalAs(UnmanagedType.BStr), In] string originalExpression);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileLoaded([In] FileLoadError errorCode, [In] bool symbolsOnly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnReset([In] int errorCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRestart([In] int errorCode);
    }
    /// <summary>
    /// This interface carries one method under its own GUID, so supporting it does not depend on
    /// the base interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [Guid("265E1A04-FAC9-415E-AE14-A68C22538378")]
    [ComImport]
    public interface IDspUserEvents10
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRemoveDebugState([In] bool removeAll);
    }
    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM type export. It exists for managed
    /// subscribers, and its single bool matches OnRemoveDebugState.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents10_OnRemoveDebugStateEventHandler([In] bool removeAll);
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [Guid("4454B6DB-5D31-442A-B4EA-38865149E535")]
    [ComImport]
    public interface IDspUserEvents11
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRefreshWindow();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents11_OnRefreshWindowEventHandler();
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [Guid("97389D4E-5A5E-4BB7-BAD9-CDCB62A986D5")]
    public interface IDspUserEvents12
    {
        /// <summary>
        /// bNewState is marshaled as VARIANT_BOOL like the other bool parameters in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnGlobalBreakpointsChanged([In] bool bNewState);
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents12_OnGlobalBreakpointsChangedEventHandler([In] bool bNewState);
    [Guid("3EEFD7D0-2A0C-4D20-B04A-E006055200EE")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    public interface IDspUserEvents13
    {
        /// <summary>
        /// OnNonDebugChange and OnRealtimeModeSwitch occupy two consecutive slots, so swapping them
        /// would swap which notification a caller's slot reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNonDebugChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRealtimeModeSwitch();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents13_OnNonDebugChangeEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents13_OnRealtimeModeSwitchEventHandler();
    [Guid("B7022E39-1405-4984-A0F2-6F83DF629795")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspUserEvents14
    {
        /// <summary>
        /// OnTargetConnectFailed takes no arguments, so a handler learns only that the event
        /// happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetConnectFailed();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents14_OnTargetConnectFailedEventHandler();
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [Guid("1F28BF8E-09B4-409C-BBE9-D4A566837599")]
    [ComImport]
    public interface IDspUserEvents15
    {
        /// <summary>
        /// The five methods of this interface take no arguments. Their meaning comes only from
        /// which slot is called, so their order must stay as declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAlreadyRunning();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHeldInReset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPowerStatusChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSecureStatusChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHaltOnResetChanged();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents15_OnAlreadyRunningEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents15_OnHaltOnResetChangedEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents15_OnHeldInResetEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents15_OnPowerStatusChangedEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents15_OnSecureStatusChangedEventHandler();
    [Guid("AC3A04C7-E7D1-11D4-8176-0050DA92BD5A")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspUserEvents2
    {
        /// <summary>
        /// This method adds targetAccessed between errorCode and originalExpression compared with
        /// OnCExprEvaluated. Handlers and the delegate below must keep that argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCExprEvaluatedLV([MarshalAs(UnmanagedType.IDispatch), In] object result, [In] short errorCode, [In] bool targetAccessed, [MarshalAs(UnmanagedType.BStr), In] string originalExpression);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContinuousRefreshUpdate();
    }
    /// <summary>
    /// The parameter list and MarshalAs attributes match OnCExprEvaluatedLV exactly, so the
    /// interface call can be forwarded to this delegate without conversion.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents2_OnCExprEvaluatedLVEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object result, [In] short errorCode, [In] bool targetAccessed, [MarshalAs(UnmanagedType.BStr), In] string originalExpression);
    [ComVisible(false)]
    public delegate void IDspUserEvents2_OnContinuousRefreshUpdateEventHandler();
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [Guid("D034C474-7A73-464D-A657-E799C6A85F8E")]
    public interface IDspUserEvents3
    {
        /// <summary>
        /// OnStartFileLoad is parameterless, unlike OnFileLoaded in the base interface, which
        /// carries an error code and a symbols-only flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartFileLoad();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents3_OnStartFileLoadEventHandler();
    [ComImport]
    [Guid("206BAB83-4A8F-423B-B7F8-CF28F0960E27")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspUserEvents4
    {
        /// <summary>
        /// OnTargetDisconnecting is the only method in this interface with a parameter;
        /// resultOfError is a VARIANT_BOOL flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetConnected();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetConnecting();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetDisconnected();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetDisconnecting([In] bool resultOfError);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnEmulatorReset();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents4_OnEmulatorResetEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents4_OnTargetConnectedEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents4_OnTargetConnectingEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents4_OnTargetDisconnectedEventHandler();
    /// <summary>
    /// The delegate keeps the bool parameter of OnTargetDisconnecting so the flag reaches managed
    /// handlers unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents4_OnTargetDisconnectingEventHandler([In] bool resultOfError);
    [ComImport]
    [Guid("7968DB6E-1E1B-411A-B5CA-22F6D1E5168B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspUserEvents5
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMemoryMapUpdate();
        /// <summary>
        /// enabled is the only argument; OnMemoryMapUpdate beside it passes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnExtMemoryChanged([In] bool enabled);
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents5_OnExtMemoryChangedEventHandler([In] bool enabled);
    [ComVisible(false)]
    public delegate void IDspUserEvents5_OnMemoryMapUpdateEventHandler();
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [Guid("6B596476-C982-4585-B203-34A5A9AE6ADD")]
    public interface IDspUserEvents6
    {
        /// <summary>
        /// OnRestoreDebugState takes no arguments. Its counterpart OnRemoveDebugState in
        /// IDspUserEvents10 takes a removeAll flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRestoreDebugState();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents6_OnRestoreDebugStateEventHandler();
    [ComImport]
    [Guid("25532336-A02D-4C9E-899C-A71A2E028721")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspUserEvents7
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSimModeChanged();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents7_OnSimModeChangedEventHandler();
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [Guid("F34C9F4E-066B-4629-98EA-8684539778E6")]
    public interface IDspUserEvents8
    {
        /// <summary>
        /// All six methods take one IDispatch address object. Enabled, disabled and removed
        /// variants for break and probe points differ only by slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBreakPointEnabled([MarshalAs(UnmanagedType.IDispatch), In] object address);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBreakPointDisabled([MarshalAs(UnmanagedType.IDispatch), In] object address);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBreakPointRemoved([MarshalAs(UnmanagedType.IDispatch), In] object address);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointEnabled([MarshalAs(UnmanagedType.IDispatch), In] object address);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointDisabled([MarshalAs(UnmanagedType.IDispatch), In] object address);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointRemoved([MarshalAs(UnmanagedType.IDispatch), In] object address);
    }
    /// <summary>
    /// Delegates are independent types matched to methods by the suffix of their names, so their
    /// order in the file, unlike method order inside an interface, has no effect on binding.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnBreakPointDisabledEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnBreakPointEnabledEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnBreakPointRemovedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnProbePointDisabledEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnProbePointEnabledEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [ComVisible(false)]
    public delegate void IDspUserEvents8_OnProbePointRemovedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object address);
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [Guid("D1D4A68B-801F-4042-A251-6C728DBF9F22")]
    public interface IDspUserEvents9
    {
        /// <summary>
        /// OnNewSymbolsOffline is parameterless, unlike OnNewSymbols, which passes
        /// symbolsListMinimized.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNewSymbolsOffline();
    }
    [ComVisible(false)]
    public delegate void IDspUserEvents9_OnNewSymbolsOfflineEventHandler();
    /// <summary>
    /// These delegates mirror methods of the base IDspUserEvents interface, keeping the same
    /// parameter names and IDispatch or BStr marshaling.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnBreakPointClearEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object bkptAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnBreakPointSetEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object bkptAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnCExprEvaluatedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object result, [In] short errorCode, [MarshalAs(UnmanagedType.BStr), In] string originalExpression);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnDestroyEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnFileLoadedEventHandler([In] FileLoadError errorCode, [In] bool symbolsOnly);
    /// <summary>
    /// Because Name is an out parameter, the value assigned by the handler becomes the string
    /// returned to the COM caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnGetUserNameForProbePointsEventHandler([MarshalAs(UnmanagedType.BStr)] out string Name);
    /// <summary>
    /// currentPC keeps its IDispatch marshaling, so the handler receives the same COM object the
    /// interface method received.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnHaltEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object currentPC);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnMemoryUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object Mem, [In] bool requestAborted);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnNewLocalFrameEventHandler();
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnNewSymbolsEventHandler([In] bool symbolsListMinimized);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnProbePointClearEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object probeptAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnProbePointSetEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object probeptAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnProfilePointClearEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object profileAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnProfilePointSetEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object profileAddr);
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnRegisterUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object regs, [In] bool requestAborted);
    /// <summary>
    /// The parameter shape matches OnMemoryUpdate and OnRegisterUpdate: an IDispatch payload
    /// followed by a VARIANT_BOOL abort flag.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDspUserEvents_OnRequestCompleteEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object Mem, [In] bool requestAborted);
}
