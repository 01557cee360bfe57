/*
 * A separate COM source interface adds one callback raised before a document is saved, which
 * passes that document as an IDispatch object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("79D9A94A-71F5-11D4-8E8E-00105A9E1AF8")]
    [TypeLibType(4352)]
    [ComImport]
    public interface ISourceFileDocumentsEvents2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileBeforeSave([MarshalAs(UnmanagedType.IDispatch)][In] object fileToSave);
    }
}
