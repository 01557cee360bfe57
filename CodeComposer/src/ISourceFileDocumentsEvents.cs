/*
 * Declares the COM source interface whose four callbacks report that a document was opened, was
 * created, was saved or is about to close. Each callback receives the document as an IDispatch
 * object, and its methods carry no DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("674F12D0-4B48-11D3-8E2C-00105A9E1AF8")]
    [TypeLibType(4352)]
    [ComImport]
    public interface ISourceFileDocumentsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileOpened([MarshalAs(UnmanagedType.IDispatch)][In] object fileOpened);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileBeforeClose([MarshalAs(UnmanagedType.IDispatch)][In] object fileClosed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileNew([MarshalAs(UnmanagedType.IDispatch)][In] object fileCreated);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileSaved([MarshalAs(UnmanagedType.IDispatch)][In] object fileSaved);
    }
}
