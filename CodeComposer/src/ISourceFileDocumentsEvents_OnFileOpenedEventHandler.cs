/*
 * Handler signature matching OnFileOpened, which receives the opened document as an IDispatch
 * object.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISourceFileDocumentsEvents_OnFileOpenedEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileOpened);
}
