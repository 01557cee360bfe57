/*
 * Managed handler signature matching OnFileBeforeClose, which receives the closing document as an
 * IDispatch object.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISourceFileDocumentsEvents_OnFileBeforeCloseEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileClosed);
}
