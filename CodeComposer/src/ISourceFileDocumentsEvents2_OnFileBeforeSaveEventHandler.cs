/*
 * Managed handler signature for the before-save callback, which takes the document as a late-bound
 * object.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISourceFileDocumentsEvents2_OnFileBeforeSaveEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileToSave);
}
