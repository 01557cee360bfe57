/*
 * Declares the outgoing dispatch interface named in DspUser2Class's ComSourceInterfaces attribute:
 * the COM object calls these members to notify its clients. Calls are matched to members by
 * DispId, not by declaration order, so each id must agree with the one the object fires. Handlers
 * attach through the IDspUserEvents2_Event events that DspUser2Class implements. Several callbacks
 * mirror requests on DspUser2Class, carrying the same DspMemory, DspRegister or DspValue types.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This Guid is the interface id the event connection is made with, so it must match the one
    /// the COM object advertises as its source.
    /// </summary>
    [ComImport, CompilerGenerated, TypeLibType((short) 2), Guid("6727ED19-58BE-11D4-81FA-00C04F09F8BE")]
    public interface IDspUserEvents2
    {
        /// <summary>
        /// strPlatformName has no MarshalAs, and string parameters on COM interface members marshal
        /// as BSTR by default, the same as the explicit BStr elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        void DspTargetPlatformStarted([In] string strPlatformName);
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspTargetPlatformStopped();
        /// <summary>
        /// The short actionId comes alongside the DspMemory or DspRegister of the same type that
        /// the Request and Blocking methods take.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspMemoryRead([In] short actionId, [In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void DspMemoryWritten([In] short actionId, [In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspRegisterRead([In] short actionId, [In, MarshalAs(UnmanagedType.Interface)] DspRegister regs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void DspRegisterWritten([In] short actionId, [In, MarshalAs(UnmanagedType.Interface)] DspRegister regs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void DspExecutionStateChanged([In] short newState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void DspExecutionBreakpoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddress);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspExecutionProbepoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddress);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void DspExecutionEvent([In] short eventId);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspFileLoaded([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName);
        /// <summary>
        /// Carries the value as a DspValue, the same type BlockingCExprEval fills.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspCExprEval([In, MarshalAs(UnmanagedType.Interface)] DspValue result);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspReadMemAck();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspReadWriteMemAck();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspReadRegAck();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspReadWriteRegAck();
        /// <summary>
        /// The parameter list is identical to ModifyMemoryMap's, in the same order.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DspMemoryMapModified([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        void DspPageChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        void DspCustomAction([In] int nActionKind, [In, MarshalAs(UnmanagedType.BStr)] string strActionString);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        void BeforeExecutionStateRestored();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void AfterExecutionStateRestored();
        /// <summary>
        /// The four parameters are a description, a source, a help file and a help context. Its id,
        /// 10001, sits far above the other callbacks' ids.
        /// </summary>
        [DispId(10001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnError([In, MarshalAs(UnmanagedType.BStr)] string strDescription, [In, MarshalAs(UnmanagedType.BStr)] string strSource, [In, MarshalAs(UnmanagedType.BStr)] string strHelpFile, [In] int nHelpContext);
        /// <summary>
        /// The id is written in hex, 0x2855, unlike the decimal 10001 above it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2855)]
        void DspErrorDebugStateRestored([In] short nActivityKind);
    }
}
