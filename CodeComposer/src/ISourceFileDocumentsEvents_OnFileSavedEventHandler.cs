/*
 * Handler signature matching OnFileSaved, which receives the saved document as an IDispatch
 * object.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISourceFileDocumentsEvents_OnFileSavedEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileSaved);
}
