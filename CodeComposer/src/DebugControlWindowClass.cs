/*
 * Exposes a second COM-creatable debug-control window class, created from the CLSID in its Guid
 * attribute. It implements IDebugControlWindow and DebugControlWindow rather than
 * DebugControlWindow2, but its extern methods have the same signatures and dispatch IDs as
 * DebugControlWindow2Class. Each call is forwarded to the native object, which owns all state.
 * Events can come through either of two source interfaces.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The ComSourceInterfaces string names two event interfaces, IDebugControlWindowEvents and
    /// IDebugControlWindowEvents2, separated by \0 and ending with \0\0. Handlers for both event
    /// sets can therefore be attached to instances of this class.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CodeComposer.IDebugControlWindowEvents\0CodeComposer.IDebugControlWindowEvents2\0\0"), Guid("0DAB4BC0-CF9D-11D1-B791-0000B43E4EE2"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class DebugControlWindowClass : IDebugControlWindow, DebugControlWindow
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Close();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspTask GetDspTask();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateActiveXControl([In, MarshalAs(UnmanagedType.BStr)] string strCLSID, [In] int nOptions, [In, MarshalAs(UnmanagedType.IUnknown)] object pStorage);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RegisterContextMenuBuilder([In, MarshalAs(UnmanagedType.IUnknown)] object pContextMenuBuilder);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void UnregisterContextMenuBuilder([In, MarshalAs(UnmanagedType.IUnknown)] object pContextMenuBuilder);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetActiveObject();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern StatusBarUser AcquireStatusBar();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern bool IsStatusBarAvailable();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateOutputWindow([In, MarshalAs(UnmanagedType.BStr)] string strTitle, [In, MarshalAs(UnmanagedType.IUnknown)] object pListener);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetCommandObject([In, MarshalAs(UnmanagedType.BStr)] string strCLSID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int AddStatusBarIcon([In, MarshalAs(UnmanagedType.BStr)] string strPath, [In] int nIconID, [In, MarshalAs(UnmanagedType.BStr)] string strToolTip);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void RemoveStatusBarIcon([In] int nCookie);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void ChangeStatusBarIcon([In] int nCookie, [In, MarshalAs(UnmanagedType.BStr)] string strPath, [In] int nIconID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void ChangeStatusBarToolTip([In] int nCookie, [In, MarshalAs(UnmanagedType.BStr)] string strToolTip);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void OpenFileAs([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool bUseDefault, [In] bool bAsText, [In, MarshalAs(UnmanagedType.BStr)] string sInfo);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern bool SaveDocuments([In] bool bAutoSave, [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkProject);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetActiveDocument();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void CreateVLDocument();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void UpdateFrameTitle();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern void CloseWndFileList([In, MarshalAs(UnmanagedType.Struct)] object vFileList);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProjectFilesPath();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern void SetProjectFilesPath([In, MarshalAs(UnmanagedType.BStr)] string sProjPath, [In] bool vbJustAdded);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern bool IsInsideLayoutSwitch();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        public virtual extern void CreateNewDynamicDocument([In] bool bUseDefault, [In] bool bAsText, [In, MarshalAs(UnmanagedType.BStr)] string strInfo);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        public virtual extern void OutputMessage([In, MarshalAs(UnmanagedType.BStr)] string strMessage, [In, MarshalAs(UnmanagedType.BStr)] string strColor);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSecondaryActiveObject([In, MarshalAs(UnmanagedType.BStr)] string sFormat);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFullPath([In, MarshalAs(UnmanagedType.BStr)] string strPartialPath, [In, MarshalAs(UnmanagedType.BStr)] string strProjectPath, [In] bool bBrowse);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void RedirectHelp([In] int nID, [In] int nCommand);
    }
}
