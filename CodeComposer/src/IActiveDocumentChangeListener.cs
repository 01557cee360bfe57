using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Object which responds to notifications that the active document
/// has changed from the current code window point of view.
/// </summary>
[ComImport, Guid("ADBCDB36-3C70-11D4-8120-0001023B96BF"), TypeLibType((short)0x1040)]
public interface IActiveDocumentChangeListener {
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 1 )]
    void BeforeChange(out int bResult, [In, MarshalAs(UnmanagedType.BStr)] string strAffectedFiles);

    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 2 )]
    void AfterChange([In, MarshalAs(UnmanagedType.BStr)] string strAffectedFiles);

    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 3 )]
    void SetModified([In] int bModified);
}
