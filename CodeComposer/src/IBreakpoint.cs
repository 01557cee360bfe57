/*
 * Declares the COM-dispatched operations on a breakpoint: cloning it, getting and setting its
 * condition text, skip count and action, and comparing it with another Breakpoint. Each member
 * reaches the native object through its DispId, and strings cross as BSTRs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// User-defined or system-defined action to occur in the debug session.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("1AF968A3-B667-41CC-A8D3-8BC35B1845C2")]
public partial interface IBreakpoint {
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 3 )]
    Breakpoint Clone();

    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 7 )]
    void SetLogicalCondition([In, MarshalAs(UnmanagedType.BStr)] string sCondition);

    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 8 )]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLogicalCondition();

    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 9 )]
    void SetLogicalSkipCount([In] uint nCount);

    /// <summary>
    /// The return value and pnCountRemaining are two separate counts, and the out value is written
    /// by the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 10 )]
    uint GetLogicalSkipCount(out uint pnCountRemaining);

    /// <summary>
    /// The parameter and listener are set together here. GetLogicalAction reads them back together,
    /// returning the listener and giving the parameter through its out argument.
    /// </summary>
    [DispId( 11 )]
    [MethodImpl(MethodImplOptions.InternalCall )]
    void SetLogicalAction([In, MarshalAs(UnmanagedType.Interface)] BreakpointActionParameter pParameter, [In, MarshalAs(UnmanagedType.Interface)] BreakpointActionListener pListener);

    [DispId( 12 )]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall )]
    BreakpointActionListener GetLogicalAction([MarshalAs(UnmanagedType.Interface)] out BreakpointActionParameter ppParameter);

    [DispId( 14 )]
    [MethodImpl(MethodImplOptions.InternalCall )]
    bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pBreakpoint);
}
