using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary> Extension interface by which initialization can be
/// associated with an <i>advanced</i> reset facility. </summary>
[ComImport, Guid("FCF925FA-8E54-4A16-B23E-3394A9D3743B"), TypeLibType((short)0x1040)]
public interface IAdvancedReset {
    /// <returns>String containing the name of the reset operation.</returns>
    [DispId( 1 )]
    string Name {[return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall )] [DispId( 1 )] get; }

    /// <returns>String containing a descriptive blurb about the reset operation.</returns>
    [DispId( 2 )]
    string Description {[return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall )] [DispId( 2 )] get; }

    /// <returns>Boolean value telling whether reset is allowed.</returns>
    [DispId( 3 )]
    bool Allowed { [MethodImpl(MethodImplOptions.InternalCall )] [DispId( 3 )] get; }

    /// <summary>Perform the reset.</summary>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 4 )]
    void IssueReset();
}
