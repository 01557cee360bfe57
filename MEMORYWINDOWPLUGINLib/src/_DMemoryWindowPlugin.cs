/*
 * Declares the dispatch-only COM interface through which the host drives the native memory-view
 * control. Each member is reached by its DispId rather than by vtable slot, so the DispId values,
 * not the member order, must match the control.
 */
namespace MEMORYWINDOWPLUGINLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("827C66C5-E068-4213-85E8-83DABC91CA4A")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMemoryWindowPlugin {
        
        [DispId(1)]
        string Title { get; set; }
        
        /// <summary>
        /// Context-menu entries are addressed by a short index, and get_ContextMenuName at DispId
        /// 10 returns the label for that same index.
        /// </summary>
        [DispId(8)]
        [PreserveSig()]
        void OnContextMenuCommand(short index);
        
        [SpecialName()]
        [DispId(10)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ContextMenuName(short index);
        
        [DispId(11)]
        [PreserveSig()]
        void StartReadSequence(int nStartAdr, [MarshalAs(UnmanagedType.BStr)] string lpszExpression, [MarshalAs(UnmanagedType.BStr)] string lpszTitle, short nPage, int nBitSize, int eDispFormat, short nQVal, bool bTrackExprs, bool bByPassCache, bool bHighlightCacheDiffs);
        
        [DispId(12)]
        [PreserveSig()]
        void RegisterKillFocusEvent(int WndHandle);
        
        [DispId(13)]
        [PreserveSig()]
        void UnregisterKillFocusEvent(int WndHandle);
        
        [DispId(-552)]
        [PreserveSig()]
        void AboutBox();
    }
}
