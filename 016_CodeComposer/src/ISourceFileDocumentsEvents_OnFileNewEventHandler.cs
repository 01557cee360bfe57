using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    [TypeLibType(16)]
    public delegate void ISourceFileDocumentsEvents_OnFileNewEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileCreated);
}
