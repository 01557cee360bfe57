/*
 * Handler signature matching OnFileNew, which receives the created document as an IDispatch
 * object.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISourceFileDocumentsEvents_OnFileNewEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileCreated);
}
