/*
 * Creatable COM control class whose extern methods have no managed body. The runtime forwards each
 * call to the native object under the same DispIds that _DMemoryWindowPlugin declares. The
 * ComSourceInterfaces string names the event interface the control raises, ending in double nulls
 * as that attribute's list format requires.
 */
namespace MEMORYWINDOWPLUGINLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("EE41A9F7-4294-4E79-A737-07D25C3181DA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("MEMORYWINDOWPLUGINLib._DMemoryWindowPluginEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport()]
    public class MemoryWindowPluginClass : _DMemoryWindowPlugin, MemoryWindowPlugin, _DMemoryWindowPluginEvents_Event {
        
        [DispId(1)]
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [DispId(8)]
        [PreserveSig()]
        public virtual extern void OnContextMenuCommand(short index);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [SpecialName()]
        [DispId(10)]
        [PreserveSig()]
        public virtual extern string get_ContextMenuName(short index);
        
        /// <summary>
        /// Every argument goes straight to the native control. Both strings are marshalled as
        /// BSTRs, the start address and bit size travel as 32-bit ints, and the page and Q value
        /// travel as shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [DispId(11)]
        [PreserveSig()]
        public virtual extern void StartReadSequence(int nStartAdr, [MarshalAs(UnmanagedType.BStr)] string lpszExpression, [MarshalAs(UnmanagedType.BStr)] string lpszTitle, short nPage, int nBitSize, int eDispFormat, short nQVal, bool bTrackExprs, bool bByPassCache, bool bHighlightCacheDiffs);
        
        /// <summary>
        /// The window handle crosses as a 32-bit int, the same form that IWin32Window.get_Handle
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [DispId(12)]
        [PreserveSig()]
        public virtual extern void RegisterKillFocusEvent(int WndHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [DispId(13)]
        [PreserveSig()]
        public virtual extern void UnregisterKillFocusEvent(int WndHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [DispId(-552)]
        [PreserveSig()]
        public virtual extern void AboutBox();
    }
}
