using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    [TypeLibType(16)]
    public delegate void ISourceFileDocumentsEvents_OnFileOpenedEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileOpened);
}
